/*
 * Lets any script play this object's audio clip through static PlaySound, once Start has stored
 * the source.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    static AudioClip Sound;
    static AudioSource GameSoundSource;
    void Start ()
    {
        Sound = audio.clip;
        GameSoundSource = audio;
    }

    public static void PlaySound () {
        GameSoundSource.PlayOneShot(Sound);
    }
}
