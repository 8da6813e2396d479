using UnityEngine;
using DG.Tweening;

/// <summary>
/// The trimmer shears while it is over the wool, filling the bar; the bandage covers the cuts.
/// </summary>
public class trimmer_drag : Drag
{
    bool trimmed;

    void OnTriggerStay(Collider other)
    {
        if (name == "trimmer" && other.name == "MaskingObject")
        {
            GameObject.Find("blade").transform.GetChild(0).GetComponent<ParticleSystem>().Play();
            SpriteRenderer bar = GameObject.Find("bar").GetComponent<SpriteRenderer>();
            // The bar fills by 1 unit a second of shearing, up to its full 3.22.
            if (bar.size.x < 3.22f)
            {
                bar.size = new Vector2(Mathf.Min(bar.size.x + 1 * Time.deltaTime, 3.22f), bar.size.y);
            }
            else if (!trimmed)
            {
                trimmed = true;
                GameObject.Find("SheepHairTrim").GetComponent<SheepHairTrim>().showNextItemButton();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (name == "bandage" && other.name.StartsWith("cut"))
        {
            other.transform.DOKill();
            other.transform.parent = GameObject.Find("allbandage").transform;
        }
    }
}
