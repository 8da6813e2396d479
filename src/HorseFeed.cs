/*
 * Runs the feed-mixing scene. Feed items pulse from Start, and once mixbucket has exactly five
 * children, Update arms its button and shows the arrow. Each tap replays the bucket animation and
 * shifts sprite alphas toward the mixed look; the eleventh tap finishes mixing and reveals the
 * next button. A stored rateUsCheck counter, loaded into GameManager at Start, decides in
 * showRateUs whether the rating prompt appears. BtnYes or BtnNo close the prompt and re-enable
 * next.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HorseFeed : MonoBehaviour
{
	public List<GameObject> allfeed = new List<GameObject>();
	private bool checkFeed;
	private int tapCount;
	public GameObject nextButton;
	public GameObject rateUsBox;

	private void Start()
	{
		Camera.main.aspect = 1.5f;
		checkFeed = false;
		tapCount = 0;
		foreach (GameObject item in allfeed)
		{
			item.transform.localScale = new Vector3(1f, 1f, 1f);
			// The scale is reset to 1 just above, so the endless 0.9 pulse always runs from the
			// same base.
			item.transform.DOScale(new Vector3(0.9f, 0.9f, 1f), 0.3f).SetEase(Ease.OutSine).SetLoops(-1);
		}
		GameManager.Instance.currentaddnumber = PlayerPrefs.GetInt("rateUsCheck");
		TsAdsManager.showBanner();
	}

	public void reGen(GameObject obj)
	{
		// Shrinks to 0.8 with z scale 0 and bounces to local (-0.08, 0, 0); both tweens wait 0.2 s
		// and last one second.
		obj.transform.DOScale(new Vector3(0.8f, 0.8f, 0f), 1f).SetDelay(0.2f).SetEase(Ease.Linear);
		obj.transform.DOLocalMove(new Vector3(-0.08f, 0f, 0f), 1f).SetDelay(0.2f).SetEase(Ease.OutBounce);
	}

	private void tapMix()
	{
		tapCount++;
		// tapCount is incremented first, so taps 1 to 10 take the else branch and tap 11 finishes.
		if (tapCount > 10)
		{
			GameObject.Find("mixbucket").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("mixbucket").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("mixbucket").GetComponent<Animator>().enabled = false;
			GameObject.Find("arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
			GameObject.Find("stars").GetComponent<AudioSource>().Play();
			nextButton.SetActive(true);
			nextButton.GetComponent<tk2dButton>().enabled = true;
		}
		else
		{
			// Rebind resets the Animator, so the stir animation replays from the start on each
			// tap.
			GameObject.Find("mixbucket").GetComponent<Animator>().Rebind();
			GameObject.Find("mixbucket").GetComponent<Animator>().enabled = true;
			// Child 1 gains 0.1 alpha per tap while children 2 to 4 lose 0.1, a shift of 1.0 over
			// ten taps. The value is not clamped, and RGB is reset to white.
			GameObject.Find("mixbucket").transform.GetChild(1).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("mixbucket").transform.GetChild(1).GetComponent<SpriteRenderer>().color.a + 0.1f);
			for (int i = 2; i < 5; i++)
			{
				GameObject.Find("mixbucket").transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, GameObject.Find("mixbucket").transform.GetChild(i).GetComponent<SpriteRenderer>().color.a - 0.1f);
			}
		}
	}

	private void next()
	{
		SceneManager.LoadScene("HorseEat");
	}

	private void showRateUs()
	{
		GameManager.Instance.currentaddnumber++;
		PlayerPrefs.SetInt("rateUsCheck", GameManager.Instance.currentaddnumber);
		// When offline, the prompt is skipped and next is enabled; the counter has still advanced
		// above.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			Debug.Log("Error. Check internet connection!");
			rateUsBox.SetActive(false);
			nextButton.SetActive(true);
			nextButton.GetComponent<tk2dButton>().enabled = true;
		}
		else
		{
			// The counter was just incremented, so the box shows on odd counts. A stored 0 becomes
			// 1 and shows it; 1 becomes 2 and hides it. The prompt therefore appears on every
			// other call.
			if (PlayerPrefs.GetInt("rateUsCheck") % 2 != 0)
			{
				print(GameManager.Instance.currentaddnumber);
				nextButton.GetComponent<tk2dButton>().enabled = false;
				rateUsBox.SetActive(true);
			}
			else
			{
				rateUsBox.SetActive(false);
				nextButton.GetComponent<tk2dButton>().enabled = true;
			}
			Debug.Log("Network is ok!");
		}
	}

	public void BtnYes()
	{
		print("y");
		// Stores rated = 1 before opening the rating through TsAdsManager.
		PlayerPrefs.SetInt("rated", 1);
		TsAdsManager.RateUs();
		nextButton.SetActive(true);
		nextButton.GetComponent<tk2dButton>().enabled = true;
		rateUsBox.SetActive(false);
	}

	public void BtnNo()
	{
		print("n");
		rateUsBox.SetActive(false);
		nextButton.SetActive(true);
		nextButton.GetComponent<tk2dButton>().enabled = true;
	}

	private void Update()
	{
		// Polled every frame; checkFeed makes the arming happen only once.
		if (GameObject.Find("mixbucket").transform.childCount == 5 && !checkFeed)
		{
			GameObject.Find("mixbucket").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
			checkFeed = true;
		}
	}
}
