/*
 * Handles an egg landing. Hitting "surface" breaks it into a fading splash. Hitting "basket" parks
 * it in the basket, plays effects and grows the "bar" sprite. A full bar disables the mover and
 * stops the eggs.
 */
using UnityEngine;
using DG.Tweening;

public class eggBreaks : MonoBehaviour
{
    public GameObject splashPrefab;
    // Start is called before the first frame update
    void Start()
    {
        // Each new egg resets the shared progress value; the bar width itself carries the
        // progress.
        GameManager.Instance.barProg = 0.0f;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.transform.name == "surface" && gameObject.transform.tag == "eggs")
        {
            var slicedSplash = Instantiate(splashPrefab, transform.position, Quaternion.identity);

            // The egg is only destroyed at the end of the frame, so the sound and tween lines
            // below still run.
            Destroy(gameObject);
            GameObject.Find("crack").GetComponent<AudioSource>().Play();

            // Alpha fades to zero over one second, and then the splash object is removed.
            slicedSplash.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 0), 1f).OnComplete(() => Destroy(slicedSplash));
        }

        if(other.transform.name == "basket" && gameObject.transform.tag == "eggs")
        {
            gameObject.transform.parent = GameObject.Find("basket").transform;
            // Removing this script stops later trigger calls. The rest of this call still runs
            // because Destroy is deferred.
            Destroy(gameObject.GetComponent<eggBreaks>());
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            // Frozen and without gravity, the egg keeps a random spot in the basket's local space
            // and moves with the basket.
            gameObject.transform.localPosition = new Vector3(Random.Range(-0.717f, 0.700f), Random.Range(0.120f, 0.240f));

            gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;

            gameObject.GetComponent<CircleCollider2D>().isTrigger = false;

            // The integer Random.Range excludes 5, so one of "hit1" to "hit4" plays.
            GameObject.Find("hit" + Random.Range(1, 5)).GetComponent<ParticleSystem>().Play();

            SoundManager.instance.PlayEffect(SoundManager.instance.arrayRandomSounds[Random.Range(0, SoundManager.instance.arrayRandomSounds.Length)]);

            Vector2 barSize = GameObject.Find("bar").GetComponent<SpriteRenderer>().size;

            // Each egg adds 0.05 while the width is below 3.22. For example, 3.20 becomes 3.25,
            // and the next egg takes the else branch, which sets 3.22 and ends the round.
            if (barSize.x < 3.22f)
            {
                GameManager.Instance.barProg = 0.05f;
                GameObject.Find("bar").GetComponent<SpriteRenderer>().size = new Vector2((GameObject.Find("bar").GetComponent<SpriteRenderer>().size.x) + GameManager.Instance.barProg, 0.25f);
                
            }
            else
            {
                GameObject.Find("bar").GetComponent<SpriteRenderer>().size = new Vector2(3.22f, 0.25f);
                Destroy(GameObject.Find("mover").GetComponent<basketMover>());
                // Destroy acts at the end of the frame: disabled now, the mover cannot pull the
                // parked basket back under a held pointer in this frame. A later egg finds it gone.
                if (GameObject.Find("mover").GetComponent<basketMover>())
                    GameObject.Find("mover").GetComponent<basketMover>().enabled = false;
                Destroy(GameObject.Find("mover").GetComponent<BoxCollider2D>());

                SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

                // The mover is parked at a fixed local position once its script and collider are
                // gone.
                GameObject.Find("mover").transform.localPosition = new Vector3(0, -2.371f);
                GameObject.Find("ChickenEgg").GetComponent<ChickenEgg>().stopEggs();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
