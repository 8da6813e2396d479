using UnityEngine;

/// <summary>
/// While the basket is dragged, its x follows the pointer.
/// </summary>
public class basketMover : MonoBehaviour
{
    bool dragged;

    void OnMouseDown()
    {
        dragged = true;
    }

    void OnMouseUp()
    {
        dragged = false;
    }

    void Update()
    {
        if (dragged)
        {
            Vector3 pointer = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector3(pointer.x, transform.position.y, transform.position.z);
        }
    }
}
