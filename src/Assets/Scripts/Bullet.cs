/*
 * Carries the firing turret's strength for the attacker to read, and removes itself on touching an
 * attacker.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	 public float thisTurretSTR;	
	
	void OnTriggerEnter (Collider other)
	{
			if(other.tag == "Attacker")
			{
				Destroy(gameObject);
			}
	}
}
