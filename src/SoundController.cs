/*
 * Plays or stops the AudioSource on a scene object found by name, through a lazily created shared
 * instance. Play only starts a source that is idle, and stop only acts on one that is playing, so
 * repeated calls neither restart nor re-stop a sound.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
    static SoundController inst;

    private SoundController() { }

    public static SoundController Inst
    {
        get
        {
            if ((object)inst == null)
            {
                inst = new SoundController();
            }

            return inst;
        }
    }



    public void SoundPlaying(string SName)
    {

        if (!GameObject.Find(SName).GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find(SName).GetComponent<AudioSource>().Play();
        }
    }


    public void SoundStop(string SName)
    {
        if (GameObject.Find(SName).GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find(SName).GetComponent<AudioSource>().Stop();
        }
    }

}
