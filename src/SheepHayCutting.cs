/*
 * Runs a hay-cutting scene. A trolley rolls in with its wheels spinning, and then the motor button
 * is enabled. Tapping the motor starts the blade and makes the hay draggable. Each piece passed to
 * cuttingHay fades into the cutter, raises the cut pile and widens the progress bar, and then
 * dragHey offers the hay again. Cutting ends when the bar passes 3 or dragHey runs seven times.
 * The sheep then walks over and eats the pile, and the next button appears.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class SheepHayCutting : MonoBehaviour
{

	/// <summary>
	/// Set by cuttingHay so that showHeyUp, which runs after the move tween ends, can reset the
	/// same piece.
	/// </summary>
	GameObject heyMaterial;
	public  GameObject nextButton;
	/// <summary>
	/// Counts dragHey calls. The first call comes from tapMotor, so the sheep path opens on the
	/// seventh call.
	/// </summary>
	int counter;

	// Use this for initialization
	void Start()
	{

		// Forces a 3:2 camera aspect whatever the screen shape.
		Camera.main.aspect = 1.5f;
		counter = 0;
		for (int i = 1; i < 3; i++)
		{
			// Each loop adds another 1080 degrees over one second, so the wheels turn three times
			// per second until showBtn kills these tweens.
			GameObject.Find("wheel" + i).transform.DORotate(new Vector3(0, 0, 1080), 1, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
		}
		// showBtn runs only when the two-second trolley move finishes.
		GameObject.Find("trolley").transform.DOLocalMove(new Vector3(0.76f, -2.11f, 0), 2).SetEase(Ease.Linear).OnComplete(() => {
			showBtn();
		});
		GameManager.Instance.barProg=0.1f;
		TsAdsManager.showBanner();
	}

	void showBtn()
	{
		for (int i = 1; i < 3; i++)
		{
			GameObject.Find("wheel" + i).transform.DOKill();
		}

		GameObject.Find("motor").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

	}

	void tapMotor()
	{
		GameObject.Find("arrow").GetComponent<SpriteRenderer>().color =new Color(1, 1, 1, 0);
		GameObject.Find("motor").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("Blade").transform.DORotate(new Vector3(0, 0, -1080), 1, RotateMode.LocalAxisAdd).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
	 	GameObject.Find("motor").GetComponent<AudioSource>().Play ();
		dragHey();
	}

	void dragHey()
	{
		counter++;
		// Example: the call from tapMotor plus six cut cycles brings counter to 7, which stops the
		// blade and sends the sheep.
		if (counter > 6)
		{
			GameObject.Find("bar").GetComponent<SpriteRenderer>().size = new Vector2(3.22f, 0.25f);
			GameObject.Find("Blade").transform.DOKill();
			GameObject.Find("sheepmove").transform.DOMove(new Vector3(-1.98f, -0.88f, 0), 4f).SetEase(Ease.Linear).OnComplete(() =>
			{
				GameObject.Find("sheepmove").transform.GetChild(0).GetComponent<Animator>().enabled=false;
				GameObject.Find("sheepeat").GetComponent<ParticleSystem>().Play();
				startEating();
				
			});
		}
		else
		{
			// The hay gets a hay_drag component and an endless pulse to 1.05 by 1.1 scale, which
			// marks it as draggable.
			GameObject.Find("Hay").AddComponent<hay_drag>();
			GameObject.Find("Hay").transform.localScale=new Vector3(1, 1, 1);
		GameObject.Find("Hay").transform.DOScale(new Vector3(1.05f,1.1f,1f),0.3f)
		.SetLoops(-1);
	}
}

	public void cuttingHay(GameObject hay)
	{
		heyMaterial = hay;
		GameObject.Find("heymat").GetComponent<ParticleSystem>().Play();
		hay.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 0), 3f);
		hay.transform.DOLocalMove(new Vector3(0.88f, 0.45f, 0), 2).SetEase(Ease.Linear).OnComplete(() =>
		{
			GameObject.Find("heymat").GetComponent<ParticleSystem>().Stop();
			showHeyUp();
		});

	}
	void showHeyUp()
	{
		GameObject.Find("heycut").transform.DOScale(new Vector3(GameObject.Find("heycut").transform.localScale.x,
		GameObject.Find("heycut").transform.localScale.y + 0.1f, GameObject.Find("heycut").transform.localScale.z), 1f).SetEase(Ease.Linear);
		GameObject.Find("heycut").transform.DOLocalMove(new Vector3(GameObject.Find("heycut").transform.localPosition.x,
		GameObject.Find("heycut").transform.localPosition.y + 0.05f, 0), 1f).SetEase(Ease.Linear).OnComplete(() =>
		{
			// Moves the faded hay back to its start position at full alpha, so it can be dragged
			// again.
			heyMaterial.transform.localPosition = new Vector3(-3.3f, -0.4f);
			heyMaterial.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

			Vector2 size = GameObject.Find("bar").GetComponent<SpriteRenderer>().size;
			// Each cut adds 0.5 to the bar width. For example, a width of 2.9 grows to 3.4, and
			// the next cut takes the else branch and clamps the bar to 3.22.
			if (size.x <= 3)
			{	
				GameManager.Instance.barProg=0.5f;
				GameObject.Find("bar").GetComponent<SpriteRenderer>().size = new Vector2(GameObject.Find("bar").GetComponent<SpriteRenderer>().size.x + GameManager.Instance.barProg, 0.25f);
				dragHey();
			}
			else
			{
				GameObject.Find("bar").GetComponent<SpriteRenderer>().size = new Vector2(3.22f, 0.25f);
				// Removing the drag script and the collider ends interaction with the hay.
				Destroy(GameObject.Find("Hay").GetComponent<hay_drag>());
				Destroy(GameObject.Find("Hay").GetComponent<BoxCollider>());
				GameObject.Find("Blade").transform.DOKill();
			}
		});



	}


	void startEating()
	{
		StartCoroutine(sheep_Eats());
		
		// The pile shrinks to nothing over 4 seconds after a 0.5 second delay. When it finishes,
		// the eating loop, the particles and the motor sound stop.
		GameObject.Find("heycut").transform.DOScale(new Vector3(0, 0, 0), 4f).SetDelay(0.5f).SetEase(Ease.Linear).OnComplete(() =>
		{
			GameObject.Find("sheepeat").GetComponent<ParticleSystem>().Stop();
			// Ends the self-restarting sheep_Eats chain.
			StopAllCoroutines();
			GameObject.Find("motor").GetComponent<AudioSource>().Stop ();
			showNext();
		});
	}

	/// <summary>
	/// Shows, hides and shows the open mouth at 0.2 second steps, then starts a fresh copy of
	/// itself, so it repeats until StopAllCoroutines runs.
	/// </summary>
	IEnumerator sheep_Eats()
	{

		yield return new WaitForSeconds(0.2f);
		GameObject.Find("mouthopen").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);

		yield return new WaitForSeconds(0.2f);
		GameObject.Find("mouthopen").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

		yield return new WaitForSeconds(0.2f);
		GameObject.Find("mouthopen").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);


		StartCoroutine(sheep_Eats());

	}

	void showNext()
	{
		 nextButton.SetActive(true);
			// Random.Range with ints excludes its upper bound, so the index always falls inside
			// the cheer array.
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0,SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("task").GetComponent<ParticleSystem>().Play();

		GameObject.Find("stars").GetComponent<AudioSource>().Play();

		 


	}
void next() {
            SceneManager.LoadScene("SheepHairTrim");
	
		}
	// Update is called once per frame
	void Update()
	{

	}
}
