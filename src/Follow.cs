/*
 * Keeps this object at its target's position plus offset, even in the editor.
 */
using UnityEngine;
using UnityChan;


[ExecuteInEditMode]
public class Follow : MonoBehaviour
{
	public Transform target;
	public Vector3 offset;

	void LateUpdate()
	{
		if(target)
		{
			transform.position = target.position + offset;
		}
	}

}
