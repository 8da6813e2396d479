using UnityEngine;

public class CharacterMotion : MonoBehaviour
{

	private Animator animator;

	// Use this for initialization
	void Start()
	{
		animator = GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update()
	{
		float xAxis = Input.GetAxis("Horizontal");
		Vector3 target = transform.localEulerAngles;
		// Zero input keeps the current facing; only the sign of the axis flips it.
		if (xAxis < 0)
		{
			target.y = 180.0f;
		}
		else if (xAxis > 0)
		{
			target.y = 0.0f;
		}
		transform.localRotation = Quaternion.Euler(target);
		// Speed only, so moving left and right animate the same.
		animator.SetFloat("Forward", Mathf.Abs(xAxis));
	}

}
