/*
 * Scrolls the sibling SpriteCycle by the target's x times factor.x and sets this object's y to the
 * target's y times factor.y. With no target set, it uses the main camera.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(SpriteCycle))]
public class SpriteCycleParallax : MonoBehaviour
{
	public Transform target;
	public Vector2 factor;

	private SpriteCycle spriteCicle;

	void Awake()
	{
		spriteCicle = GetComponent<SpriteCycle>();	
	}

	// Use this for initialization
	void Start ()
	{
		if(!target && Camera.main)
		{
			target = Camera.main.transform;
		}
	}
	
	void Update()
	{
		if(target && spriteCicle)
		{
			spriteCicle.position = target.position.x * factor.x;

			Vector3 origin = transform.localPosition;
			origin.y = target.position.y * factor.y;
			transform.localPosition = origin;
		}
	}

}
