using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drags a feed item into the mixing bucket.
/// </summary>
public class horsefeed_drag : Drag
{
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "mixbucket")
        {
            transform.DOKill();
            Destroy(this);
            transform.parent = other.transform;
            GameObject.Find("HorseFeed").GetComponent<HorseFeed>().reGen(gameObject);
        }
    }
}
