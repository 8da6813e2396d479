using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class nuteffect : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Loops -1 repeats forever; with default Restart it shrinks to 0.85 over 0.7 seconds, then
		// snaps back.
		gameObject.transform.DOScale (new Vector3(0.85f, 0.85f, 1f), 0.7f).SetLoops (-1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
