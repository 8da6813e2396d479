// Stand-in for the SelrinoMasking sprite-masking component (MadeBySelrinoGalvazoSynero): only the call
// the game makes, which makes its object's whole image transparent.
using UnityEngine;

namespace MadeBySelrinoGalvazoSynero
{
	public class SelrinoMasking : MonoBehaviour
	{
		public void WholeImageAlphaZero()
		{
			SpriteRenderer image = GetComponent<SpriteRenderer>();
			Color color = image.color;
			image.color = new Color(color.r, color.g, color.b, 0);
		}
	}
}
