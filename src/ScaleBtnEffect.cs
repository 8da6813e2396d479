/*
 * Pulses the object between its scale and 1.1 forever, with elastic half-second swings.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {

    void Start () {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time",0.5f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}
}
