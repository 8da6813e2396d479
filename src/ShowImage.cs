using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the picture kept in GameManager on the Canvas, or keeps the image hidden when there is none.
/// </summary>
public class ShowImage : MonoBehaviour
{
    public void showimage()
    {
        RawImage image = GetComponent<RawImage>();
        image.texture = GameManager.Instance.texture;
        image.enabled = GameManager.Instance.texture != null;
    }
}
