/*
 * Same pattern as the click sound: static PlaySound plays this object's clip, which Start must
 * have stored first.
 */
using UnityEngine;

public class DestroyEffectAudioController : MonoBehaviour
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
