/*
 * Drives a two-part farm task: watering three plants, then letting a cow walk up and eat them.
 * tapOk shrinks the popup and showBasket slides the water can in. Each dragWaterCan call counts
 * one watering and arms the can with a cow_drag component, and showPlant grows the matching plant
 * and sends the can back for the next round. After the third plant, the can fades out and showCow
 * walks the cow to the first target plant. Tapping that plant starts the chewing and fading
 * coroutines, and plantEat either walks the cow on to the next plant or finishes the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Cow : MonoBehaviour {

	/// <summary>
	/// Public and static, and reset to 0 in Start; showPlant uses it to pick which "plant_N" to
	/// grow.
	/// </summary>
	public static int plantWaterCount;
	public GameObject nextButton;
	/// <summary>
	/// Index of the plant the cow is currently at. It starts at 1 and is raised to 2 and then 3 as
	/// the cow walks.
	/// </summary>
	int plantCount = 1;
	void Start () {
		Camera.main.aspect = 1.5f;

		plantWaterCount = 0;
		GameObject.Find ("popup").transform.DOScale (new Vector3 (1, 1, 1), 1).SetEase (Ease.OutSine);

		TsAdsManager.showBanner ();
	}

	void tapOk()
	{
		GameObject.Find ("ok").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("popup").transform.DOScale (new Vector3 (0, 0, 1), 1).SetEase (Ease.InOutSine).OnComplete (()=>{
			showBasket();
		});

	}
		
	void showBasket()
	{
			GameObject.Find ("watercan").transform.DOLocalMove (new Vector3 (-3.52f, 0.8f, 0), 0.7f).SetEase (Ease.InOutBack).OnComplete (() => {
				dragWaterCan();
			});
	}

	public void dragWaterCan()
	{
		// Trace: the call from showBasket makes the count 1, and each waterCanPos return adds one
		// more. The fourth call makes it 4, which is above 3, so the can fades instead of being
		// armed again.
		plantWaterCount++;

		if (plantWaterCount > 3)
			GameObject.Find ("watercan").GetComponent<SpriteRenderer> ().DOColor (new Color (1, 1, 1, 0), 0.7f).OnComplete (() => {
				showCow ();
			});
		
		else {
			// A new cow_drag is added on each pass; it removes itself when the can waters a plant.
			GameObject.Find ("watercan").AddComponent<cow_drag> ();
			// Pulses the can with an endless loop; showPlant sets the scale back to 1 after a
			// plant has grown.
			GameObject.Find ("watercan").transform.DOScale (new Vector3 (0.9f, 0.9f, 1), 0.7f).SetLoops (-1);
		}
			

	}

	public void showPlant()
	{
		// Grows plant_N over 3 s after a 1 s delay. Its callback stops the water effects and calls
		// waterCanPos, which leads to the next dragWaterCan.
		GameObject.Find ("plant_" + plantWaterCount).transform.DOScale (new Vector3 (1, 1, 1), 3).SetDelay (1).SetEase(Ease.Linear).OnComplete (() => {
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("task").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("watercan").transform.localScale = new Vector3 (1, 1, 1);
			GameObject.Find ("water").GetComponent<ParticleSystem> ().Stop ();
			GameObject.Find ("watersound").GetComponent<AudioSource> ().Stop ();
			waterCanPos();
		});
	}

	void waterCanPos()
	{

		GameObject.Find ("watercan").transform.DOLocalMove (new Vector3 (-3.52f, 0.8f, 0), 0.7f).SetEase (Ease.OutBack).OnComplete (() => {
			dragWaterCan();
		});
	}


	void showCow()
	{
		GameObject.Find ("cow").GetComponent<Animator> ().enabled = true;

		GameObject.Find ("CowMoves").transform.DOLocalMove (new Vector3 (-1.9f, -0.93f, 0), 4).SetEase (Ease.Linear).OnComplete (() => {
			GameObject.Find ("cow").GetComponent<Animator> ().enabled = false;
			// Raises plantCount from 1 to 2, then lights arrow2 and enables the button on plant_2.
			plantCount++;
			print(plantCount);
			GameObject.Find ("arrow" + plantCount ).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("plant_" +plantCount).GetComponent<tk2dButton> ().enabled = true;
		});
	}

	/// <summary>
	/// Disables the tapped plant's button and hides the arrow for the current plantCount.
	/// Random.Range on ints excludes the upper bound, so one of hit1 to hit4 plays. Only num 2 or 3
	/// start the eating animation.
	/// </summary>
	void tapPlant(int num)
	{
		GameObject.Find ("plant_" + num).GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("arrow" + plantCount ).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("hit"+Random.Range(1,5)).GetComponent<ParticleSystem> ().Play ();

		if (num == 2) {
			GameObject.Find ("cow").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("cow").GetComponent<Animator> ().Play ("cowNeck");
			StartCoroutine (cowEat ());
			StartCoroutine (plantEat ());

		}

		if (num == 3) {

			GameObject.Find ("cow").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("cow").GetComponent<Animator> ().Play ("cowNeck");
			StartCoroutine (cowEat ());
			StartCoroutine (plantEat ());


		}
	}

	/// <summary>
	/// Swaps the open and closed mouth sprites every 0.3 s and then starts a fresh copy of itself.
	/// The chewing goes on until StopAllCoroutines is called in plantEat.
	/// </summary>
	IEnumerator cowEat()
	{
		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Mouth Open").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("Mouth Close").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);


		yield return new WaitForSeconds (0.3f);
		GameObject.Find ("Mouth Close").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
		GameObject.Find ("Mouth Open").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);

		StartCoroutine (cowEat ());
	}

	IEnumerator plantEat()
	{
		yield return new WaitForSeconds (1f);

		// Lowers alpha by 0.009 every 0.02 s; from 1 it takes about 112 steps, at least 2.24 s, to
		// reach zero or below.
		while (GameObject.Find ("plant_" + plantCount).GetComponent<SpriteRenderer> ().color.a > 0) {

			GameObject.Find ("plant_" + plantCount).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, GameObject.Find ("plant_" + plantCount).GetComponent<SpriteRenderer> ().color.a-0.009f);
			yield return new WaitForSeconds (0.02f);
		}


		// A plantCount of 3 means the last plant is eaten, so the scene ends. Otherwise the cow
		// walks to x 1.34 and plant_3 becomes tappable.
		if (plantCount > 2) {
			StopAllCoroutines ();
			print ("eating done");
			GameObject.Find ("cow").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("cow").GetComponent<Animator> ().Play ("cowIdle");

			nextButton.SetActive (true);


			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
			GameObject.Find ("stars").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("stars").GetComponent<AudioSource> ().Play ();
		}

		else
		{
			// Stops the cowEat chain. The rest of this block still runs because no yield follows
			// it.
			StopAllCoroutines ();

			GameObject.Find ("Mouth Open").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 0);
			GameObject.Find ("Mouth Close").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);

			GameObject.Find ("cow").GetComponent<Animator> ().Play ("cowIdle");
			GameObject.Find ("cow").GetComponent<Animator> ().enabled = true;
			GameObject.Find ("cow").GetComponent<Animator> ().Play ("cowAnim");
			GameObject.Find ("CowMoves").transform.DOLocalMove (new Vector3 (1.34f, -0.93f, 0), 4).SetEase (Ease.Linear).OnComplete (() => {
				GameObject.Find ("cow").GetComponent<Animator> ().enabled = false;
				plantCount++;
				GameObject.Find ("arrow" + plantCount ).GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
				GameObject.Find ("plant_" + plantCount).GetComponent<tk2dButton> ().enabled = true;
			});
		}
	}

	void next()
	{
		SceneManager.LoadScene ("CowCleaning");
	}
	// Update is called once per frame
	void Update () {

		// Escape leaves for the "Sel" scene at any point.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SceneManager.LoadScene ("Sel");
		}
	}
}
