using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class milk : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnMouseDown(){
		// Only narrows x to 0.9 and never restores it, so later taps change nothing.
		gameObject.transform.localScale = new Vector3 (0.9f, 1f, 1f);
	}
}
