/*
 * Runs a cleaning minigame as a chain of stages, each started by the tween completion of the stage
 * before or by a condition polled in Update. The basket jumps in and the waste items become
 * draggable. Once the basket holds six children it leaves and the brush slides in, and brushOut
 * swaps the brush for the dirt brush. When alldirt reaches three children the dirt brush is
 * retired and the shovel appears. When picker reaches three children the shovel leaves and the
 * finish effects play, and the three bool fields make each polled condition fire only once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class ChickenArea : MonoBehaviour
{
    public List<GameObject> wasteItems = new List<GameObject>();
    /// <summary>
    /// Set once the basket-full condition has fired, so Update does not restart the exit tween on
    /// every later frame while the count stays at six.
    /// </summary>
    bool basketCheck;
    bool checkDirt;
    bool checkPoop;

    public GameObject nextButton;
    // Start is called before the first frame update
    void Start()
    {
        // Forces a 3:2 aspect ratio on the main camera whatever the screen shape.
        Camera.main.aspect = 1.5f;
        GameObject.Find("Canvas").GetComponent<ShowImage>().showimage();
        showBasket();
        TsAdsManager.showBanner();
    }

    void showBasket()
    {
        // Jumps the basket to local (3.61, -1.87) in one 1-second hop of height 2; the waste only
        // becomes draggable after it lands.
        GameObject.Find("basket").transform.DOLocalJump(new Vector3(3.61f, -1.87f), 2f, 1, 1f).SetEase(Ease.Linear).OnComplete(() =>
        {
            dragWaste();
        });
    }

    void dragWaste()
    {
        foreach (GameObject item in wasteItems)
        {
            item.AddComponent<chickenarea_drag>();
            // SetLoops(-1) repeats the 0.3-second grow to 1.1 forever, snapping back to the start
            // size on each loop, so the item pulses while it is draggable.
            item.transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.3f).SetLoops(-1);
        }
    }

    public void dropWaste(GameObject waste)
    {
        // Adds 1080 degrees, three full turns, on the local Z axis over the same 1 second as the
        // jump below, and both wait 0.1 seconds, so they play together.
        waste.transform.DOLocalRotate(new Vector3(0, 0, 1080), 1f, RotateMode.LocalAxisAdd).SetDelay(0.1f).SetEase(Ease.Linear);
        waste.transform.DOLocalJump(new Vector3(0f, -0.11f, 0), 2f, 1, 1f).SetDelay(0.1f).SetEase(Ease.Linear);

    }


    void showBrush()
    {
        GameObject.Find("Brush").transform.DOLocalMove(new Vector3(-3.65f, -2.18f, 0f), 0.7f).SetEase(Ease.OutElastic).OnComplete(() =>
        {
            dragBrush();
        });

    }
    void dragBrush()
    {
        GameObject.Find("Brush").AddComponent<chickenarea_drag>();
        GameObject.Find("Brush").transform.DOScale(new Vector3(1.05f, 1.1f, 1f), 0.3f).SetLoops(-1);
    }

    public void brushOut(GameObject brush)
    {
        // Slides the brush to x = -6, keeping its current y, and brings in the dirt brush only
        // once it is off.
        brush.transform.DOLocalMove(new Vector3(-6f, brush.transform.localPosition.y, 0f), 0.7f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            showDirtBrush();
        });

    }
    void showDirtBrush()
    {
        GameObject.Find("DirtBrush").transform.DOLocalMove(new Vector3(-3.65f, -2.18f, 0f), 0.7f).SetEase(Ease.OutElastic).OnComplete(() =>
        {
            dragDirtBrush();
        });
    }
    void dragDirtBrush()
    {
        GameObject.Find("DirtBrush").AddComponent<chickenarea_drag>();
        GameObject.Find("DirtBrush").transform.DOScale(new Vector3(1.05f, 1.1f, 1f), 0.3f).SetLoops(-1);
    }
    public void dirtBrushOut()
    {
        GameObject.Find("DirtBrush").transform.DOLocalMove(new Vector3(-8f, GameObject.Find("DirtBrush").transform.localPosition.y, 0f), 0.7f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            poopRemover();
        });
    }
    void poopRemover()
    {
        GameObject.Find("Shovel").transform.DOLocalMove(new Vector3(-3.65f, -0.79f, 0f), 0.7f).SetEase(Ease.OutElastic).OnComplete(() =>
        {
            dragShovel();
        });
    }
    void dragShovel()
    {
        GameObject.Find("Shovel").AddComponent<chickenarea_drag>();
        GameObject.Find("Shovel").GetComponent<BoxCollider>().center = new Vector3(0f, 0f, -1f);
        GameObject.Find("Shovel").transform.DOScale(new Vector3(1.05f, 1.1f, 1f), 0.3f).SetLoops(-1);
        // i runs from 1 to 3, enabling the colliders on poop1, poop2 and poop3; if an object of
        // that name is absent, this line throws.
        for (int i = 1; i < 4; i++)
        {
            GameObject.Find("poop" + i).GetComponent<BoxCollider>().enabled = true;
        }

    }
    public void shovelOut()
    {
        // The 0.5-second delay holds the shovel in place briefly before it leaves.
        GameObject.Find("Shovel").transform.DOLocalMove(new Vector3(-8f, GameObject.Find("Shovel").transform.localPosition.y, 0f), 0.7f).SetEase(Ease.OutBack).SetDelay(0.5f).OnComplete
            (() =>
            {
                showNext();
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
        SceneManager.LoadScene("ChickenFeed");
    }


    // Update is called once per frame
    void Update()
    {
        if (GameObject.Find("basket").transform.childCount == 6)
        {
            if (!basketCheck)
            {
                GameObject.Find("basket").transform.DOLocalMove(new Vector3(6f, 0.8f), 0.7f).SetDelay(1f).SetEase(Ease.InOutBack).OnComplete
           (() =>
           {
               showBrush();
           });
                basketCheck = true;
            }


        }
        // Three children under alldirt ends the dirt stage; removing the drag component and the
        // collider keeps the brush from being moved again.
        if (GameObject.Find("alldirt").transform.childCount == 3)
        {
            if (!checkDirt)
            {
                Destroy(GameObject.Find("DirtBrush").GetComponent<chickenarea_drag>());
                Destroy(GameObject.Find("DirtBrush").GetComponent<BoxCollider>());
                // The looping scale pulse is killed before dirtBrushOut starts its move, because a
                // kill issued afterwards would also stop that new tween.
                DOTween.Kill(GameObject.Find("DirtBrush").transform);
                if (GameObject.Find("rub").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("rub").GetComponent<AudioSource>().Stop();
                }
                dirtBrushOut();
                checkDirt = true;
            }
        }

        if (GameObject.Find("picker").transform.childCount == 3)
        {
            if (!checkPoop)
            {
                Destroy(GameObject.Find("Shovel").GetComponent<chickenarea_drag>());
                Destroy(GameObject.Find("Shovel").GetComponent<BoxCollider>());
                DOTween.Kill(GameObject.Find("Shovel").transform);
                shovelOut();
                checkPoop = true;

            }
        }

        // Escape returns to the Sel scene from any stage.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Sel");
        }
    }
}
