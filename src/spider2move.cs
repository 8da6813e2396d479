/*
 * Shuttles the object horizontally between x 0.78 and x -0.66 at y 1.52. Each four-second linear
 * tween starts the next one from its OnComplete callback.
 */
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;


public class spider2move : MonoBehaviour
{
    void Start()
    {
        beesFlying();
    }
    void beesFlying()
    {
        this.gameObject.transform.DOMove(new Vector3(0.78f, 1.52f, 0), 4f, false).SetEase(Ease.Linear)
        .OnComplete(() =>
           {
               beePos();
           });

    }

    void beePos()
    {
        this.gameObject.transform.DOMove(new Vector3(-0.66f, 1.52f, 0), 4f, false).SetEase(Ease.Linear)
        .OnComplete(() =>
           {
               beesFlying();
           });
    }

}
