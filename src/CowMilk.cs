/*
 * A milking minigame screen: Start grows the popup in, and tapping ok shrinks it away and then
 * enables Button1 to Button4. Each finished button press raises the milk mask until it reaches
 * -2.6. At that point the next button appears and the cheer plays once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class CowMilk : MonoBehaviour
{
    public GameObject nextButton;

    /// <summary>
    /// Starts true and is cleared the first time the level is reached, so the cheer and stars play
    /// only once.
    /// </summary>
    bool nextcheck;


    void Start()
    {
        Camera.main.aspect = 1.5f;
        nextcheck = true;
        GameObject.Find("popup").transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.OutSine);

        TsAdsManager.hideBanner();
    }


    float milkFill = 0.5f;



    void tapOk()
    {
        // Disabled so that repeated taps cannot restart the closing tween.
        GameObject.Find("ok").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("popup").transform.DOScale(new Vector3(0, 0, 1), 1f).SetEase(Ease.InOutSine).OnComplete(delegate
        {
            showBtns();
        });
    }

    void showBtns()
    {
        // i runs from 1 to 4, so objects Button1 to Button4 must exist in the scene.
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("Button"+i).GetComponent<Button>().interactable = true;
        }
    }

    public void tapToMilk(int num)
    {
        GameObject.Find("milking" + num).GetComponent<ParticleSystem>().Play();

        GameObject.Find("Button"+num).transform.DOScale(new Vector3(0.9f, 1.05f, 1), 0.7f).SetEase(Ease.Linear).OnComplete(delegate
        {
            // The level is checked before it rises, so -2.65 rises to -2.60 and the next finished
            // press shows the next button.
            if(GameObject.Find("milkmask").transform.localPosition.y >= -2.6f)
            {
                nextButton.SetActive(true);
                if (nextcheck == true)
                {
                    SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
                    GameObject.Find("stars").GetComponent<AudioSource>().Play();
                    nextcheck = false;
                }
                return;
            }
            // Each press raises the mask by 0.05, keeps its x and sets its z to 1.
            GameObject.Find("milkmask").transform.DOLocalMove(new Vector3(GameObject.Find("milkmask").transform.localPosition.x, GameObject.Find("milkmask").transform.localPosition.y+ 0.05f, 1), 0.7f).SetEase(Ease.Linear).OnComplete(delegate
            {
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("hit1").GetComponent<ParticleSystem>().Play();
            });
        });
    }

    public void tapUp(int num)
    {
        GameObject.Find("milking" + num).GetComponent<ParticleSystem>().Stop();
        // OutElastic makes the button spring back from the squashed press scale.
        GameObject.Find("Button" + num).transform.DOScale(new Vector3(1, 1, 1), 0.7f).SetEase(Ease.OutElastic);
    }

    void next()
    {
        SceneManager.LoadScene("CowPlough");
    }

    void Update()
    {
      
    }
}
