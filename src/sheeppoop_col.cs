/*
 * Picks up a poop-tagged object when the picker touches it. The object loses this script, its
 * Rigidbody and its BoxCollider, so it triggers only once, and then becomes the picker's child.
 */
using UnityEngine;



public class sheeppoop_col : MonoBehaviour
{
    private void Start()
    {
    }

    private void OnTriggerEnter(Collider other)
    {



        Debug.Log("Trigger " + gameObject.name);
        if (other.transform.name == "picker")
        {
            Debug.Log("crack1*******");
            if (transform.gameObject.transform.tag == "poop")
            {
                Debug.Log("crack2*******");
                Destroy(gameObject.GetComponent<sheeppoop_col>());
                Destroy(gameObject.GetComponent<Rigidbody>());
                Destroy(gameObject.GetComponent<BoxCollider>());
                gameObject.transform.parent = other.gameObject.transform;
                // Places the piece at a random local x from -0.45 to -0.21 with y and z at 0, then
                // raises its sorting order to 61.
                gameObject.transform.localPosition = new Vector3(Random.Range(-0.45f, -0.21f), 0);
                gameObject.transform.GetComponent<SpriteRenderer>().sortingOrder = 61;
            }
        }
    }
    private void Update()
    {
    }
}
