/*
 * Hides dot2 and dot3, then toggles dot4 on each pos2 call.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class horsepos2 : MonoBehaviour {
    //馬のポジション系
    public GameObject dot1;
    public GameObject dot2;
    public GameObject dot3;
    public GameObject dot4;

    public void pos2 () {
        dot2.SetActive(false);
        dot3.SetActive(false);
        // activeSelf reads dot4's own flag regardless of its parents, so repeated calls alternate
        // it between shown and hidden.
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
