using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuTest
{
	[Fact]
	public void PlayLoadsTheAreaPickerAndEscapeOpensTheExitDialog()
	{
		Stage.Begin();
		Host.AddScene("Main", Scenes.BuildMain);
		SceneManager.LoadScene("Main");
		Host.Step(2);
		Host.PressKey(KeyCode.Escape);
		Host.Run(1);
		Assert.Equal(0, GameObject.Find("ExitDialog").transform.position.x, 2);
		Assert.False(GameObject.Find("Play").GetComponent<tk2dButton>().enabled);
		Host.Tap(GameObject.Find("noBtn"));
		Host.Tap(GameObject.Find("Play"));
		Assert.Equal("Sel", Host.Scene);
	}
}
