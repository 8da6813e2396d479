/*
 * Plays an intro chain of basket drop, bar slide-in and popup, each step started from the previous
 * tween's OnComplete; tapOk closes the popup and starts egg spawning and basket control, and
 * stopEggs ends the round.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class ChickenEgg : MonoBehaviour
{

	public eggSpawner eggInstantiate;
	public GameObject nextButton;

	void Start()
	{
		Camera.main.aspect = 1.5f;
		GameObject.Find("mover").transform.DOMove(new Vector3(0, -2.37f, 0), 1f).SetEase(Ease.OutBounce).OnComplete(()=> {
			showBar();
		});
		TsAdsManager.hideBanner();
		
	}

	void showBar() {
		GameObject.Find("barbg").transform.DOMove(new Vector3(-4.31f, 0.28f, 0), 1f).SetEase(Ease.OutBack).OnComplete(()=> {
            showPopup();
		});
	}

	void showPopup() {
		GameObject.Find("popup").transform.DOScale(new Vector3(1,1,1), 1f).SetEase(Ease.OutSine);

	}

	void tapOk() {

		// Disabling the button first keeps a second tap from replaying the close and starting
		// another spawn coroutine.
		GameObject.Find("ok").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("popup").transform.DOScale(new Vector3(0,0,1), 1f).SetEase(Ease.InOutSine).OnComplete(()=> {
			showEggs();
		});
	}

	void showEggs() {
		eggInstantiate.StartCoroutine(eggInstantiate.SpawnFruits());
		GameObject.Find("mover").GetComponent<BoxCollider2D>().enabled = true;
		GameObject.Find("mover").GetComponent<basketMover>().enabled = true;
	}

	public void stopEggs() {
		// Stops every coroutine running on the spawner component, including the one showEggs
		// started.
		eggInstantiate.StopAllCoroutines();
		nextButton.SetActive(true);
		TsAdsManager.showvungleAds();
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("stars").GetComponent<AudioSource>().Play();

	}

	void next() {
		SceneManager.LoadScene("Sel");
	}

	void Update()
	{

	}
}
