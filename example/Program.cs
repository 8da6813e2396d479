// The start: plays the host's part for the main menu (Main) and the area picker (Sel) on the engine
// stand-in. It builds their named objects, wires each button to its message, then plays through them
// as a player would and prints each step; the game's own log lines come in between.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Host.AddScene("Main", Scenes.BuildMain);
Host.AddScene("Sel", Scenes.BuildSel);
Say("load Main");
SceneManager.LoadScene("Main");
Host.Step(2);
Host.Tap(GameObject.Find("privacy"));
Say("tapped privacy: the notice " + (GameObject.Find("privacy notice") ? "shows" : "is hidden") + ", Play " + PlayState());
Host.Tap(GameObject.Find("ok"));
Say("tapped ok: the notice " + (GameObject.Find("privacy notice") ? "shows" : "is hidden") + ", Play " + PlayState());
Host.Tap(GameObject.Find("Play"));
Say("tapped Play: scene " + Host.Scene + ", waiting for the loading bar");
while (GameObject.Find("barBg"))
	Host.Step();
Say("the bar is full after " + Host.Now.ToString("0.00") + " s; tap cowhut");
Host.Tap(GameObject.Find("cowhut"));
Say("the game asks for the scene " + Host.Scene);

static void Say(string step) => Console.WriteLine("> " + step);
static string PlayState() => GameObject.Find("Play").GetComponent<tk2dButton>().enabled ? "on" : "off";

/// <summary>The host's part for Main and Sel: their named objects, each button wired to its message.</summary>
public static class Scenes
{
	public static void BuildMain()
	{
		Camera();
		// Created first, so its Start sets up the ads before Main's asks for the banner.
		TsAdsManager ads = new GameObject("TsAdsManager").AddComponent<TsAdsManager>();
		ads.PSUnityID = "unity-game-id";
		ads.PSVungleAd = "vungle-app-id";
		ads.PSPlacementID = "vungle-placement";
		ads.GooglePackage = "org.farm.kids";
		GameObject main = new GameObject("Main");
		GameObject notice = new GameObject("privacy notice");
		main.AddComponent<Main>().privacyBtnCheck = notice;
		new GameObject("BgSound", typeof(AudioSource));
		new GameObject("Bus", typeof(Animator)).GetComponent<Animator>().enabled = false;
		new GameObject("rooster").transform.localPosition = new Vector3(2.02f, -0.72f, 1);
		Button("Play", 0, -2, main, "Play");
		Button("privacy", 5, 3.5f, main, "privacyBtn");
		Button("ok", 0, 0, main, "okBtn").transform.parent = notice.transform;
		notice.SetActive(false);
		GameObject dialog = new GameObject("ExitDialog");
		dialog.transform.localPosition = new Vector3(10, 0, 1);
		Button("yesBtn", 9, -1, main, "yesBtn").transform.parent = dialog.transform;
		Button("noBtn", 11, -1, main, "noBtn").transform.parent = dialog.transform;
	}

	public static void BuildSel()
	{
		Camera();
		GameObject sel = new GameObject("Sel");
		Sel picker = sel.AddComponent<Sel>();
		picker.button1 = new GameObject("Stable lock");
		picker.button2 = new GameObject("hen coop lock");
		picker.barBg = new GameObject("barBg");
		new GameObject("fill", typeof(SpriteRenderer)).transform.parent = picker.barBg.transform;
		GameObject.Find("fill").GetComponent<SpriteRenderer>().size = new Vector2(0, 0.25f);
		picker.noInternet = new GameObject("noInternet");
		picker.noInternet.SetActive(false);
		Button("cowhut", -4.5f, 0, sel, "selBtn", 1);
		Button("hen coop", -1.5f, 0, sel, "selBtn", 2);
		Button("Stable", 1.5f, 0, sel, "selBtn", 3);
		Button("Fence", 4.5f, 0, sel, "selBtn", 4);
		new GameObject("hen coop (1)", typeof(SpriteRenderer));
		new GameObject("Stable (1)", typeof(SpriteRenderer));
	}

	/// <summary>The main camera, 10 units in front of the scene.</summary>
	public static void Camera()
	{
		GameObject camera = new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 0, -10);
	}

	/// <summary>A tappable button at (x, y) that sends its message, with the parameter, to the target.</summary>
	public static GameObject Button(string name, float x, float y, GameObject target, string message, int parameter = 0)
	{
		GameObject button = new GameObject(name, typeof(BoxCollider), typeof(tk2dButton));
		button.transform.position = new Vector3(x, y, 0);
		tk2dButton tk = button.GetComponent<tk2dButton>();
		tk.targetObject = target;
		tk.messageName = message;
		tk.messageParameter = parameter;
		return button;
	}
}
