/*
 * Holds the game's audio clips and two AudioSources, reached through a static instance set in
 * Awake. One-shot effects go through effectSource and can overlap; a single loop runs on
 * loopSource and is replaced by each PlayLoop call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource effectSource;
    public AudioSource loopSource;

    [Header("Sound Clips")]
    public AudioClip whistle;
    public AudioClip LetsPlay;
    public AudioClip LetsGetCreative;

    [Header("Chear Ups")]
    public AudioClip[] arrayOfCheerUps = new AudioClip[0];

    [Header("Random Sounds")]
    public AudioClip[] arrayRandomSounds = new AudioClip[0];

    [Header("Btn Systems")]
    public AudioClip[] btns = new AudioClip[0];

    void Awake()
    {
        instance = this;
     

    }

    // Play one shot
    public void PlayEffect(AudioClip x)
    {

        effectSource.PlayOneShot(x);

    }

    //Play Loop
    public void PlayLoop(AudioClip x)
    {
        loopSource.clip = x;
        loopSource.Play();

    }

    //stop loop
    public void StopLoop()
    {
        loopSource.Stop();
        // Clearing the clip leaves loopSource empty until the next PlayLoop.
        loopSource.clip = null;
    }
}
