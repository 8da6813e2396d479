using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drags the ploughing cow along its row, and the seed bag and the watering can onto the field.
/// </summary>
public class cowMover : Drag
{
    void Awake()
    {
        if (name != "CowMoves")
            return;
        // The cow keeps the height of the row it stands on when this drag is added.
        float row = transform.position.y;
        ActionMoveEvent += delegate
        {
            transform.position = new Vector3(transform.position.x, row, transform.position.z);
        };
        // Letting go of the cow ends its row.
        ActionUpEvent += delegate
        {
            Destroy(this);
            GameObject.Find("CowPlough").GetComponent<CowPlough>().cowOut();
        };
    }

    void OnTriggerEnter(Collider other)
    {
        if (name != "CowMoves" && other.name == "field1")
        {
            transform.DOKill();
            Destroy(this);
            if (name == "bag")
                GameObject.Find("CowPlough").GetComponent<CowPlough>().bagRotate(gameObject);
            else
                GameObject.Find("CowPlough").GetComponent<CowPlough>().canRotate(gameObject);
        }
    }
}
