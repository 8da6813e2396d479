using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drags a hen; henplace_col places it. A hen let go anywhere else goes back to its walk.
/// </summary>
public class hen_drag : Drag
{
    /// <summary>
    /// True from the press on a hen until henplace_col places it.
    /// </summary>
    public static bool check;

    void Awake()
    {
        ActionDownEvent += delegate
        {
            check = true;
            transform.DOPause();
            // Hens are named Hen1 to Hen4; henplace_col shows the picture Hen_<number>.
            GameManager.Instance.henName = name.Substring(3);
        };
        ActionUpEvent += delegate
        {
            if (check)
            {
                transform.position = new Vector3(transform.position.x, -1.1f, 0);
                transform.DOPlay();
            }
        };
    }
}
