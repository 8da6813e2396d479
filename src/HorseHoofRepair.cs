/*
 * Runs a hoof-repair sequence as a chain of DOTween moves, each OnComplete starting the next step:
 * brush, nail remover with tray, hoof pick, new hoof, new nails, then the hammer, and finally the
 * next button. A tool becomes interactive when it gets a horsehoof_drag component and a looping
 * scale pulse; the public methods showNextTool, dropOldNail, nextTool, showTrayAgain and
 * hammerRePos resume the chain when called from elsewhere. The nail-remover and hammer phases each
 * repeat through a static counter and end on the seventh call, after six rounds. Update starts the
 * hammer phase once oldnail_col.nailCount reaches 6. Every object is looked up by name on each
 * use, so the scene must contain objects with exactly these names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class HorseHoofRepair : MonoBehaviour
{
    /// <summary>
    /// Counts nail-remover rounds: dragNailRemover raises it first, so values 1 to 6 allow another
    /// pull and 7 ends the phase.
    /// </summary>
    public static int nailPos;

    private GameObject nail_Remover;
    /// <summary>
    /// Child index in the tray for the next pulled nail; starting at 6 means the tray must already
    /// hold six children before the first nail is added.
    /// </summary>
    private int trayNails;
    /// <summary>
    /// Nail objects that showTrayAgain activates and dragNails sets pulsing.
    /// </summary>
    public List<GameObject> newNials = new List<GameObject>();
    /// <summary>
    /// Latches once Update has sent the tray out, so that transition and showHammer are started
    /// only once.
    /// </summary>
    bool nailCount;
    /// <summary>
    /// Counts hammer rounds the same way nailPos counts nail rounds; stopHammer also uses it to
    /// pick pos1 to pos6.
    /// </summary>
    public static int hammerCount;
    public GameObject nextButton;
    // Start is called before the first frame update
    void Start()
    {
        // Forces a 3:2 aspect whatever the device screen is.
        Camera.main.aspect = 1.5f;

        // Static fields keep their values between scene loads, so both counters must be cleared
        // here for the sequence to start again from the first round.
        nailPos = 0;
        trayNails = 6;
        nailCount = false;
        hammerCount = 0;
        // The brush only becomes draggable once its 0.7 s elastic entry has finished.
        GameObject.Find("brush").transform.DOLocalMove(new Vector3(2.57f, -1.64f, 0), 0.7f).SetEase(Ease.OutElastic).OnComplete(delegate { dragBrush(); });

        TsAdsManager.hideBanner();
    }

    void dragBrush()
    {
        GameObject.Find("brush").AddComponent<horsehoof_drag>();

        // SetLoops(-1) repeats the 0.3 s pulse without end as a cue that the tool can be dragged.
        GameObject.Find("brush").transform.DOScale(new Vector3(1.05f, 1.1f, 1), 0.3f).SetLoops(-1);
    }

    public void showNextTool(GameObject brush)
    {
        brush.transform.DOLocalMove(new Vector3(-0.9f, -5.25f, 0), 0.7f).SetEase(Ease.InOutBack).OnComplete(delegate { nailRemover(); });
    }

    void nailRemover()
    {
        for (int i = 1; i < 7; i++)
        {
            // Enables nuteffect on oldnail1 to oldnail6; a missing one would make Find return null
            // and stop the loop.
            GameObject.Find("oldnail" + i).GetComponent<nuteffect>().enabled = true;
        }

        GameObject.Find("tray").transform.DOLocalMove(new Vector3(3.14f, -0.26f, 0), 0.7f).SetEase(Ease.Linear);
        GameObject.Find("nailremover").transform.DOLocalMove(new Vector3(0.98f, -0.9f, 0), 0.7f).SetEase(Ease.OutBack).OnComplete(delegate { dragNailRemover(); });
    }

    void dragNailRemover()
    {
        nailPos++;

        // Trace: the call from nailRemover makes nailPos 1, and each finished OldNailInTray calls
        // again, so the seventh call, after six nails, takes this branch.
        if (nailPos > 6)
        {
            print("nail removedr out");
            GameObject.Find("nailremover").transform.DOLocalMove(new Vector3(8.0f, -0.9f, 0), 1.0f).SetEase(Ease.InOutBack).OnComplete(delegate {
                GameObject.Find("tray").transform.DOLocalMove(new Vector3(8.0f, -0.26f, 0), 0.7f).SetEase(Ease.OutBack).OnComplete(delegate {
                    for (int i = 1; i < 7; i++)
                    {
                        // Runs once the tray is off-screen; reparenting the old nails to
                        // HorseHoofRepair means the tray no longer carries them when showTrayAgain
                        // brings it back.
                        GameObject.Find("oldnail" + i).transform.parent = GameObject.Find("HorseHoofRepair").transform;
                    }

                    showHoofRemover();
                });
            });
        }

        else
        {
            // The drag component, collider and scale are set up again every round, and the scale
            // is reset to 1 before a new pulse starts.
            GameObject.Find("nailremover").AddComponent<horsehoof_drag>();
            GameObject.Find("nailremover").GetComponent<BoxCollider>().enabled = true;
            GameObject.Find("nailremover").transform.localScale = new Vector3(1, 1, 1);

            GameObject.Find("nailremover").transform.DOScale(new Vector3(1.05f, 1.1f, 1), 0.3f).SetLoops(-1);
        }
    }

    public void dropOldNail()
    {
        // Invoke looks the method up by its name string, so renaming OldNailInTray would silently
        // break this one-second delay.
        Invoke("OldNailInTray", 1.0f);
    }

    void OldNailInTray()
    {
        // The animator is stopped and the rotation zeroed so the remover travels upright to the
        // tray.
        GameObject.Find("nailremover").GetComponent<Animator>().enabled = false;
        GameObject.Find("nailremover").transform.localRotation = Quaternion.Euler(0, 0, 0);
        GameObject.Find("nailremover").transform.DOLocalMove(new Vector3(2.88f, -0.04f, 0), 0.7f).SetEase(Ease.Linear).OnComplete(delegate
        {
            // The first child of removercol, the nail being held, is moved into the tray.
            GameObject.Find("removercol").transform.GetChild(0).transform.parent = GameObject.Find("tray").transform;
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();
            GameObject.Find("nailsound").GetComponent<AudioSource>().Play();

            // After the reparent the new nail is the last child, index trayNails (6 for the first
            // nail), and it gets a random spot inside the tray.
            GameObject.Find("tray").transform.GetChild(trayNails).transform.localPosition = new Vector3(UnityEngine.Random.Range(-0.63f, 0.22f), UnityEngine.Random.Range(0.22f, -0.06f));

            GameObject.Find("nailremover").transform.DOLocalMove(new Vector3(0.98f, -0.9f, 0), 0.7f).SetEase(Ease.Linear).SetDelay(0.2f).OnComplete(delegate
            {
                // Raised only after the remover is back, just before the next round starts.
                trayNails++;
                dragNailRemover();
            });
        });
    }

    void showHoofRemover()
    {
        GameObject.Find("hoofpick").transform.DOLocalMove(new Vector3(2.75f, -1.4f, 0), 0.7f).SetEase(Ease.OutBack).OnComplete(delegate { dragHoofRemover(); });
    }

    void dragHoofRemover()
    {
        GameObject.Find("hoofpick").AddComponent<horsehoof_drag>();

        GameObject.Find("hoofpick").transform.DOScale(new Vector3(1.05f, 1.1f, 1), 0.3f).SetLoops(-1);
    }

    public void nextTool(GameObject hoofremover)
    {
        hoofremover.transform.DOLocalMove(new Vector3(-1.21f, -2.76f, 0), 0.7f).SetEase(Ease.Linear).SetDelay(0.1f).OnComplete(delegate
        {
            // Parenting the hoof to the pick makes it travel with the pick when removeHoof sends
            // the pick down to y = -9.
            GameObject.Find("horsehoof").transform.parent = hoofremover.transform;
            GameObject.Find("horsehoof").GetComponent<Animator>().enabled = true;
            // The hoof animator runs for 0.5 s before removeHoof stops it.
            Invoke("removeHoof", 0.5f);
        });
    }

    void removeHoof()
    {
        GameObject.Find("horsehoof").GetComponent<Animator>().enabled = false;
        GameObject.Find("hoofpick").transform.DOLocalMove(new Vector3(2.75f, -9, 0), 0.7f).SetEase(Ease.InOutBack).SetDelay(0.2f).OnComplete(delegate { showNewHoof(); });
    }

    void showNewHoof()
    {
        GameObject.Find("newhoof").transform.DOLocalMove(new Vector3(2.4f, -1.47f, 0), 0.7f).SetEase(Ease.InOutBack).OnComplete(delegate
        {
            dragNewHoof();
        });
    }

    void dragNewHoof()
    {
        GameObject.Find("newhoof").AddComponent<horsehoof_drag>();

        GameObject.Find("newhoof").transform.DOScale(new Vector3(0.9f, 0.9f, 1), 0.3f).SetLoops(-1);
    }

    public void showTrayAgain()
    {
        // The new nails become visible before the tray slides in carrying them.
        foreach(GameObject item in newNials)
        {
            item.SetActive(true);
        }
       
        GameObject.Find("tray").transform.DOLocalMove(new Vector3(3.14f, -0.26f, 0), 0.7f).SetEase(Ease.OutBack).SetDelay(0.2f).OnComplete(delegate
        {
            dragNails();
        });
    }

    void dragNails()
    {
        foreach (GameObject item in newNials)
        {
            item.transform.DOScale(new Vector3(0.95f, 1.1f, 1), 0.3f).SetLoops(-1);
        }

        for(int i = 1; i < 7; i++)
        {
            // The pos1 to pos6 colliders are switched on only once the tray is back in place.
            GameObject.Find("pos" + i).GetComponent<BoxCollider>().enabled = true;
        }
    }

    void showHammer()
    {
        GameObject.Find("hammer").transform.DOLocalMove(new Vector3(3.1f, -2.59f, 0), 0.7f).SetEase(Ease.OutBack).OnComplete(delegate { dragHammer(); });
    }

    void dragHammer()
    {
        hammerCount++;

        // Trace: hammerCount is 1 on the first call from showHammer, and each stopHammer calls
        // showHammer again, so the seventh call sends the hammer off and shows the next button.
        if (hammerCount > 6)
        {
            GameObject.Find("hammer").transform.DOLocalMove(new Vector3(3.1f, -6, 0), 0.7f).SetEase(Ease.OutBack).OnComplete(delegate { showNext(); });
        }

        else
        {
            GameObject.Find("hammer").AddComponent<horsehoof_drag>();

            GameObject.Find("hammer").transform.DOScale(new Vector3(0.9f, 0.9f, 1), 0.3f).SetLoops(-1);
        }
    }

    public void hammerRePos(GameObject hammer)
    {
        // Rebind resets the animator so every swing plays from its start.
        hammer.GetComponent<Animator>().Rebind();
        hammer.GetComponent<Animator>().enabled = true;
        Invoke("stopHammer", 1);
    }

    void stopHammer()
    {
        GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();

        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[UnityEngine.Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);

        for(int i = 1; i < 3; i++)
        {
            GameObject.Find("hit" + i).GetComponent<ParticleSystem>().Play();
        }

        GameObject.Find("hammer").GetComponent<Animator>().enabled = false;
        // Trace: in round 3 pos3's child 1 becomes fully transparent and child 2 fully opaque,
        // swapping the sprite shown at that spot.
        GameObject.Find("pos" + hammerCount).transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        GameObject.Find("pos" + hammerCount).transform.GetChild(2).gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        // Loops back into dragHammer, which decides whether another round follows.
        showHammer();
    }

    void showNext()
    {
        nextButton.SetActive(true);
        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("star").GetComponent<ParticleSystem>().Play();
        GameObject.Find("star").GetComponent<AudioSource>().Play();
    }

    void next()
    {
        SceneManager.LoadScene("HorseRide");
    }

    // Update is called once per frame
    void Update()
    {
        // oldnail_col.nailCount is static and read every frame; the nailCount flag stops this
        // block from running again once it has passed.
        if(oldnail_col.nailCount == 6 && !nailCount)
        {
            print("tray out");
            GameObject.Find("tray").transform.DOLocalMove(new Vector3(8.0f, -0.26f, 0), 0.7f).SetEase(Ease.OutBack).SetDelay(0.2f).OnComplete(delegate { showHammer(); });
            nailCount = true;
        }
    }
}
