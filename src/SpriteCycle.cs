/*
 * Lays the listed sprites end to end along local x and scrolls them as a repeating strip. Setting
 * position shifts each sprite by that amount modulo the strip width and wraps sprites that fall
 * off one end.
 */
using System.Collections.Generic;

using UnityEngine;

[ExecuteInEditMode]
public class SpriteCycle : MonoBehaviour
{
	public List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();
	[Range(0f, 1f)]
	public float offset;

	private float totalWidth = 1f;
	private float mPosition;
	
	public float position
	{
		get
		{
			return mPosition;
		}
		set
		{
			float scale = transform.localScale.x;
			mPosition = value;
			// Dividing by a positive x scale makes the scroll amount match world units.
			mPosition = (scale <= 0) ? mPosition : mPosition / scale;

			Vector3 children = Vector3.zero;
			totalWidth = 0f;
			for(int i = 0; i < spriteRenderers.Count; i++)
			{
				SpriteRenderer spriteRenderer = spriteRenderers[i];
				if(spriteRenderer && spriteRenderer.sprite)
				{
					spriteRenderer.transform.localPosition = children;
					children.x += spriteRenderer.sprite.bounds.size.x;
					totalWidth += spriteRenderer.sprite.bounds.size.x;
				}
			}

			// Example: sprites of widths 2 and 3 lay out at 0 and 2, for a total of 5. A position
			// of 6 becomes 1 and puts them at 1 and 3.
			float position = mPosition % totalWidth;
			for(int i = 0; i < spriteRenderers.Count; i++)
			{
				SpriteRenderer spriteRenderer = spriteRenderers[i];
				if(spriteRenderer && spriteRenderer.sprite)
				{
					Vector3 localPosition = spriteRenderer.transform.localPosition + Vector3.right * position;
					
					// A sprite wholly left of zero moves to the right end, and one past the total
					// width moves back by that width.
					if(localPosition.x <= -spriteRenderer.sprite.bounds.size.x)
					{
						localPosition.x += totalWidth;
					}
					else if(localPosition.x > totalWidth)
					{
						localPosition.x -= totalWidth;
					}

					localPosition.x -= offset * totalWidth;
					spriteRenderer.transform.localPosition = localPosition;
				}
			}
		}
	}
	
	void Awake()
	{
		position = 0;
	}	
	
	/// <summary>
	/// Re-lays the strip whenever inspector values change.
	/// </summary>
	void OnValidate()
	{
		position = 0;		
	}

}
