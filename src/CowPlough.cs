/*
 * Runs a fixed farming sequence in one scene. A popup appears, the cow walks and ploughs two
 * fields, a seed bag is tapped at six spots to drop seeds, a watering can is tapped at the same
 * six spots to grow plants, and then a next button appears. Each stage starts the next from a
 * DOTween OnComplete callback or an Invoke, so the steps always run in this order. Scene objects
 * are looked up by exact name with GameObject.Find on each use. The counters cowMovement,
 * bagMovement, bagTap and canMovement pick each round's branch, target position and numbered seed,
 * hole and plant objects.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.SceneManagement;


public class CowPlough : MonoBehaviour {

	/// <summary>
	/// Static, so its value lasts across scene loads; Start sets it back to zero. cowCollider
	/// raises it after each walk, and cowOut reads it to choose between a second pass and the bag
	/// stage.
	/// </summary>
	public static int cowMovement;
	/// <summary>
	/// Number of bag taps so far; tap n reveals the object named "seed" followed by n.
	/// </summary>
	int bagTap;
	int canTap;
	/// <summary>
	/// Raised by bagBtn each time the bag becomes tappable; bagMoves uses 1 to 5 to pick the next
	/// spot and 6 to end the bag stage.
	/// </summary>
	int bagMovement;
	/// <summary>
	/// Counterpart of bagMovement for the can; it also picks which seed, hole and plant tapWaterCan
	/// animates.
	/// </summary>
	int canMovement;
	/// <summary>
	/// Kept as a field because an inactive object cannot be found with GameObject.Find; showNext
	/// activates it.
	/// </summary>
	public GameObject nextButton;

	void Start () {
		// Forces a 3:2 view whatever the screen shape.
		Camera.main.aspect = 1.5f;

		cowMovement = 0;
		GameObject.Find ("cowsound").GetComponent<AudioSource> ().Play ();

		GameObject.Find ("popup").transform.DOScale (new Vector3 (1, 1, 1), 1).SetEase (Ease.OutSine);

		TsAdsManager.showBanner ();
	}

	/// <summary>
	/// The ok button is disabled first so a second tap during the one-second shrink cannot start
	/// the cow sequence twice.
	/// </summary>
	void tapOk(){
		GameObject.Find ("ok").GetComponent<tk2dButton> ().enabled = false;

		GameObject.Find ("popup").transform.DOScale (new Vector3 (0, 0, 1), 1).SetEase (Ease.InOutSine).OnComplete (() => {

			showBtns();

		});
	}

	/// <summary>
	/// The cow's animator runs only while CowMoves is moving. The arrow and first field become
	/// visible by setting their alpha to 1.
	/// </summary>
	void showBtns(){
		GameObject.Find ("cow").GetComponent<Animator> ().enabled = true;

		GameObject.Find ("CowMoves").transform.DOLocalMove (new Vector3 (-2.78f, -0.17f, 0), 3).SetEase (Ease.Linear).OnComplete (() => {

			GameObject.Find ("arrow (1)").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);

			GameObject.Find ("arrow (1)").GetComponent<Animator> ().enabled = true;


			GameObject.Find ("field1").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);

			GameObject.Find ("cow").GetComponent<Animator> ().enabled = false;

			cowCollider ();

		});
	}

	/// <summary>
	/// Called after each walk-in, so the first pass leaves cowMovement at 1 and the second at 2.
	/// </summary>
	void cowCollider(){
		cowMovement++;
		GameObject.Find ("CowMoves").AddComponent<BoxCollider> ();

		GameObject.Find ("CowMoves").GetComponent<BoxCollider> ().size = new Vector3 (2.153086f,1.362839f);

		GameObject.Find ("CowMoves").AddComponent<cowMover> ();
	}

	/// <summary>
	/// Public entry point. The first call sees cowMovement 1, parks the cow at x -7.42 and walks it
	/// in again. The second call sees 2, parks it at x -16 and moves on to the bag.
	/// </summary>
	public void cowOut(){

		if (cowMovement > 1) {

			print ("plough done");

			GameObject.Find ("CowMoves").transform.DOMove (new Vector3 (9, GameObject.Find ("CowMoves").transform.localPosition.y, 0), 1).SetDelay (.2f).SetEase (Ease.Linear).OnComplete (() => {
			
				GameObject.Find ("cow").GetComponent<Animator> ().enabled = false;

				GameObject.Find ("CowMoves").transform.localPosition = new Vector3 (-16, -1.46f);


				showBag ();

			});

		} else {

			GameObject.Find ("CowMoves").transform.DOMove (new Vector3 (9, GameObject.Find ("CowMoves").transform.localPosition.y, 0), 1).SetDelay (.2f).SetEase (Ease.Linear).OnComplete (() => {
			
				GameObject.Find ("cow").GetComponent<Animator> ().enabled = false;

				GameObject.Find ("CowMoves").transform.localPosition = new Vector3 (-7.42f, -1.46f);

				rePosCow ();

			});

		}

	}

	/// <summary>
	/// Rebind resets the animator to its default state before the second walk; the second field is
	/// revealed when the walk ends.
	/// </summary>
	void rePosCow(){
		GameObject.Find ("cow").GetComponent<Animator> ().enabled = true;

		GameObject.Find ("cow").GetComponent<Animator> ().Rebind ();

		GameObject.Find ("CowMoves").transform.DOMove (new Vector3 (-2.78f, -1.46f, 0), 3).SetDelay (.2f).SetEase (Ease.Linear).OnComplete (() => {

			GameObject.Find ("field2").GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);

			GameObject.Find ("cow").GetComponent<Animator> ().enabled = false;

			cowCollider ();

		});
	}

	void showBag(){
		GameObject.Find ("bag").transform.DOScale (new Vector3 (1, 1, 1), .7f).SetEase (Ease.InOutElastic).OnComplete (() => {

			dragBag ();
		});
	}


	/// <summary>
	/// SetLoops(-1) keeps the bag pulsing until a DOKill on its transform stops it.
	/// </summary>
	void dragBag(){
		GameObject.Find ("bag").AddComponent<cowMover> ();

		GameObject.Find ("bag").transform.DOScale (new Vector3 (1.1f, 1.1f, 1), .3f).SetLoops (-1);
	}

	/// <summary>
	/// Public entry point. When the tilt ends, bagBtn raises bagMovement from 0 to 1, which makes
	/// the bag tappable for the first time.
	/// </summary>
	public void bagRotate(GameObject bag){

		bag.transform.DORotate (new Vector3 (1, 1, -67.25f), 1).SetEase (Ease.InOutElastic).OnComplete (() => {

			bagBtn();
		});
	}

	/// <summary>
	/// A collider is added only if none exists, because this runs once per spot and would otherwise
	/// pile up colliders. Resetting the scale before the new pulse keeps each pulse starting from
	/// the same size.
	/// </summary>
	void bagBtn(){

		bagMovement++;

		GameObject.Find ("bag").GetComponent<tk2dButton> ().enabled = true;

		if (!GameObject.Find ("bag").GetComponent<BoxCollider>()) {
			GameObject.Find ("bag").AddComponent<BoxCollider> ();
		}

		GameObject.Find ("bag").GetComponent<BoxCollider> ().enabled = true;	

		GameObject.Find ("bag").transform.localScale = new Vector3 (1, 1, 1);

		GameObject.Find ("bag").transform.DOScale (new Vector3 (.9f, .9f, 1), .3f).SetLoops (-1);
	}

	/// <summary>
	/// DOKill stops the endless pulse before the scale reset, or the loop would keep overwriting
	/// it. The button and collider are turned off so the bag cannot be tapped again while it tilts.
	/// </summary>
	void tapBag(){
		bagTap++;

		GameObject.Find ("bag").transform.DOKill ();

		GameObject.Find ("bag").transform.localScale = new Vector3 (1, 1, 1);

		GameObject.Find ("bag").GetComponent<tk2dButton> ().enabled = false;

		GameObject.Find ("bag").GetComponent<BoxCollider> ().enabled = false;	

		GameObject.Find ("bag").transform.DORotate (new Vector3 (1, 1, -67.25f), .7f).SetEase (Ease.InOutElastic).SetDelay(.1f).OnComplete (() => {

			GameObject.Find ("seeds").GetComponent<ParticleSystem>().Play();

			showSeeds();
		});
	}

	void showSeeds(){

		// Random.Range with int bounds excludes the upper bound, so any index of the cheer array
		// can be chosen.
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);

		GameObject.Find ("task").GetComponent<ParticleSystem>().Play();

		// Uses bagTap, which tapBag has already raised, so the third tap shows "seed3".
		GameObject.Find ("seed"+bagTap).transform.DOScale (new Vector3 (1, 1, 1), .7f).SetDelay(.5f).SetEase (Ease.OutElastic).OnComplete (() => {
		
			bagMoves();
		});
	}

	/// <summary>
	/// Only one branch matches each value. Trace: drag sets 1; tap 1 moves to x -1.2 and sets 2;
	/// the later taps reach x -3.47, (0.8, -0.7), (-1.3, -0.7) and (-3.6, -0.7); tap 6 fades the
	/// bag.
	/// </summary>
	void bagMoves(){
		if (bagMovement == 1) {

			GameObject.Find ("bag").transform.DORotate (new Vector3 (0, 0, 0), 1).SetEase(Ease.Linear).SetDelay(.1f);

			GameObject.Find ("bag").transform.DOMove (new Vector3 (-1.2f, GameObject.Find ("bag").transform.localPosition.y, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				bagBtn ();
			});
		}

		if (bagMovement == 2) {

			GameObject.Find ("bag").transform.DORotate (new Vector3 (0, 0, 0), 1).SetEase(Ease.Linear).SetDelay(.1f);

			GameObject.Find ("bag").transform.DOMove (new Vector3 (-3.47f, GameObject.Find ("bag").transform.localPosition.y, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				bagBtn ();
			});
		}

		if (bagMovement == 3) {

			GameObject.Find ("bag").transform.DORotate (new Vector3 (0, 0, 0), 1).SetEase(Ease.Linear).SetDelay(.1f);

			GameObject.Find ("bag").transform.DOMove (new Vector3 (.8f, -.7f, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				bagBtn ();
			});
		}

		if (bagMovement == 4) {

			GameObject.Find ("bag").transform.DORotate (new Vector3 (0, 0, 0), 1).SetEase(Ease.Linear).SetDelay(.1f);

			GameObject.Find ("bag").transform.DOMove (new Vector3 (-1.3f, -.7f, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				bagBtn ();
			});
		}

		if (bagMovement == 5) {

			GameObject.Find ("bag").transform.DORotate (new Vector3 (0, 0, 0), 1).SetEase(Ease.Linear).SetDelay(.1f);

			GameObject.Find ("bag").transform.DOMove (new Vector3 (-3.6f, -.7f, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				bagBtn ();		
			});

		}

		if (bagMovement == 6) {

			GameObject.Find ("bag").GetComponent<SpriteRenderer>().DOColor (new Color (1, 1, 1, 0), .7f).OnComplete (() => {
			
				showWaterCan ();
			});
		}

	}

	void showWaterCan(){
		GameObject.Find ("watercan").transform.DOMove (new Vector3 (-3.6f, .96f, 0), 1).SetEase (Ease.InOutBack).OnComplete (() => {
			dragWaterCan ();
		});
	}

	void dragWaterCan(){
		GameObject.Find ("watercan").AddComponent<cowMover> ();

		GameObject.Find ("watercan").transform.localScale = new Vector3 (1, 1, 1);

		GameObject.Find ("watercan").transform.DOScale (new Vector3 (1.1f, 1.1f, 1), .3f).SetLoops (-1);
	}

	/// <summary>
	/// canBtn is called by name through Invoke, so renaming that method stops this call without any
	/// compile error.
	/// </summary>
	public void canRotate(GameObject watercan){

		GameObject.Find ("watersound").GetComponent<AudioSource> ().Play ();

		Invoke ("canBtn", .5f);
	}

	/// <summary>
	/// Mirrors bagBtn and also stops the water sound. The int Random.Range(1,5) picks one of "hit1"
	/// to "hit4".
	/// </summary>
	void canBtn(){

		canMovement++;

		GameObject.Find ("watercan").GetComponent<tk2dButton> ().enabled = true;

		if (!GameObject.Find ("watercan").GetComponent<BoxCollider>()) {
			GameObject.Find ("watercan").AddComponent<BoxCollider> ();
		}

		GameObject.Find ("watercan").GetComponent<BoxCollider> ().enabled = true;	

		GameObject.Find ("watercan").transform.localScale = new Vector3 (1, 1, 1);

		GameObject.Find ("watercan").transform.DOScale (new Vector3 (1.1f, 1.1f, 1), .3f).SetLoops (-1);

		GameObject.Find ("watersound").GetComponent<AudioSource>().Stop();

		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);

		GameObject.Find ("hit"+UnityEngine.Random.Range(1,5)).GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// The callbacks read canMovement only when they finish; it is still the same value because
	/// nothing re-enables the can until canBtn. For example, canMovement 2 fades seed2, grows hole2
	/// over 2 s, then plant2 over 2 s.
	/// </summary>
	void tapWaterCan(){
		GameObject.Find ("watercan").transform.DOKill ();

		GameObject.Find ("watercan").transform.localScale = new Vector3 (1, 1, 1);

		GameObject.Find ("watercan").GetComponent<tk2dButton> ().enabled = false;

		GameObject.Find ("watercan").GetComponent<BoxCollider> ().enabled = false;	

		GameObject.Find ("water").GetComponent<ParticleSystem>().Play();

		GameObject.Find ("watersound").GetComponent<AudioSource>().Play();


		GameObject.Find ("seed"+canMovement).GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0),1);

		GameObject.Find ("hole"+canMovement).transform.DOScale (new Vector3 (1, 1, 1), 2).SetDelay(.3f).SetEase (Ease.Linear).OnComplete (() => {
		
			GameObject.Find ("plant"+canMovement).transform.DOScale (new Vector3 (1, 1, 1), 2).SetEase(Ease.Linear).OnComplete (() => {

				GameObject.Find ("water").GetComponent<ParticleSystem>().Stop();

				SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);

				GameObject.Find ("hit"+UnityEngine.Random.Range(1,5)).GetComponent<ParticleSystem>().Play();

				GameObject.Find ("watersound").GetComponent<AudioSource>().Stop();

				canMoves();

			});
			
		});
	}

	/// <summary>
	/// Uses the same five spots as bagMoves, so each plant grows where its seed was dropped; the
	/// value 6 fades the can and ends the task.
	/// </summary>
	void canMoves(){

		if (canMovement == 1) {


			GameObject.Find ("watercan").transform.DOMove (new Vector3 (-1.2f, GameObject.Find ("watercan").transform.localPosition.y, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				canBtn ();
			});
		}

		if (canMovement == 2) {

			GameObject.Find ("watercan").transform.DOMove (new Vector3 (-3.47f, GameObject.Find ("watercan").transform.localPosition.y, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				canBtn ();
			});
		}

		if (canMovement == 3) {


			GameObject.Find ("watercan").transform.DOMove (new Vector3 (.8f, -.7f, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				canBtn ();
			});
		}

		if (canMovement == 4) {


			GameObject.Find ("watercan").transform.DOMove (new Vector3 (-1.3f, -.7f, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				canBtn ();
			});
		}

		if (canMovement == 5) {


			GameObject.Find ("watercan").transform.DOMove (new Vector3 (-3.6f, -.7f, 0), 1).SetDelay(.1f).SetEase(Ease.Linear).OnComplete (() => {
			
				canBtn ();		
			});

		}

		if (canMovement == 6) {

			GameObject.Find ("watercan").GetComponent<SpriteRenderer>().DOColor (new Color (1, 1, 1, 0), .7f).OnComplete (() => {
			
				showNext ();
			});
		}

	}

	void showNext(){

		nextButton.SetActive (true);

		TsAdsManager.showvungleAds ();

		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);

		GameObject.Find ("stars").GetComponent<ParticleSystem>().Play();

		GameObject.Find ("stars").GetComponent<AudioSource>().Play();

	}


	void next(){
		// The scene is loaded by name, so a scene called "Sel" must be in the build settings.
		SceneManager.LoadScene ("Sel");
	}

	void Update () {
	
	}
}
