/*
 * MonoBehaviour with an empty Update, so it adds no per-frame behaviour.
 */
using UnityEngine;

public class HorseFollowing : MonoBehaviour
{
	private void Update()
	{
	}
}
