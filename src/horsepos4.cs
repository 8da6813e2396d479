/*
 * pos4 hides dot4 when it is shown and changes nothing else, so calling it while dot4 is hidden
 * has no effect.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class horsepos4 : MonoBehaviour {
    //馬のポジション系
    public GameObject dot1;
    public GameObject dot2;
    public GameObject dot3;
    public GameObject dot4;

    public void pos4 () {
        if (dot4.activeSelf)
        {
            dot4.SetActive(false);
        }

    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
