/*
 * Runs the sheep trimming scene. A popup scales in; tapping ok shrinks it and starts a 4 s walk of
 * the sheep to the origin, after which the sheep's animator stops and the trimmer arrives and
 * becomes draggable. When showNextItemButton reveals the button, nextItem removes the trimmer,
 * calls WholeImageAlphaZero on the mask, enables and pulses cut1 to cut5, and brings in the
 * bandage with the same drag script. Update waits for "allbandage" to hold 5 children, then shows
 * the next button once. next shows an ad and returns to Sel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class SheepHairTrim : MonoBehaviour {

    public GameObject nextButton;
	public GameObject nextItemButton,bandage;
    /// <summary>
    /// Latch that keeps the finish block in Update from running again.
    /// </summary>
    bool bandageCount;

	void Start () 
	{
        Camera.main.aspect = 1.5f;
        bandageCount = false;
        //popup tweening
        GameObject.Find("popup").transform.DOScale(new Vector3(1,1,1),1f).SetEase(Ease.OutSine);
        TsAdsManager.showBanner();
    }

    void tapOk()
    {
       // Disables ok so it can't be tapped again while the popup shrinks.
       GameObject.Find("ok").GetComponent<tk2dButton>().enabled = false;
        //tweening popup
        GameObject.Find("popup").transform.DOScale(new Vector3(0,0,1),1f).SetEase(Ease.InOutSine).OnComplete(()=>{
            showPole();
        });
    }

    void showPole()
    {
        GameObject.Find("sheepmove").transform.DOMove(new Vector3(0,0,0),4f).SetEase(Ease.Linear).OnComplete(()=> {
            // Disabling the animator on child 0 stops the walk animation once the sheep arrives.
            GameObject.Find("sheepmove").transform.GetChild(0).GetComponent<Animator>().enabled = false;
            showTrimmer();
        });
    }
    void showTrimmer()
    {
        //tweening trimmer
        GameObject.Find("trimmer").transform.DOMove(new Vector3(2.84f,-1.7f,0),0.7f).SetEase(Ease.InOutBack).OnComplete(()=>{
            dragTrimmer();
        });
    }

    void dragTrimmer()
    {
        GameObject.Find("trimmer").AddComponent<trimmer_drag>();
        GameObject.Find("trimmer").transform.DOScale(new Vector3(1.05f,1.1f,1),.3f).SetLoops(-1);
    }

    

    void nextItem()
    {
        // Removes the trimmer's drag script and tweens before the trimmer is parked off to the
        // side at x = 5.95.
        Destroy(GameObject.Find("trimmer").GetComponent<trimmer_drag>());
        GameObject.Find("trimmer").transform.DOKill();
        GameObject.Find("MaskingObject").GetComponent<MadeBySelrinoGalvazoSynero.SelrinoMasking>().WholeImageAlphaZero();
        GameObject.Find("trimmer").transform.localPosition = new Vector3(5.95f,-2.04f,0);
        GameObject.Find("barbg").transform.localPosition = new Vector3(-6,-0.16f,0);
        nextItemButton.SetActive(false);
        // i runs 1 to 5, so five cut spots take bandages; this matches the 5 children that Update
        // waits for under "allbandage".
        for (int i = 1; i < 6; i++)
        {
            GameObject.Find("cut"+i).GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("cut"+i).transform.DOScale(new Vector3(.9f,.9f,1),.3f).SetLoops(-1);
        }
        GameObject.Find("blade").transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        showBandage();
    }
    public void showNextItemButton()//this method is calling in drag script
    {
        nextItemButton.SetActive(true);
        GameObject.Find("task").GetComponent<ParticleSystem>().Play();
    }
    public void showBandage()
    {
        // Alpha is set to 1 so the bandage is visible before it moves in.
        GameObject.Find("bandage").gameObject.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1);
        GameObject.Find("bandage").transform.DOMove(new Vector3(2.78f,-1.84f,0),0.7f).SetDelay(0.2f).SetEase(Ease.InOutBack).OnComplete(()=>{
            dragBandage();
        });
    }
    void dragBandage()
    {
        GameObject.Find("bandage").AddComponent<trimmer_drag>();
        GameObject.Find("bandage").GetComponent<BoxCollider>().enabled = true;
        // Resets the scale so the pulse starts from 1.
        GameObject.Find("bandage").transform.localScale = new Vector3(1,1,1);
        GameObject.Find("bandage").transform.DOScale(new Vector3(1.05f,1.1f,1),.3f).SetLoops(-1);
    }

    void next()
    {
        // Calls the ad manager, then loads the Sel scene.
        TsAdsManager.showvungleAds();
		SceneManager.LoadScene("Sel");
    }

    void Update()
    {
        // Polled every frame; the scene finishes when allbandage has 5 children.
        if(GameObject.Find("allbandage").transform.childCount == 5)
        {
            if(!bandageCount)
            {
                GameObject.Find("bandage").transform.localPosition = new Vector3(3.4f,-4.3f);
                nextButton.SetActive(true);
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
                GameObject.Find("stars").GetComponent<AudioSource>().Play();

                // Removes the bandage's drag script and collider and hides the bandage field's
                // object, so no further bandages can be dragged.
                Destroy(GameObject.Find("bandage").GetComponent<trimmer_drag>());
                Destroy(GameObject.Find("bandage").GetComponent<BoxCollider>());
                bandage.SetActive(false);
                bandageCount = true;
            }
        }
    }
}
