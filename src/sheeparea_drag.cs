using UnityEngine;
using DG.Tweening;

/// <summary>
/// Sheep pen tools: the waste goes into the basket, the brush onto the dirt and the hammer onto the
/// fence whose turn it is; the shovel only moves, sheeppoop_col does the picking.
/// </summary>
public class sheeparea_drag : Drag
{
    void OnTriggerEnter(Collider other)
    {
        SheepAreaClean pen = GameObject.Find("SheepAreaClean").GetComponent<SheepAreaClean>();
        if (name == "Brush")
        {
            if (other.name == "dirt")
            {
                transform.DOKill();
                Destroy(this);
                pen.brushOut(gameObject);
            }
        }
        else if (name == "hammer")
        {
            if (other.name == "fence" + SheepAreaClean.hammerCount)
            {
                transform.DOKill();
                Destroy(this);
                GameObject.Find("hammersound").GetComponent<AudioSource>().Play();
                pen.hammerRepos(gameObject);
            }
        }
        else if (name != "Shovel" && other.name == "basket")
        {
            transform.DOKill();
            Destroy(this);
            transform.parent = other.transform;
            pen.dropWaste(gameObject);
        }
    }
}
