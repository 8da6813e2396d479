/*
 * Runs the area-selection screen. Start fixes the aspect ratio, shows a loading bar, writes both
 * pen unlock keys to PlayerPrefs, and sets up the stable and hen coop buttons from those keys.
 * Update grows the bar's "fill" sprite until it is full, then shows an ad, hides the bar and lets
 * Escape go back to Main. selBtn maps a number to a scene. ShowRewardedAd stores the chosen pen in
 * buttonPress, disables the area buttons and shows the noInternet panel. tapOk and unlock_Level
 * each turn some of those buttons back on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sel : MonoBehaviour
{
    /// <summary>
    /// button1 covers the stable (horse) and button2 covers the hen coop (chicken); each is shown
    /// while its pen is locked and hidden once it is unlocked.
    /// </summary>
    public GameObject button1, button2;
    /// <summary>
    /// Holds the pen chosen in ShowRewardedAd (1 = stable, 2 = hen coop) for unlock_Level to read;
    /// it starts at 0 so neither pen is unlocked from a stale value.
    /// </summary>
    int buttonPress;
    public GameObject barBg, noInternet;
    /// <summary>
    /// barCheck is true while the bar is filling; checkBar becomes true once it is full, and only
    /// then does Escape work.
    /// </summary>
    bool barCheck;
    bool checkBar;
    private string rewarded_ad = "YOUR_REWARDED_AD_ID";
    void Start()
    {
        Camera.main.aspect = 1.5f;

        buttonPress = 0;
        barCheck = true;
        barBg.SetActive(true);       
        GameManager.Instance.rect1 = true;
        GameManager.Instance.rect2 = true;
        checkBar = false;
        // Both keys are written as 1 before they are read, so the reads below see 1 on this run.
        PlayerPrefs.SetInt("chickenbutton", 1);

        PlayerPrefs.SetInt("horsebutton", 1);

        if (PlayerPrefs.GetInt("chickenbutton") == 0)
        {
            GameObject.Find("hen coop").GetComponent<tk2dButton>().enabled = false;
            button2.SetActive(true);
        }
        if (PlayerPrefs.GetInt("chickenbutton") == 1)
        {
            GameObject.Find("hen coop").GetComponent<tk2dButton>().enabled = true;
            // Setting alpha to 0 hides the "(1)" overlay sprite but leaves its object in the
            // scene.
            GameObject.Find("hen coop (1)").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            button2.SetActive(false);
        }

        if (PlayerPrefs.GetInt("horsebutton") == 0)
        {
            GameObject.Find("Stable").GetComponent<tk2dButton>().enabled = false;
            button1.SetActive(true);
        }
        if (PlayerPrefs.GetInt("horsebutton") == 1)
        {
            GameObject.Find("Stable").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Stable (1)").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            button1.SetActive(false);
        }

        TsAdsManager.hideBanner();
    }

    /// <summary>
    /// Maps 1 to CowFeed, 2 to ChickenArea, 3 to HorseAreaCleaning and 4 to SheepAreaClean; any
    /// other number loads nothing.
    /// </summary>
    void selBtn(int num)
    {
        if (num == 1)
        {
            SceneManager.LoadScene("CowFeed");
        }
        if (num == 2)
        {
            SceneManager.LoadScene("ChickenArea");
        }
        if (num == 3)
        {
            SceneManager.LoadScene("HorseAreaCleaning");
        }
        if (num == 4)
        {
            SceneManager.LoadScene("SheepAreaClean");
        }
    }

    public void ShowRewardedAd(int num)
    {
        buttonPress = num;
        // All four area buttons are disabled so nothing behind the noInternet panel can be tapped.
        GameObject.Find("hen coop").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Stable").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Fence").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("cowhut").GetComponent<tk2dButton>().enabled = false;
        noInternet.SetActive(true);
    }

    void unlock_Level()
    {
        // Worked case: ShowRewardedAd(1) stores 1, so this branch saves horsebutton = 1,
        // re-enables Stable and hides its overlay and lock button.
        if (buttonPress == 1)
        {
            PlayerPrefs.SetInt("horsebutton", 1);
            GameObject.Find("Stable").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("Stable (1)").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            button1.SetActive(false);
        }
        if (buttonPress == 2)
        {
            PlayerPrefs.SetInt("chickenbutton", 1);
            GameObject.Find("hen coop").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("hen coop (1)").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            button2.SetActive(false);
        }
    }

    void tapOk()
    {
        // Only Fence and cowhut are re-enabled here; Stable and hen coop come back through
        // unlock_Level.
        GameObject.Find("Fence").GetComponent<tk2dButton>().enabled = true;
         GameObject.Find("cowhut").GetComponent<tk2dButton>().enabled = true;
         noInternet.SetActive(false);
    }

    void Update()
    {
        if (checkBar && Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Main");
        }

        if (barCheck)
        {
            // Width grows by Time.deltaTime each frame, so 1 unit per second with the height held
            // at 0.25. Starting from a width of 0, it passes 3.22 after about 3.2 s.
            if (GameObject.Find("fill").GetComponent<SpriteRenderer>().size.x < 3.22f)
            {
                GameObject.Find("fill").GetComponent<SpriteRenderer>().size = new Vector2
            (GameObject.Find("fill").GetComponent<SpriteRenderer>().size.x + 1 * Time.deltaTime, 0.25f);
            }
            else
            {
                // Setting barCheck to false makes this completion branch run just once.
                TsAdsManager.showfb();
                checkBar = true;
                barBg.SetActive(false);
                barCheck = false;
            }
        }

    }

 }
