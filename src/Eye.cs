using UnityEngine;

public class Eye : MonoBehaviour
{
    public Vector3 lensOriginalPlace;
    // Start is called before the first frame update
    void Start()
    {
        lensOriginalPlace = gameObject.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        // Offset from the rest place toward the pointer, capped at 0.1 units so the lens stays
        // inside the eye.
        Vector3 newPos = (mousePos - lensOriginalPlace) * 1.0f;
        newPos = Vector3.ClampMagnitude(newPos, 0.10f);

        // Built from the stored rest position rather than the current one, so the offset never
        // accumulates.
        gameObject.transform.localPosition = lensOriginalPlace + newPos;
    }
}
