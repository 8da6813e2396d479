/*
 * Moves the object repeatedly between (3.86, 0.93) and (3.86, 1.33) in world space. Each leg is a
 * four-second linear DOTween move whose completion starts the other.
 */
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;

public class spider1move : MonoBehaviour
{
    void Start()
    {
        beesFlying();
    }
    void beesFlying()
    {
        this.gameObject.transform.DOMove(new Vector3(3.86f, 0.93f, 0), 4f, false).SetEase(Ease.Linear)
        .OnComplete(() =>
           {
               beePos();
           });

    }

    void beePos()
    {
        this.gameObject.transform.DOMove(new Vector3(3.86f, 1.33f, 0), 4f, false).SetEase(Ease.Linear)
        .OnComplete(() =>
           {
               beesFlying();
           });
    }

}
