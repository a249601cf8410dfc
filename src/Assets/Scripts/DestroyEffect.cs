/*
 * Spawns the explosion prefab at the root's pose and plays the shared destruction sound; attackers
 * call this as they die.
 */
using UnityEngine;

public class DestroyEffect : MonoBehaviour
{
	public GameObject explosionEffect;
	
	public void StartEffect()
	{
		Instantiate(explosionEffect, transform.root.position, transform.root.rotation);
		DestroyEffectAudioController.PlaySound();
	}
}
