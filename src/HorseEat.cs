/*
 * Plays the horse-eating scene. An arrow invites a tap on the horse, and the tap starts the
 * animation, the chewing particles and a blinking mouth while the mixture shrinks to nothing. When
 * that shrink completes, stopEating halts all of it and shows the next button with a cheer and
 * stars. Next then loads the hoof-repair scene.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HorseEat : MonoBehaviour
{
	public GameObject nextButton;

	private void Start()
	{
		Camera.main.aspect = 1.5f;
		GameObject.Find("arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		TsAdsManager.showBanner();
	}

	private void tapHorse()
	{
		GameObject.Find("arrow").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("Horse").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Horse").GetComponent<Animator>().enabled = true;
		GameObject.Find("horseats").GetComponent<ParticleSystem>().Play();
		StartCoroutine(horse_eating());
		// The shrink waits 0.3 s and lasts 2 s; its completion is the only thing that ends eating.
		GameObject.Find("mixture").transform.DOScale(new Vector3(0f, 0f, 0f), 2f).SetDelay(0.3f)
			.SetEase(Ease.Linear)
			.OnComplete(delegate
			{
				SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
				for (int i = 2; i < 4; i++)
				{
					GameObject.Find("hit" + i).GetComponent<ParticleSystem>().Play();
				}
				stopEating();
			});
	}

	private IEnumerator horse_eating()
	{
		// Shows and hides the mouth sprite in 0.1 s steps, then starts a fresh copy of itself. The
		// blink therefore loops until StopAllCoroutines in stopEating ends the chain.
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("mouth").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("mouth").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("mouth").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		StartCoroutine(horse_eating());
	}

	private void stopEating()
	{
		GameObject.Find("mouth").GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("horseats").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("Horse").GetComponent<Animator>().enabled = false;
		// Stops the self-restarting mouth coroutine along with any other coroutine on this
		// component.
		StopAllCoroutines();
		nextButton.SetActive(true);
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("stars").GetComponent<AudioSource>().Play();
	}

	private void next()
	{
		SceneManager.LoadScene("HorseHoofRepair");
	}

	private void Update()
	{
	}
}
