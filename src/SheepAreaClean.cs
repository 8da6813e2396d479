/*
 * Runs the sheep-pen cleaning task as a chain of DOTween callbacks and checks in Update. The
 * basket jumps in and the waste items become draggable. When the basket has 6 children, the basket
 * leaves and the brush comes in; brushOut then brings in the shovel. When "picker" has 3 children,
 * the shovel leaves and the two fences start blinking for taps. When both fences have finished
 * opening, the hammer comes in for two strikes, and its third arrival shows the next button.
 * One-shot flags make each stage that Update starts run only once.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class SheepAreaClean : MonoBehaviour {
    
    /// <summary>
    /// Assigned in the inspector; each item gets a sheeparea_drag component only after the basket
    /// has landed.
    /// </summary>
    public List<GameObject> wasteItems = new List<GameObject>();
    /// <summary>
    /// basketCheck and checkPoop latch the basket and poop stages so the checks in Update fire once
    /// rather than every frame.
    /// </summary>
    bool basketCheck, checkDirt, checkPoop;

    public GameObject nextButton;
    /// <summary>
    /// fence1Check and fence2Check are set when each fence's rotation finishes; checkboth latches
    /// the hammer start.
    /// </summary>
    bool fence1Check,fence2Check,checkboth;

    /// <summary>
    /// Counts hammer arrivals. It is static, so its value survives scene reloads, which is why
    /// Start resets it.
    /// </summary>
    public static int hammerCount;
    void Start ()
    {
        Camera.main.aspect = 1.5f;
        hammerCount = 0;
        //tweening basket
       GameObject.Find("basket").transform.DOLocalJump(new Vector3(3.61f, -1.87f, 0f), 2, 1, 1f).SetEase(Ease.Linear).OnComplete(() => 
        {
            // Waste items become draggable only after the basket's 1 s jump to its spot completes.
            dragWaste();
        });
        TsAdsManager.showBanner();
    }
    void dragWaste()
    {
        foreach(GameObject obj in wasteItems)
        {
            obj.AddComponent<sheeparea_drag>();
            // SetLoops(-1) repeats the scale-up without end, which makes the item pulse until its
            // tweens are killed.
            obj.transform.DOScale(new Vector3(1.1f, 1.1f, 1), .3f).SetLoops(-1);
        }
    }
    public void dropWaste(GameObject waste)//this method is calling in drag script
    {
        // Adds 1080° (three turns) over 1 s while jumping to local (0, -0.11); both tweens start
        // after 0.1 s.
        waste.transform.DOLocalRotate(new Vector3(0, 0, 1080), 1f, RotateMode.LocalAxisAdd).SetDelay(0.1f).SetEase(Ease.Linear);
        waste.transform.DOLocalJump(new Vector3(0f, -0.11f, 0f), 2f, 1, 1f).SetDelay(0.1f).SetEase(Ease.Linear);
    }

    void showBrush()
    {
        GameObject.Find("Brush").transform.DOLocalMove(new Vector3(-3.65f, -2.18f, 0), 0.7f).SetEase(Ease.OutElastic).OnComplete(() => {
            dragBrush();
        });
    }
    void dragBrush()
    {
        GameObject.Find("Brush").AddComponent<sheeparea_drag>();       
        GameObject.Find("Brush").transform.DOScale(new Vector3(1.05f, 1.1f, 1), .3f).SetLoops(-1);
    }
    public void brushOut(GameObject brush)//this method is calling in drag script
    {
        // Slides the brush to x = -6 at its current height, then brings in the shovel.
        brush.transform.DOLocalMove(new Vector3(-6, brush.transform.localPosition.y, 0), 0.7f).SetEase(Ease.OutBack).OnComplete(() => {
            poopRemover();
        });
    }
    void poopRemover()
    {
        GameObject.Find("Shovel").transform.DOLocalMove(new Vector3(-3.65f, -0.79f, 0), 0.7f).SetEase(Ease.OutElastic).OnComplete(() => {
            dragShovel();
        });
    }
    void dragShovel()
    {
        GameObject.Find("Shovel").AddComponent<sheeparea_drag>();
        GameObject.Find("Shovel").GetComponent<BoxCollider>().center = new Vector3(0, 0, -1);
        GameObject.Find("Shovel").transform.DOScale(new Vector3(1.05f, 1.1f, 1), .3f).SetLoops(-1);

        // i runs 1 to 3, enabling poop1 to poop3; this matches the 3 children that Update waits
        // for under "picker".
        for (int i = 1; i < 4; i++)
        {
            GameObject.Find("poop" + i).GetComponent<BoxCollider>().enabled = true;
        }
    }
  
    public void shovelOut()//this method is calling in drag script
    {
        // Waits 0.5 s, moves the shovel off to x = -8, and then opens the fence stage.
        GameObject.Find("Shovel").transform.DOLocalMove(new Vector3(-8, GameObject.Find("Shovel").transform.localPosition.y, 0), 0.7f).SetDelay(0.5f).SetEase(Ease.OutBack).OnComplete(() => {
            showFence();
        });
    }
    void showFence()
    {
        // i runs 1 to 2, so fence1 and fence2 become tappable and blink toward grey without end.
        for (int i = 1; i <3; i++)
        {
           GameObject.Find("fence"+i).GetComponent<tk2dButton>().enabled = true;
           GameObject.Find("fence"+i).GetComponent<SpriteRenderer>().DOColor(new Color(0.7f, 0.7f, 0.7f, 1), .3f).SetLoops(-1);
        }
    }
   
   void tapFence(int num)
    {
        // Disabling the button makes each fence tappable once. DOKill stops the blinking, and the
        // color is reset to white.
        GameObject.Find("fence"+num).GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("fence"+num).GetComponent<SpriteRenderer>().DOKill();
        GameObject.Find("fence"+num).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

        if(num == 1)
        {
            // fence1 rotates to -34.5° and fence2 to 36.06°. Each flag is set only when its
            // rotation completes, so the hammer waits for both animations, then child 0 scales up
            // to full size.
            GameObject.Find("fence" + num).transform.DORotate(new Vector3(0, 0, -34.5f), 1).SetDelay(0.2f).SetEase(Ease.InOutBack).OnComplete(() => {
                fence1Check = true;
                GameObject.Find("fence" + num).transform.GetChild(0).transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.OutElastic);
            });
        }
        if(num == 2)
        {
            GameObject.Find("fence" + num).transform.DORotate(new Vector3(0, 0, 36.06f), 1).SetDelay(0.2f).SetEase(Ease.InOutBack).OnComplete(() => {
                fence2Check = true;
                GameObject.Find("fence" + num).transform.GetChild(0).transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.OutElastic);
            });
        }
        
    }
    void showHammer()
    {
        //tweening hammer
        GameObject.Find("hammer").transform.DOLocalMove(new Vector3(4f, -2.46f),0.7f).SetDelay(0.5f).SetEase(Ease.InOutBack).OnComplete(()=>{
            draghammer();
        });
    }
    void draghammer()
    {
        // Worked case: the first arrival gives 1, so the hammer becomes draggable. After the
        // strike, stopAnim brings it back and the count is 2, so it is draggable again. The next
        // return gives 3, which is greater than 2, so the hammer is parked at x = 8 and showNext
        // runs.
        hammerCount++;
        if(hammerCount > 2)
        {
            GameObject.Find("hammer").transform.localPosition = new Vector2(8,-2.46f);
            print("end");
            showNext();
        }
        else 
        {
            GameObject.Find("hammer").AddComponent<sheeparea_drag>();
            // Resets the scale so each new pulse starts from 1.
            GameObject.Find("hammer").transform.localScale = new Vector3(1,1,1);
            GameObject.Find("hammer").transform.DOScale(new Vector3(1.05f, 1.1f, 1),.3f).SetLoops(-1);
        }
    }
    public void hammerRepos(GameObject hammer)//this method is calling in drag script
    {
        // A count of 1 plays hammeranim and a count of 2 plays hammeranim2. Each is followed after
        // 2 s by stopAnim, which starts the next round.
        hammer.GetComponent<Animator>().enabled = true;
         if(hammerCount == 1)
        {
            hammer.GetComponent<Animator>().Play("hammeranim");
            Invoke("stopAnim",2);

        }
        if(hammerCount == 2)
        {
            hammer.GetComponent<Animator>().Play("hammeranim2");
            Invoke("stopAnim",2);
        }
    }
    void stopAnim()
    {
        // Stops the strike's animation and sound, plays a cheer and particles, then moves the
        // hammer back and calls draghammer again, which raises hammerCount.
        GameObject.Find("hammer").GetComponent<Animator>().enabled = false;
            GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();

            GameObject.Find("hammer").transform.DOLocalMove(new Vector3(4f, -2.46f),0.7f).SetDelay(0.5f).SetEase(Ease.InOutBack).OnComplete(()=>{
            draghammer();
        });
    }
    void showNext()
    {
        nextButton.SetActive(true);
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
        GameObject.Find("stars").GetComponent<AudioSource>().Play();
    }
    void next()
    {
         SceneManager.LoadScene("SheepHayCutting");
    }

    void Update()
    {
        // Polled every frame; the stage advances when the basket holds 6 children.
        if (GameObject.Find("basket").transform.childCount == 6)
        {
            if (!basketCheck)
            {
                GameObject.Find("basket").transform.DOLocalMove(new Vector3(6, 0.8f), 0.7f).SetDelay(1).SetEase(Ease.InOutBack).OnComplete(() => {
                    showBrush();
                });
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                basketCheck = true;
            }
        }
        if(GameObject.Find("picker").transform.childCount == 3)
        {
            if(!checkPoop)
            {
                // Removes the shovel's drag script and collider and kills its pulse tween before
                // it leaves, so it can't be dragged on the way out.
                Destroy(GameObject.Find("Shovel").GetComponent<sheeparea_drag>());
                Destroy(GameObject.Find("Shovel").GetComponent<BoxCollider>());
                GameObject.Find("Shovel").transform.DOKill();
                shovelOut();
                checkPoop = true;
            }
        }
        if(fence1Check && fence2Check)
        {
            
            if(!checkboth)
            {
                showHammer();
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                checkboth = true;   
            }
        }

     
        // Escape returns to the Sel scene at any stage.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Sel"); 
        }
    
    }
   
}
