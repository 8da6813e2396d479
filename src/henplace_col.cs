/*
 * Handles a drop slot for dragged chickens. When an object tagged "chicken" enters the trigger of
 * this object tagged "pos", it is snapped onto the slot, stripped of dragging and hidden, while
 * the slot shows a hen sprite and feedback plays. A timed chain, forwaiting then afterwait then
 * hendrag, shows a hen again and makes it draggable.
 */
using UnityEngine;
using DG.Tweening;

public class henplace_col : MonoBehaviour
{
    public GameObject hen1;
    public GameObject hen2;
    public GameObject hen3;
    public GameObject hen4;
    GameObject hen;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        
        
        if (other.transform.tag == "chicken" && gameObject.transform.tag == "pos")
        { 
            Destroy(other.gameObject.GetComponent<hen_drag>());
            other.gameObject.transform.position = gameObject.transform.position;
            // Destroying this slot's collider, this script and its rigidbody means the slot reacts
            // to only one chicken.
            Destroy(gameObject.GetComponent<BoxCollider>());
            Destroy(gameObject.GetComponent<henplace_col>());
            Destroy(gameObject.GetComponent<Rigidbody>());

            //to be active egg image
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Chicken/Egg Catching/Hen_" + GameManager.Instance.henName);

            // The int overload of Random.Range excludes its upper bound, so the index stays inside
            // arrayOfCheerUps.
            SoundManager.instance.PlayEffect(SoundManager.instance.arrayOfCheerUps[Random.Range(0, SoundManager.instance.arrayOfCheerUps.Length)]);

            GameObject.Find("task").GetComponent<ParticleSystem>().Play();

            other.gameObject.transform.parent = GameObject.Find("allchicks").transform;
            GameObject.Find("arrow").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            hen_drag.check = false;
            gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
            other.gameObject.transform.GetChild(0).GetComponent<Animator>().enabled = false;
            other.gameObject.transform.DOPause();
            other.gameObject.SetActive(false);
        }
    }

    void forwaiting()
    {
        // afterwait runs one second later and schedules hendrag half a second after that, so the
        // hen is visible before it can be dragged.
        Invoke("afterwait", 1f);
    }

    void afterwait()
    {
        gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

        // Only the height is reset, to -1.1; x is kept and z is set to 0.
        hen.transform.position = new Vector3(hen.transform.position.x, -1.1f, 0);
        hen.SetActive(true);
        hen.transform.DOPlay();
        hen.transform.GetChild(0).GetComponent<Animator>().enabled = true;
        gameObject.GetComponent<BoxCollider>().enabled = true;
        Invoke("hendrag", 0.5f);
    }
    void hendrag()
    {
        hen.GetComponent<BoxCollider>().enabled = true;
        hen.AddComponent<hen_drag>();
    }
    // Update is called once per frame
    void Update()
    {

    }
}
