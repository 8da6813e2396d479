using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drags the hay onto the blade to cut it.
/// </summary>
public class hay_drag : Drag
{
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Blade")
        {
            transform.DOKill();
            Destroy(this);
            GameObject.Find("SheepHayCutting").GetComponent<SheepHayCutting>().cuttingHay(gameObject);
        }
    }
}
