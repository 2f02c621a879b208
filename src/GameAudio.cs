/*
 * Holds five sound clips and plays each one through the object's AudioSource with PlayOneShot, so
 * overlapping sounds do not cut each other off. The source is fetched in Start, so a play call
 * made before Start has no source to use.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class GameAudio : MonoBehaviour
{
    public AudioClip place;
    public AudioClip flip;
    public AudioClip hit;
    public AudioClip mana;
    public AudioClip alert;

    AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void playPlace()
    {
        audioSource.PlayOneShot(place);
    }

    public void playFlip()
    {
        audioSource.PlayOneShot(flip);
    }

    public void playHit()
    {
        audioSource.PlayOneShot(hit);
    }

    public void playMana()
    {
        audioSource.PlayOneShot(mana);
    }

    public void playAlert()
    {
        audioSource.PlayOneShot(alert);
    }


}
