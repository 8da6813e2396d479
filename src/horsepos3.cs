/*
 * pos3 hides dot2 and dot3 and toggles dot4, the same steps as pos2 in horsepos2.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class horsepos3 : MonoBehaviour {
    //馬のポジション系
    public GameObject dot1;
    public GameObject dot2;
    public GameObject dot3;
    public GameObject dot4;

    public void pos3 () {
        dot2.SetActive(false);
        dot3.SetActive(false);
        // Two calls in a row leave dot4 as it started.
        if (!dot4.activeSelf)
        {
            dot4.SetActive(true);
        }
        else
        {
            dot4.SetActive(false);
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
