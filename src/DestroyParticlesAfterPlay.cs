/*
 * Removes its own GameObject once the attached particle system has run its main duration; without
 * a particle system nothing is removed.
 */
using UnityEngine;

public class DestroyParticlesAfterPlay : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		var particles = this.GetComponent<ParticleSystem>();
		if (particles)
		{
			Destroy(this.gameObject, particles.main.duration);
		}
	}
}
