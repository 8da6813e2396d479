/*
 * Rotates the object on a named axis after a half-second delay and uses a static flag to report
 * whether a slide is running. The coroutine clears the flag and starts an iTween rotation that
 * names rotateDone as its completion callback, which sets the flag again. After the given time, it
 * removes this component.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour {
	public static bool isSlideEffectDone = true;
	float angle;
	float time;
	float speed;
	string axis ;
	public SlideEffect(float angle, float time, float speed, string axis){
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}

	// Use this for initialization
	void Start () {
		
	}

	IEnumerator slideEffect(float angle, float time, float speed, string axis) {
		isSlideEffectDone =false;
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo (gameObject, iTween.Hash (axis, angle, "time", time,"speed", speed, "onComplete", "rotateDone", "onCompleteTarget", gameObject ));
		yield return new WaitForSeconds(time);
		Destroy (gameObject.GetComponent<SlideEffect>());
	}

	public static void rotateDone(){
		isSlideEffectDone = true;
	}
	~SlideEffect(){
		angle = 0;
		speed = 0;
		time = 0;
		axis = null;
	}
	// Update is called once per frame
	void Update () {
		
	}
}
