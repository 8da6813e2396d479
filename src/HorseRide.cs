/*
 * Plays a tap-the-dot ride scene: tapPoints takes a dot number from 1 to 4, plays a horsepos
 * animation on horseView, and hides the dot and the arrow that was used. Dot 1 starts the ride,
 * swaps the horsepos components and shows the next button; dots 2 and 3 are two routes, and
 * tapping either hides both. Dot 4 works only when the horse is standing at the end of one of
 * those routes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HorseRide : MonoBehaviour
{
    public GameObject nextButton;
    public GameObject dot1;
    public GameObject dot2;
    public GameObject dot3;
    public GameObject dot4;
    public GameObject horseView;
    // Start is called before the first frame update
    void Start()
    {
        // Forces a 3:2 aspect whatever the device screen is.
        Camera.main.aspect = 1.5f;

        // Only arrow1 is made opaque at start, marking the first dot to tap.
        GameObject.Find("arrow1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

        TsAdsManager.hideBanner();
    }

    void tapPoints(int num)
    {
        if(num == 1)
        {
            dot1.GetComponent<tk2dButton>().enabled = false;

            GameObject.Find("arrow1").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

            horseView.GetComponent<Animator>().enabled = true;
            horseView.GetComponent<Animator>().Play("horsepos1");
            dot1.SetActive(false);

            // This object is found by the name "horseview", apart from the horseView field;
            // horsepos1 is switched off and horsepos2 and horsepos3 on after the first tap.
            GameObject.Find("horseview").GetComponent<horsepos1>().enabled = false;
            GameObject.Find("horseview").GetComponent<horsepos2>().enabled = true;
            GameObject.Find("horseview").GetComponent<horsepos3>().enabled = true;

            nextButton.SetActive(true);
            // The ad is requested right after the first dot is used.
            TsAdsManager.showvungleAds();
        }

        if(num == 2)
        {
            dot2.GetComponent<tk2dButton>().enabled = false;

            GameObject.Find("arrow2").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

            horseView.GetComponent<Animator>().enabled = true;
            horseView.GetComponent<Animator>().Play("horsepos3");
            dot2.SetActive(false);
            // Hiding both dot2 and dot3 lets only one of the two routes be taken.
            dot3.SetActive(false);
        }

        if (num == 3)
        {
            dot3.GetComponent<tk2dButton>().enabled = false;

            GameObject.Find("arrow3").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

            horseView.GetComponent<Animator>().enabled = true;
            horseView.GetComponent<Animator>().Play("horsepos2");
            dot2.SetActive(false);
            dot3.SetActive(false);
        }

        if (num == 4)
        {
            
            // The horse must rest within 0.01 of the end of the horsepos3 or horsepos2 route.
            // dot4 is hidden only then, so a tap away from both end points leaves it for another try.
            if (Mathf.Abs(horseView.transform.position.x - -0.533f) < 0.01f && Mathf.Abs(horseView.transform.position.y - -2.764f) < 0.01f)
            {
                dot4.SetActive(false);
                dot4.GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("arrow4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

                horseView.GetComponent<Animator>().enabled = true;
                horseView.GetComponent<Animator>().Play("horsepos4");
            }

            else if (Mathf.Abs(horseView.transform.position.x - -0.68f) < 0.01f)
            {
                if(Mathf.Abs(horseView.transform.position.y - 1.35f) < 0.01f)
                {
                    dot4.SetActive(false);
                    dot4.GetComponent<tk2dButton>().enabled = false;
                    GameObject.Find("arrow4").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

                    horseView.GetComponent<Animator>().enabled = true;
                    horseView.GetComponent<Animator>().Play("horsepos5");
                }
            }
        }
    }

    void next()
    {
        // Leaves for the Sel scene.
        SceneManager.LoadScene("Sel");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
