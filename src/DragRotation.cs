/*
 * Turns the object about its z axis to follow the pointer's angle around the object's screen
 * position, but only in the positive direction. It raises events on press, drag and release, and
 * stops the "WallSound" source on release.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragRotation : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    public float rotationSpeed = 1;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private float baseAngle;
    private int flag1;
    private int flag2;
    private Vector3 vpos;
    private int flagb;
    public Vector3 oldEulerAngles;
    private float previous;
    private Vector3 screenPos;
    private float angleOffset;

    public static int count;

    private void Start()
    {
    }
    void OnMouseDown()
    {
        Vector3 centerPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 desired = Input.mousePosition - centerPos;
        baseAngle = Mathf.Atan2(desired.y, desired.x) * Mathf.Rad2Deg;
        // Subtracting the current facing of transform.right makes the first drag frame start from
        // the present rotation rather than jumping to the pointer angle.
        baseAngle -= Mathf.Atan2(transform.right.y, transform.right.x) * Mathf.Rad2Deg;
        if(ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 centerPos = Camera.main.WorldToScreenPoint(transform.position);
        Vector3 desired = Input.mousePosition - centerPos;
        float angle = Mathf.Atan2(desired.y, desired.x) * Mathf.Rad2Deg - baseAngle;
        // DeltaAngle gives the signed shortest turn from the current z: at 10° with a target of
        // 30° it is +20 and the rotation is applied; a target of -10° gives -20 and is ignored.
        float dAngle = Mathf.DeltaAngle(transform.rotation.eulerAngles.z, angle);

        if(dAngle > 0)
        {
            // The count is static, so it totals accepted drag frames across every instance.
            count++;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
            print(count);
        }

        if(ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    private void OnMouseUp()
    {
        Cursor.visible = true;
        GameObject.Find("WallSound").GetComponent<AudioSource>().Stop();
        if(ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
