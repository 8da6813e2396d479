/*
 * Runs a chicken scene in which four hens pace back and forth across the screen while an intro
 * popup scales in. Dismissing the popup with tapOk shrinks it and then turns on the hens'
 * colliders so they can be interacted with. Update polls the "allchicks" object every frame and
 * shows the next button once it holds four children. removeAll hides the hens, swaps the "Hen_1"
 * to "Hen_4" sprites and plays the celebration sound and particles, and next loads the ChickenEgg
 * scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ChickenMove : MonoBehaviour {

	public GameObject hen1,hen2,hen3,hen4;
	int check;
	GameObject hen;
	public GameObject nextButton;
	bool checkAll;
	void Start () {

		Camera.main.aspect = 1.5f;
		GameManager.Instance.barProg = 0.05f;

		Hen_1 ();
		Hen_2 ();
		Hen_3 ();
		Hen_4 ();
		check = 0;
		checkAll = false;
		// Grows the popup to full size over 1 s; tapOk later shrinks it back to zero on x and y.
		GameObject.Find ("popup").transform.DOScale (new Vector3 (1, 1, 1), 1).SetEase (Ease.OutSine);

		TsAdsManager.showBanner ();
	}

	void tapOk()
	{
		// The ok button is disabled before the shrink starts, so a second tap cannot start another
		// shrink and a second dragHen call.
		GameObject.Find ("ok").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("popup").transform.DOScale (new Vector3 (0, 0, 1), 1).SetEase (Ease.InOutSine).OnComplete (()=>{

			dragHen();
		});
	
	}

	void dragHen()
	{
		// The hen colliders are switched on only from the popup's completion callback.
		hen1.GetComponent<BoxCollider> ().enabled = true;
		hen2.GetComponent<BoxCollider> ().enabled = true;
		hen3.GetComponent<BoxCollider> ().enabled = true;
		hen4.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// Each call walks the hen right to x 3.27, flips it with a negative x scale, walks it back to
	/// x -2.86, restores the scale and calls itself again from the last callback. This loops
	/// forever through tween callbacks rather than through nested calls on the stack. One cycle
	/// takes 0.2 + 9 + 0.2 + 9 = 18.4 s.
	/// </summary>
	void Hen_1()
	{
		hen1.transform.GetChild (0).GetComponent<Animator> ().enabled = true;
		hen1.transform.DOMoveX (3.27f, 9).SetEase (Ease.Linear).SetDelay (0.2f).OnComplete (() => {
			hen1.transform.localScale = new Vector3 (-1, 1,1);
			hen1.transform.DOMoveX (-2.86f, 9).SetEase (Ease.Linear).SetDelay (0.2f).OnComplete (() => {
				hen1.transform.localScale = new Vector3 (1, 1,1);
				Hen_1();
			});
		});
			
	}

	void Hen_2()
	{
		

		hen2.transform.GetChild (0).GetComponent<Animator> ().enabled = true;

		// Hen_2 and Hen_3 head left first while Hen_1 and Hen_4 head right. The delays of 0.2,
		// 0.4, 0.6 and 0.8 s stagger the four hens.
		hen2.transform.DOMoveX (-2.98f, 9).SetEase (Ease.Linear).SetDelay (0.4f).OnComplete (() => {
			hen2.transform.localScale = new Vector3 (-1, 1,1);
			hen2.transform.DOMoveX (3.41f, 9).SetEase (Ease.Linear).SetDelay (0.4f).OnComplete (() => {
				hen2.transform.localScale = new Vector3 (1, 1,1);
				Hen_2();
			});


		});

	}

	void Hen_3()
	{
		
		hen3.transform.GetChild (0).GetComponent<Animator> ().enabled = true;

		hen3.transform.DOMoveX (-2.98f, 9).SetEase (Ease.Linear).SetDelay (0.6f).OnComplete (() => {
			hen3.transform.localScale = new Vector3 (-1, 1,1);
			hen3.transform.DOMoveX (3.41f, 9).SetEase (Ease.Linear).SetDelay (0.6f).OnComplete (() => {
				hen3.transform.localScale = new Vector3 (1, 1,1);
				Hen_3();
			});
		});
	}


	void rePosHen3()
	{
	

		
	}

	void Hen_4()
	{
		

		hen4.transform.GetChild (0).GetComponent<Animator> ().enabled = true;
		hen4.transform.DOMoveX (3.87f, 9).SetEase (Ease.Linear).SetDelay (0.8f).OnComplete (() => {
			hen4.transform.localScale = new Vector3 (-1, 1,1);
			hen4.transform.DOMoveX (-2.98f, 9).SetEase (Ease.Linear).SetDelay (0.8f).OnComplete (() => {
				hen4.transform.localScale = new Vector3 (1, 1,1);
				Hen_4();
			});
		});

	}

	void posCollider()
	{
		if(GameObject.Find(GameManager.Instance.colliderCheck).GetComponent<BoxCollider>().enabled == false)
			GameObject.Find(GameManager.Instance.colliderCheck).GetComponent<BoxCollider>().enabled = true;

	}

    public void removeAll()
    {
        hen1.SetActive(false);
        hen2.SetActive(false);
        hen3.SetActive(false);
        hen4.SetActive(false);

        // Loads Resources "Chicken/Egg Catching/Hen_1" to "Hen_4" onto the objects of the same
        // names; i runs from 1 to 4.
        for (int i = 1; i < 5; i++)
        {
            GameObject.Find("Hen_"+i).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Chicken/Egg Catching/Hen_" + i);

        }
        nextButton.SetActive(true);

        SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
        GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
        GameObject.Find("stars").GetComponent<AudioSource>().Play();
    }
	void next()
	{
		SceneManager.LoadScene ("ChickenEgg"); 
	}
	// Update is called once per frame
	void Update () {

		// checkAll latches after the first match, so the next button is activated only once even
		// though the child count keeps being read every frame.
		if (GameObject.Find ("allchicks").transform.childCount == 4 && !checkAll) {
			nextButton.SetActive (true);
			checkAll = true;
		}
	
	
	}


}
