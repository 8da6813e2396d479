/*
 * Sets up a feeding scene in which four hens walk back and forth endlessly until eatAll stops
 * them. Each Hen_n method tweens its hen to one x, mirrors it, tweens back, restores it and calls
 * itself again from OnComplete. The popup appears on start and tapOk swaps it for the arrow, while
 * instantiateGrain and eatAll are public entry points for the grain and the finish.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
public class ChickenFeed : MonoBehaviour
{
	public GameObject grain;
	GameObject grainObj;

	public GameObject hen1;
	public GameObject hen2;
	public GameObject hen3;
	public GameObject hen4;
	public GameObject target;

	public float speed;
	/// <summary>
	/// Static, so it keeps its value across scene loads, which is why Start sets it back to false.
	/// </summary>
	public static bool henMoveCheck;
	public int RandomHen;
	public GameObject nextButton;
	public GameObject allgrains;
	public List<GameObject> henTransforms = new List<GameObject>();
	void Start()
	{
		Camera.main.aspect = 1.5f;
		Hen_1();
		Hen_2();
		Hen_3();
		Hen_4();
		henMoveCheck = false;

		// Sets the shared progress value to 0.15 on entering this scene.
		GameManager.Instance.barProg = 0.15f;

		GameObject.Find("popup").transform.DOScale(new Vector3(1, 1, 1), 1f).SetEase(Ease.OutSine);
		TsAdsManager.hideBanner();

	}

	void tapOk()
	{

		GameObject.Find("ok").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("popup").transform.DOScale(new Vector3(0, 0, 1), 1f).SetEase(Ease.InOutSine).OnComplete(() =>
		{
			showArrow();
		});
	}
	void showArrow()
	{
		GameObject.Find("arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
	}

	void Hen_1()
	{
		hen1.transform.GetChild(0).GetComponent<Animator>().Play("hen1foot");
		hen1.transform.DOMoveX(3.27f, 9).SetDelay(0.2f).SetEase(Ease.Linear).OnComplete(() =>
		{
			// A scale of -1 on x mirrors the hen to face its return direction; because the scale
			// is set absolutely, any other scale the hen had is replaced.
			hen1.transform.localScale = new Vector3(-1, 1, 1);
			hen1.transform.DOMoveX(-2.86f, 9).SetDelay(0.2f).SetEase(Ease.Linear).OnComplete(() =>
			{
				hen1.transform.localScale = new Vector3(1, 1, 1);
				Hen_1();
			});
		});
	}

	void Hen_2()
	{
		hen2.transform.GetChild(0).GetComponent<Animator>().Play("hen2foot");

		// The delays of 0.2, 0.4, 0.6 and 0.8 seconds for hens 1 to 4 stagger their starts and
		// each of their turns.
		hen2.transform.DOMoveX(-2.98f, 9).SetDelay(0.4f).SetEase(Ease.Linear).OnComplete(() =>
		{
			hen2.transform.localScale = new Vector3(-1, 1, 1);
			hen2.transform.DOMoveX(3.41f, 9).SetDelay(0.4f).SetEase(Ease.Linear).OnComplete(() =>
			{
				hen2.transform.localScale = new Vector3(1, 1, 1);
				Hen_2();
			});
		});
	}

	void Hen_3()
	{
		hen3.transform.GetChild(0).GetComponent<Animator>().Play("hen3foot");

		hen3.transform.DOMoveX(-2.98f, 9).SetDelay(0.6f).SetEase(Ease.Linear).OnComplete(() =>
		{
			hen3.transform.localScale = new Vector3(-1, 1, 1);
			hen3.transform.DOMoveX(3.41f, 9).SetDelay(0.6f).SetEase(Ease.Linear).OnComplete(() =>
			{
				hen3.transform.localScale = new Vector3(1, 1, 1);
				Hen_3();
			});
		});
	}

	void Hen_4()
	{
		hen4.transform.GetChild(0).GetComponent<Animator>().Play("hen4foot");

		hen4.transform.DOMoveX(3.87f, 9).SetDelay(0.8f).SetEase(Ease.Linear).OnComplete(() =>
		{
			hen4.transform.localScale = new Vector3(-1, 1, 1);
			hen4.transform.DOMoveX(-2.98f, 9).SetDelay(0.8f).SetEase(Ease.Linear).OnComplete(() =>
			{
				hen4.transform.localScale = new Vector3(1, 1, 1);
				Hen_4();
			});
		});
	}
	

	public void instantiateGrain()
	{
		// Each call clones the grain template at the template's own position, and grainObj keeps
		// only the most recent clone.
		grainObj = Instantiate(grain, grain.transform.position, Quaternion.identity);
	}
	public void eatAll()
	{

		// Killing the walk tweens without completing them means their OnComplete callbacks never
		// run, which ends the recursive Hen_n loops.
		DOTween.Kill(hen1.transform);
		DOTween.Kill(hen2.transform);
		DOTween.Kill(hen3.transform);
		DOTween.Kill(hen4.transform);

		GameObject.Find("Hen1").transform.GetChild(0).GetComponent<Animator>().Play("hen1withneckanim");
		GameObject.Find("Hen2").transform.GetChild(0).GetComponent<Animator>().Play("hen2withneckanim");
		GameObject.Find("Hen3").transform.GetChild(0).GetComponent<Animator>().Play("hen3withneckanim");
		GameObject.Find("Hen4").transform.GetChild(0).GetComponent<Animator>().Play("hen4withneckanim");

		allgrains.SetActive(false);
		nextButton.SetActive(true);
	}
	void next()
	{
		SceneManager.LoadScene("ChickenMove");

	}

	void Update()
	{

	}
}
