/*
 * Runs a cow cleaning sequence in three stages, each started by the previous one's completion.
 * After the popup closes, the basket jumps in and every waste item gets a cowclean_drag component
 * and a pulsing scale. Update waits until the basket has exactly seven children, then sends the
 * basket away and brings in the brush. brushOut brings in the water pipe, and pipehOut ends with
 * the next button and the celebration effects. dropWaste, brushOut and pipehOut are public and are
 * the calls that move the flow on after a drag.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class CowCleaning : MonoBehaviour {

	public List<GameObject> wasteItems = new List<GameObject>();

	public GameObject nextButton;

	bool basketCheck,cowWashCheck;
	void Start () {
		Camera.main.aspect = 1.5f;
		basketCheck = false;
		cowWashCheck = false;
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
		GameObject.Find ("basket").transform.DOLocalJump (new Vector3(3.18f,-1.87f,0),2,1,1).SetEase (Ease.Linear).OnComplete (() => {
			dragWastage ();

		});
	}

	void dragWastage(){

		foreach (GameObject go in wasteItems) {

			// Every listed item becomes draggable at once and pulses endlessly at 1.1 scale.
			go.AddComponent<cowclean_drag> ();
			go.transform.DOScale (new Vector3 (1.1f, 1.1f, 1), 0.3f).SetLoops (-1);

		}

	}

	public void dropWaste(GameObject waste)
	{
		

		// Spins the item 1080 degrees, three full turns, on top of its current rotation. At the
		// same time it jumps to local position (0, -0.11) over 1 s, with both tweens starting
		// after 0.1 s.
		waste.transform.DOLocalRotate (new Vector3 (0, 0, 1080), 1, RotateMode.LocalAxisAdd).SetDelay (0.1f).SetEase (Ease.Linear);
		waste.transform.DOLocalJump (new Vector3 (0, -0.11f, 0), 2, 1, 1).SetDelay(0.1f).SetEase (Ease.Linear);

	}

	void showBrush()
	{

		GameObject.Find ("Brush").transform.DOLocalMove (new Vector3 (-3.65f, -2.18f, 0), 0.7f).SetEase (Ease.OutElastic).OnComplete (() => {
			dragBrush ();
		});
	}

	void dragBrush()
	{
		GameObject.Find ("Brush").AddComponent<cowclean_drag> ();
		GameObject.Find ("Brush").transform.DOScale (new Vector3 (1.05f, 1.1f, 1), 0.3f).SetLoops (-1);
	}

	public void brushOut(GameObject brush)
	{
		// Spins three turns the opposite way while sliding to x -6 at its current height. The pipe
		// appears only after that slide completes.
		brush.transform.DOLocalRotate(new Vector3(0,0,-1080),1,RotateMode.LocalAxisAdd).SetEase(Ease.Linear);
		brush.transform.DOLocalMove (new Vector3 (-6, brush.transform.localPosition.y, 0), 0.7f).SetEase (Ease.OutBack)
			.OnComplete (()=>{
				showWaterpipe();

			});

	}

	void showWaterpipe()
	{

		GameObject.Find ("waterpipe").transform.DOLocalMove (new Vector3 (-3.35f, -2.4f, 0), 0.7f).SetEase (Ease.InOutBack).OnComplete (() => {
			dragPipe ();
		});
	}

	void dragPipe()
	{
		GameObject.Find ("waterpipe").AddComponent<cowclean_drag> ();
		GameObject.Find ("waterpipe").transform.DOScale (new Vector3 (1.05f, 1.1f, 1), 0.3f).SetLoops (-1);
	}

	public void pipehOut(GameObject pipe)
	{
		// Waits 0.5 s, slides the pipe off to x -7 and then shows the finish.
		pipe.transform.DOLocalMove (new Vector3 (-7, -2.4f, 0), 0.7f).SetDelay (0.5f).SetEase (Ease.InOutBack)
			.OnComplete (()=>{
				showNext();
			});

	}

	void showNext()
	{
		nextButton.SetActive (true);

		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find ("stars").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("stars").GetComponent<AudioSource> ().Play ();

	}
	void next()
	{
		SceneManager.LoadScene ("CowMilk");
	}
	
	// Update is called once per frame
	void Update () {
	
		// The check must see exactly 7 children; basketCheck makes the exit tween and showBrush
		// start only once.
		if (GameObject.Find ("basket").transform.childCount == 7 && !basketCheck) {
			
			GameObject.Find ("basket").transform.DOLocalMove (new Vector3 (6, 0.8f, 0), 0.7f).SetDelay (1).SetEase (Ease.InOutBack).OnComplete (() => {
				showBrush ();
			});
			basketCheck = true;
		}
	}
}
