/*
 * Handles trigger contacts for nails in a hoof-repair task, with the object's tag choosing its
 * role. An old nail touched by the remover's collider attaches to that collider, stops the remover
 * from being dragged, starts the remover's animation, then tells HorseHoofRepair to drop it. A new
 * nail touching a slot tagged pos reveals the slot's second child, hides itself, snaps into the
 * slot and adds one to the shared nailCount.
 */
using DG.Tweening;
using UnityEngine;

public class oldnail_col : MonoBehaviour
{
    public static int nailCount;

    private void Start()
    {
        // Each instance's Start resets the shared count, so the count restarts whenever a nail
        // object starts.
        nailCount = 0;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.transform.name == "removercol" && transform.gameObject.transform.tag == "oldnails")
        {
            Destroy(GameObject.Find("nailremover").GetComponent<horsehoof_drag>());
            // The remover jumps to the world x and y of the nail's first child, used as its local
            // position, with z set to 0.
            GameObject.Find("nailremover").transform.localPosition = new Vector3(transform.gameObject.transform.GetChild(0).transform.position.x, transform.gameObject.transform.GetChild(0).transform.position.y);
            GameObject.Find("nailremover").GetComponent<BoxCollider>().enabled = false;
            Destroy(gameObject.GetComponent<oldnail_col>());
            Destroy(gameObject.GetComponent<Rigidbody>());
            Destroy(gameObject.GetComponent<BoxCollider>());
            other.transform.DOKill();
            gameObject.transform.parent=other.transform;
            gameObject.transform.localPosition = new Vector3(0, 0, 0);
            GameObject.Find("nailremover").GetComponent<Animator>().enabled=true;
            GameObject.Find("nailpick").GetComponent<AudioSource>().Play();
                gameObject.transform.DOKill();


            GameObject.Find("HorseHoofRepair").GetComponent<HorseHoofRepair>().dropOldNail();
        }


        if ((other.transform.tag == "pos") && transform.gameObject.transform.tag == "newnails")
        {
            other.transform.GetChild(1).gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);


            // Removing the drag script, physics and collider stops further dragging and trigger
            // calls, so each nail counts only once.
            Destroy(gameObject.GetComponent<horsehoof_drag>());
            Destroy(gameObject.GetComponent<oldnail_col>());
            Destroy(gameObject.GetComponent<Rigidbody>());
            Destroy(gameObject.GetComponent<BoxCollider>());
            Destroy(other.GetComponent<BoxCollider>());
            GameObject.Find("nailpick").GetComponent<AudioSource>().Play();
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);
            GameObject.Find("task").GetComponent<ParticleSystem>().Play();



            other.transform.DOKill();
            GetComponent<SpriteRenderer>().sortingOrder = 8;
            gameObject.transform.parent = other.transform;
            gameObject.transform.localPosition = new Vector3(0, 0, 0);
            nailCount++;

        }
    }
    private void Update()
    {
    }
}
