using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drags the waste into the basket, the brush onto the dirt and the dirt brush over the three dirt
/// spots; the shovel only moves, poop_col does the picking.
/// </summary>
public class chickenarea_drag : Drag
{
    void OnTriggerEnter(Collider other)
    {
        ChickenArea area = GameObject.Find("ChickenArea").GetComponent<ChickenArea>();
        if (name == "Brush")
        {
            if (other.name == "dirt")
            {
                transform.DOKill();
                Destroy(this);
                area.brushOut(gameObject);
            }
        }
        else if (name == "DirtBrush")
        {
            if (other.name == "dirt1" || other.name == "dirt2" || other.name == "dirt3")
            {
                GameObject.Find("rub").GetComponent<AudioSource>().Play();
                other.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 0), 0.5f);
                other.transform.parent = GameObject.Find("alldirt").transform;
            }
        }
        else if (name != "Shovel" && other.name == "basket")
        {
            transform.DOKill();
            Destroy(this);
            transform.parent = other.transform;
            area.dropWaste(gameObject);
        }
    }
}
