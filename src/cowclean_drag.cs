using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drags the waste into the basket, and the brush and the water pipe onto the cow's dirt.
/// </summary>
public class cowclean_drag : Drag
{
    void OnTriggerEnter(Collider other)
    {
        CowCleaning cleaning = GameObject.Find("CowCleaning").GetComponent<CowCleaning>();
        if (name == "Brush" || name == "waterpipe")
        {
            if (other.name == "dirt")
            {
                transform.DOKill();
                Destroy(this);
                if (name == "Brush")
                    cleaning.brushOut(gameObject);
                else
                    cleaning.pipehOut(gameObject);
            }
        }
        else if (other.name == "basket")
        {
            transform.DOKill();
            Destroy(this);
            transform.parent = other.transform;
            cleaning.dropWaste(gameObject);
        }
    }
}
