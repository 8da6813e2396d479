using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drags the watering can; touching the plant that is due for water waters it.
/// </summary>
public class cow_drag : Drag
{
    void OnTriggerEnter(Collider other)
    {
        if (other.name == "plant_" + Cow.plantWaterCount)
        {
            GameObject.Find("water").GetComponent<ParticleSystem>().Play();
            GameObject.Find("watersound").GetComponent<AudioSource>().Play();
            transform.DOKill();
            Destroy(this);
            GameObject.Find("Cow").GetComponent<Cow>().showPlant();
        }
    }
}
