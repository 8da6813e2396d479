/*
 * Reacts when the plough's collider enters a hole: the hole sprite fades to opaque white over one
 * second, the hole's own particles and the shared task particles play, and a random cheer-up clip
 * sounds. No components are removed, so every new entry repeats the effect.
 */
using DG.Tweening;
using UnityEngine;

public class plough_col : MonoBehaviour
{
    private void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("Trigger " + transform.gameObject.tag);
        Debug.Log("Trigger " + other.gameObject.name);
        if (transform.gameObject.transform.tag == "holes")
        {
            if (other.transform.name == "ploughCol")
            {

                gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1f, 1f, 1f, 1f), 1).SetEase(Ease.Linear);
                transform.gameObject.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
                GameObject.Find("task").GetComponent<ParticleSystem>().Play();
                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);


            }
        }

    }
    private void Update()
    {
    }
}
