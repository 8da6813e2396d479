/*
 * When the picker touches an object tagged poop, this script, the Rigidbody and the BoxCollider
 * are removed so the pickup happens only once. The object then becomes a child of the picker.
 */
using UnityEngine;



public class poop_col : MonoBehaviour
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
                Destroy(gameObject.GetComponent<poop_col>());
                Destroy(gameObject.GetComponent<Rigidbody>());
                Destroy(gameObject.GetComponent<BoxCollider>());
                gameObject.transform.parent = other.gameObject.transform;
                // A random local x between -0.45 and -0.21 spreads pieces along the picker, with y
                // and z at 0.
                gameObject.transform.localPosition = new Vector3(Random.Range(-0.45f, -0.21f), 0);
                gameObject.transform.GetComponent<SpriteRenderer>().sortingOrder = 61;
            }
        }
    }
    private void Update()
    {
    }
}
