/*
 * Destroys its own object three seconds after creation, clearing spawned explosion effects.
 */
using UnityEngine;
public class DestroyEffectParticlesRemovalScript : MonoBehaviour
{
	void Awake()
	{
		Destroy(gameObject, 3.0F);
	}
}
