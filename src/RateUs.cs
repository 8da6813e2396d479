using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class RateUs : MonoBehaviour
{
	public GameObject rateUsBox;
	public GameObject nextBtn;

	// Start is called before the first frame update
	void Start()
	{

	}
	public void BtnYes()
	{
		// Records that the player chose to rate, and shows and re-enables the Next button.
		PlayerPrefs.SetInt("rated", 1);
		TsAdsManager.RateUs();
		nextBtn.SetActive(true);
		nextBtn.GetComponent<tk2dButton>().enabled = true;
		rateUsBox.SetActive(false);
	}
	public void BtnNo()
	{
		// Declining only hides the box, and the Next button is shown and re-enabled so the scene
		// can move on.
		rateUsBox.SetActive(false);
		nextBtn.SetActive(true);
		nextBtn.GetComponent<tk2dButton>().enabled = true;
	}

	// Update is called once per frame
	void Update()
	{

	}
}
