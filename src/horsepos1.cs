using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class horsepos1 : MonoBehaviour {
    //馬のポジション系
    public GameObject dot1;
    public GameObject dot2;
    public GameObject dot3;
    public GameObject dot4;

    /// <summary>
    /// Only shows dot2 and dot3; nothing here hides them or touches dot1 or dot4, so repeated calls
    /// are idempotent.
    /// </summary>
    public void pos1 () {
        dot2.SetActive(true);
        dot3.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
