using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LoopRotate : MonoBehaviour {
	// Use this for initialization
	void Start () {
		gameObject.transform.Rotate (new Vector3 (0f, 0f, 0f));
		// Three full turns clockwise at 45 degrees per second, about 24 seconds per loop.
		iTween.RotateTo(gameObject, iTween.Hash("z", -1080f, "loopType", iTween.LoopType.loop, "speed", 45f, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
