/*
 * Starts an endless iTween ping-pong that slides the object 0.2 units down and back over 0.5
 * seconds per leg, pinning z to 0.
 */
using UnityEngine;
using DG.Tweening;

public class DownArrowEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.2f, 0),
            "easeType", iTween.EaseType.easeOutSine,
            "time", 0.5f,
            "loopType", iTween.LoopType.pingPong)
        );
    }
}
