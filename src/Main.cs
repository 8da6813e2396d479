/*
 * Runs the title screen: starts BgSound if it is not already playing, slides the bus in and starts
 * its animator, keeps a rooster walking back and forth, and shows the banner. The exit flag gates
 * the Escape key: privacyBtn clears it while the privacy panel is open, and okBtn and noBtn set it
 * again. Opening either overlay disables the Play button until it is closed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Main : MonoBehaviour
{
    bool exit;
    public GameObject privacyBtnCheck;
    // Start is called before the first frame update
    void Start()
    {
        Camera.main.aspect = 1.5f;

        // roosterMove and rePos call each other from OnComplete without end, each leg taking 7 s,
        // and flipping the x scale turns the rooster to face the way it walks.
        roosterMove();
        exit = true;

        if (!GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying)
            GameObject.Find("BgSound").GetComponent<AudioSource>().Play();

        GameObject.Find("Bus").transform.DOLocalMove(new Vector3(-1.47f, -1.35f, 1), 1).SetEase(Ease.Linear).OnComplete(delegate { GameObject.Find("Bus").GetComponent<Animator>().enabled = true; });

        TsAdsManager.showBanner();
    }

    void roosterMove()
    {
        GameObject.Find("rooster").transform.localScale = new Vector3(1, 1, 1);
        GameObject.Find("rooster").transform.DOLocalMove(new Vector3(4.28f, -0.72f, 1), 7).SetEase(Ease.Linear).OnComplete(delegate { rePos(); });
    }

    void rePos()
    {
        GameObject.Find("rooster").transform.localScale = new Vector3(-1, 1, 1);
        GameObject.Find("rooster").transform.DOLocalMove(new Vector3(2.02f, -0.72f, 1), 7).SetEase(Ease.Linear).OnComplete(delegate { roosterMove(); });
    }

    /// <summary>
    /// Loads the Sel scene.
    /// </summary>
    void Play()
    {
        SceneManager.LoadScene("Sel");
    }

    public void okBtn()
    {
        privacyBtnCheck.SetActive(false);

        exit = false;
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
        exit = true;
    }

    public void privacyBtn()
    {
        privacyBtnCheck.SetActive(true);
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
        exit = false;
    }

    void noBtn()
    {
        // Moving the dialog to x = 10 takes it off-screen, and Escape can then open it again.
        GameObject.Find("ExitDialog").transform.DOLocalMove(new Vector3(10, 0, 1), 0.7f).SetEase(Ease.Linear);
        GameObject.Find("Play").GetComponent<tk2dButton>().enabled = true;
        exit = true;
    }

    void yesBtn()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        // Escape slides the exit dialog to the centre and disables Play so the button under the
        // dialog does not react.
        if (Input.GetKeyDown(KeyCode.Escape) && exit)
        {
            GameObject.Find("ExitDialog").transform.DOLocalMove(new Vector3(0, 0, 1), 0.7f).SetEase(Ease.OutElastic);
            GameObject.Find("Play").GetComponent<tk2dButton>().enabled = false;
        }
    }
}
