using UnityEngine;
using DG.Tweening;

/// <summary>
/// Hoof repair tools: the brush and the hoof pick work on the hoof, the new hoof goes onto the leg and
/// the hammer strikes the nail fitted in the slot whose turn it is (the slot's child 1); the nail
/// remover and the nails only move, oldnail_col fits them.
/// </summary>
public class horsehoof_drag : Drag
{
    void OnTriggerEnter(Collider other)
    {
        HorseHoofRepair repair = GameObject.Find("HorseHoofRepair").GetComponent<HorseHoofRepair>();
        if (name == "brush" && other.name == "horsehoof")
        {
            transform.DOKill();
            Destroy(this);
            repair.showNextTool(gameObject);
        }
        else if (name == "hoofpick" && other.name == "horsehoof")
        {
            transform.DOKill();
            Destroy(this);
            repair.nextTool(gameObject);
        }
        else if (name == "newhoof" && other.name == "leg")
        {
            transform.DOKill();
            Destroy(this);
            // As a tween, the snap lands after this frame's last drag move, which would undo it.
            transform.DOMove(other.transform.position, 0f);
            repair.showTrayAgain();
        }
        else if (name == "hammer" && other.transform == GameObject.Find("pos" + HorseHoofRepair.hammerCount).transform.GetChild(1))
        {
            transform.DOKill();
            Destroy(this);
            GameObject.Find("hammersound").GetComponent<AudioSource>().Play();
            repair.hammerRePos(gameObject);
        }
    }
}
