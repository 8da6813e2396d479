using UnityEngine;
using DG.Tweening;

/// <summary>
/// Stable cleaning tools: the waste goes into the basket, the brush wipes the nets, the dirt brush
/// scrubs the two containers; the pole and the shovel only move, flycatch_col and poop_col collect.
/// </summary>
public class flycatcher_drag : Drag
{
    void OnTriggerEnter(Collider other)
    {
        if (name == "Brush")
        {
            if (other.name.StartsWith("net"))
            {
                other.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
                other.transform.parent = GameObject.Find("alldirt").transform;
            }
        }
        else if (name == "DirtBrush")
        {
            if (other.name == "rect1" && GameManager.Instance.rect1)
            {
                GameManager.Instance.rect1 = false;
                HorseAreaCleaning.rectCount++;
            }
            if (other.name == "rect2" && GameManager.Instance.rect2)
            {
                GameManager.Instance.rect2 = false;
                HorseAreaCleaning.rectCount++;
            }
        }
        else if (name != "Pole" && name != "Shovel" && other.name == "basket")
        {
            transform.DOKill();
            Destroy(this);
            transform.parent = other.transform;
            GameObject.Find("HorseAreaCleaning").GetComponent<HorseAreaCleaning>().dropWaste(gameObject);
        }
    }
}
