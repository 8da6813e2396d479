/*
 * When a "bees"-tagged object enters the 3D trigger of "catcher", it is stopped and stuck to the
 * catcher as a trophy, with a sound and particles.
 */
using DG.Tweening;
using UnityEngine;

public class flycatch_col : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Trigger " + gameObject.name);
        if (other.transform.name == "catcher")
        {
            Debug.Log("crack1*******");

            if(gameObject.transform.tag == "bees")
            {
                Debug.Log("crack2*******");
                // Removing this script, the body and the collider means the bee never triggers
                // again and physics no longer moves it.
                Destroy(gameObject.GetComponent<flycatch_col>());
                Destroy(gameObject.GetComponent<Rigidbody>());
                Destroy(gameObject.GetComponent<BoxCollider>());
                // DOKill stops any DOTween motion on the transform, so a running tween cannot pull
                // the bee away from the catcher.
                gameObject.transform.DOKill();

                gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = false;
                GameObject.Find("kill").GetComponent<AudioSource>().Play();

                // The integer range excludes 4, so "hit2" or "hit3" plays.
                GameObject.Find("hit" + Random.Range(2, 4)).GetComponent<ParticleSystem>().Play();

                gameObject.transform.parent = other.transform;
                // After reparenting, a random local offset scatters caught bees across the
                // catcher.
                gameObject.transform.localPosition = new Vector3(Random.Range(-.640f, .0f), Random.Range(.280f, -.360f));
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
