// Stand-in for the 2D Toolkit's button (tk2dButton): tapped while enabled, it sends its message, with
// messageParameter as the argument, to its target object. It is hit through its object's collider.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName = "";
	public int messageParameter;

	void OnMouseUpAsButton()
	{
		if (enabled && targetObject)
			targetObject.SendMessage(messageName, messageParameter);
	}
}
