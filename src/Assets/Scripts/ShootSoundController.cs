/*
 * Stores the AudioSources of two assigned objects in statics, so TurretAI can play the SAM or
 * auto-gun shot without a reference. Start must run before any turret fires.
 */
using UnityEngine;

public class ShootSoundController : MonoBehaviour {
	
	public GameObject ShootSoundSam;
	public GameObject ShotSoundAuto;
	
	static AudioClip Sound_Sam;
	static AudioSource Source_Sam;
	
	static AudioClip Sound_Auto;
	static AudioSource Source_Auto;
	
	private void Start()
	{
		Sound_Sam = ShootSoundSam.audio.clip;
		Source_Sam = ShootSoundSam.audio;
		
		Sound_Auto = ShotSoundAuto.audio.clip;
		Source_Auto = ShotSoundAuto.audio;
	}
	public static void PlaySamSound()
	{
		Source_Sam.PlayOneShot(Sound_Sam);
	}
	public static void PlayAutoSound()
	{
		Source_Auto.PlayOneShot(Sound_Auto);
	}
}
