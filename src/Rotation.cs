/*
 * Tilts the object 5 degrees on z, then spins it steadily toward z -15000.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {
	void Start () {
		transform.Rotate( new Vector3( 0, 0, 5 ) );
		iTween.RotateTo( gameObject, iTween.Hash( "z", -15000f, "speed", 20f, "easeType", iTween.EaseType.linear ) );
	}

	void Update () {
	}
}
