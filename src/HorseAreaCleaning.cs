/*
 * Runs the horse-area cleaning scene as a fixed chain of tool stages: pole, basket, brush, shovel,
 * then dirt brush, after which the next button appears. Each stage slides a tool in with a DOTween
 * move, and that tween's OnComplete callback makes the tool draggable and starts a pulse. Update
 * polls the child counts of catcher, basket, alldirt and picker, plus the static rectCount. When a
 * target is reached, it strips the tool's drag and collider, sends the tool off to x = -8, and
 * starts the next stage from that tween's callback. One bool per stage makes each check fire once.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HorseAreaCleaning : MonoBehaviour
{
	/// <summary>
	/// These are latches for the Update checks. Each one is set once its stage's exit has started,
	/// so the per-frame poll does not start the exit again on the next frame.
	/// </summary>
	private bool checkAllSpiders;
	private bool basketCheck;
	private bool checkDirt;
	private bool checkPoop;
	public GameObject nextButton;
	/// <summary>
	/// Static, so it survives a scene reload; Start resets it to 0.
	/// </summary>
	public static int rectCount;
	/// <summary>
	/// Latch for the rectCount check in Update; Start clears it.
	/// </summary>
	public bool rectCheck;
	/// <summary>
	/// These items become draggable in the basket stage. Each gets a new flycatcher_drag through
	/// AddComponent, so running dragWaste a second time would add a second one.
	/// </summary>
	public List<GameObject> wasteItems = new List<GameObject>();

	private void Start()
	{
		// Forces a 3:2 viewport aspect whatever the screen shape.
		Camera.main.aspect = 1.5f;
		checkAllSpiders = false;
		rectCount = 0;
		// The popup grows to full size over one second; tapOk later shrinks it and starts the pole
		// stage.
		GameObject.Find("popup").transform.DOScale(new Vector3(1f, 1f, 1f), 1f).SetEase(Ease.OutSine);
		rectCheck = false;
		TsAdsManager.showBanner();
	}

	private void tapOk()
	{
		GameObject.Find("ok").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("popup").transform.DOScale(new Vector3(0f, 0f, 1f), 1f).SetEase(Ease.InOutSine)
			.OnComplete(delegate
			{
				showPole();
			});
	}

	private void showPole()
	{
		GameObject.Find("Pole").transform.DOMove(new Vector3(-2.95f, -1.07f, 0f), 0.7f).SetEase(Ease.InOutBack)
			.OnComplete(delegate
			{
				dragPole();
			});
	}

	private void dragPole()
	{
		GameObject.Find("Pole").GetComponent<flycatcher_drag>().enabled = true;
		GameObject.Find("Pole").GetComponent<BoxCollider>().enabled = true;
		// SetLoops(-1) repeats this pulse without end; the DOKill on Pole in Update is what stops
		// it.
		GameObject.Find("Pole").transform.DOScale(new Vector3(1.05f, 1.1f, 1f), 0.3f).SetLoops(-1);
	}

	private void showBasket()
	{
		GameObject.Find("basket").transform.DOLocalJump(new Vector3(2.72f, -2.21f, 0f), 2f, 1, 1f).SetEase(Ease.Linear)
			.OnComplete(delegate
			{
				dragWaste();
			});
	}

	private void dragWaste()
	{
		foreach (GameObject wasteItem in wasteItems)
		{
			wasteItem.AddComponent<flycatcher_drag>();
			wasteItem.transform.DOScale(new Vector3(1.1f, 1.1f, 1f), 0.3f).SetLoops(-1);
		}
	}

	public void dropWaste(GameObject waste)
	{
		// Adds 1080 degrees, three full turns, about the local z axis. It shares the 0.1 s delay
		// with the jump below, so the spin and the jump start together.
		waste.transform.DOLocalRotate(new Vector3(0f, 0f, 1080f), 1f, RotateMode.LocalAxisAdd).SetDelay(0.1f)
			.SetEase(Ease.Linear);
		// Jumps to local (0, 0.21, 0) in the parent's space with a 2-unit arc; the cheer and the
		// task particles play on landing.
		waste.transform.DOLocalJump(new Vector3(0f, 0.21f, 0f), 2f, 1, 1f).SetDelay(0.1f).SetEase(Ease.Linear)
			.OnComplete(delegate
			{
				SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
				GameObject.Find("task").GetComponent<ParticleSystem>().Play();
			});
	}

	private void showBrush()
	{
		GameObject.Find("Brush").transform.DOLocalMove(new Vector3(-1.09f, -1.45f, 0f), 0.7f).SetEase(Ease.OutElastic)
			.OnComplete(delegate
			{
				dragBrush();
			});
	}

	private void dragBrush()
	{
		GameObject.Find("Brush").AddComponent<flycatcher_drag>();
		GameObject.Find("Brush").transform.DOScale(new Vector3(1.05f, 1.1f, 1f), 0.3f).SetLoops(-1);
		// i runs from 1 to 5, setting the first child of net1 to net5 to opaque white.
		for (int i = 1; i < 6; i++)
		{
			GameObject.Find("net" + i).transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
		}
	}

	private void poopRemover()
	{
		GameObject.Find("Shovel").transform.DOLocalMove(new Vector3(-3.65f, -0.79f, 0f), 0.7f).SetEase(Ease.OutElastic)
			.OnComplete(delegate
			{
				dragShovel();
			});
	}

	private void dragShovel()
	{
		GameObject.Find("Shovel").AddComponent<flycatcher_drag>();
		// Moves the collider centre 1 unit toward negative z.
		GameObject.Find("Shovel").GetComponent<BoxCollider>().center = new Vector3(0f, 0f, -1f);
		GameObject.Find("Shovel").transform.DOScale(new Vector3(1.05f, 1.1f, 1f), 0.3f).SetLoops(-1);
		// Enables colliders on poop1 to poop4; four is also the picker child count that Update
		// waits for.
		for (int i = 1; i < 5; i++)
		{
			GameObject.Find("poop" + i).GetComponent<BoxCollider>().enabled = true;
		}
	}

	public void shovelOut()
	{
		GameObject.Find("Shovel").transform.DOLocalMove(new Vector3(-8f, GameObject.Find("Shovel").transform.localPosition.y, 0f), 0.7f).SetEase(Ease.OutBack).SetDelay(0.5f)
			.OnComplete(delegate
			{
				showDirtBrush();
			});
	}

	private void showDirtBrush()
	{
		GameObject.Find("DirtBrush").transform.DOLocalMove(new Vector3(-0.38f, -1.82f, 0f), 0.7f).SetEase(Ease.OutElastic)
			.OnComplete(delegate
			{
				dragDirtBrush();
			});
	}

	private void dragDirtBrush()
	{
		GameObject.Find("DirtBrush").AddComponent<flycatcher_drag>();
		GameObject.Find("DirtBrush").transform.DOScale(new Vector3(1.05f, 1.1f, 1f), 0.3f).SetLoops(-1);
	}

	public void dirtBrushOut()
	{
		// Slides DirtBrush off to x = -8 at its current height, then restarts the shovel stage
		// through poopRemover.
		GameObject.Find("DirtBrush").transform.DOLocalMove(new Vector3(-8f, GameObject.Find("DirtBrush").transform.localPosition.y, 0f), 0.7f).SetEase(Ease.OutBack)
			.OnComplete(delegate
			{
				poopRemover();
			});
	}

	/// <summary>
	/// Final reward: shows nextButton and plays a cheer, the star particles and their audio.
	/// </summary>
	private void showNext()
	{
		nextButton.SetActive(true);
		SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("stars").GetComponent<AudioSource>().Play();
	}

	private void next()
	{
		SceneManager.LoadScene("HorseFeed");
	}

	private void Update()
	{
		// Five children under catcher end the pole stage.
		if (GameObject.Find("catcher").transform.childCount == 5 && !checkAllSpiders)
		{
			Destroy(GameObject.Find("Pole").GetComponent<flycatcher_drag>());
			Destroy(GameObject.Find("Pole").GetComponent<BoxCollider>());
			// Kills the endless pulse and any other tween on Pole before the exit move, so the
			// tweens do not fight over the transform.
			GameObject.Find("Pole").transform.DOKill();
			GameObject.Find("Pole").transform.DOMove(new Vector3(-8f, -1.07f, 0f), 0.7f).SetDelay(0.3f).SetEase(Ease.InOutBack)
				.OnComplete(delegate
				{
					SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
					// Integer Random.Range excludes its upper bound, so this picks hit2 or hit3.
					GameObject.Find("hit" + UnityEngine.Random.Range(2, 4)).GetComponent<ParticleSystem>().Play();
					showBasket();
				});
			checkAllSpiders = true;
		}
		// Seven children under basket end the waste stage; the basket leaves after a 1 s delay.
		if (GameObject.Find("basket").transform.childCount == 7 && !basketCheck)
		{
			GameObject.Find("basket").transform.DOLocalMove(new Vector3(6f, 0.8f, 0f), 0.7f).SetDelay(1f).SetEase(Ease.InOutBack)
				.OnComplete(delegate
				{
					SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
					for (int i = 2; i < 4; i++)
					{
						GameObject.Find("hit" + i).GetComponent<ParticleSystem>().Play();
					}
					showBrush();
				});
			basketCheck = true;
		}
		// Five children under alldirt end the brush stage, which leads into the shovel stage.
		if (GameObject.Find("alldirt").transform.childCount == 5 && !checkDirt)
		{
			Destroy(GameObject.Find("Brush").GetComponent<flycatcher_drag>());
			Destroy(GameObject.Find("Brush").GetComponent<BoxCollider>());
			GameObject.Find("Brush").transform.DOKill();
			GameObject.Find("Brush").transform.DOLocalMove(new Vector3(-8f, -1.45f, 0f), 0.7f).SetEase(Ease.InOutBack)
				.OnComplete(delegate
				{
					SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
					for (int i = 2; i < 4; i++)
					{
						GameObject.Find("hit" + i).GetComponent<ParticleSystem>().Play();
					}
					poopRemover();
				});
			checkDirt = true;
		}
		// Four children under picker end the shovel stage. The effects play at once, and shovelOut
		// adds the delay and the exit move.
		if (GameObject.Find("picker").transform.childCount == 4 && !checkPoop)
		{
			Destroy(GameObject.Find("Shovel").GetComponent<flycatcher_drag>());
			Destroy(GameObject.Find("Shovel").GetComponent<BoxCollider>());
			GameObject.Find("Shovel").transform.DOKill();
			SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[UnityEngine.Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);
			for (int j = 2; j < 4; j++)
			{
				GameObject.Find("hit" + j).GetComponent<ParticleSystem>().Play();
			}
			shovelOut();
			checkPoop = true;
		}
		// Escape returns to the Sel scene from any stage.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			SceneManager.LoadScene("Sel");
		}
		// rectCount is not raised anywhere in this class. Reaching 2 ends the dirt-brush stage and
		// leads to showNext.
		if (rectCount == 2 && !rectCheck)
		{
			Destroy(GameObject.Find("DirtBrush").GetComponent<flycatcher_drag>());
			Destroy(GameObject.Find("DirtBrush").GetComponent<BoxCollider>());
			GameObject.Find("DirtBrush").transform.DOKill();
			GameObject.Find("DirtBrush").transform.DOLocalMove(new Vector3(-8f, -1.82f, 0f), 0.7f).SetEase(Ease.InOutBack)
				.OnComplete(delegate
				{
					showNext();
				});
			rectCheck = true;
		}
	}
}
