using System;
using UnityEngine;

[Serializable]
public class ParticleAttractor_Script : MonoBehaviour
{
	public GameObject target;

	public Vector3 targetpos;

	public float power;
	
	public ParticleAttractor_Script()
	{
		power = (float)5;
	}
	
	public virtual void LateUpdate()
	{
		if ((bool)target)
		{
			Particle[] particles = particleEmitter.particles;
			int num = particles.Length;
			for (int i = 0; i < num; i++)
			{
				Vector3 vector = targetpos - particles[i].position;
				if (!(vector.magnitude >= 0.5f))
				{
					particles[i].energy = (float)0;
				}
				else
				{
					particles[i].velocity = vector * power;
				}
			}
			particleEmitter.particles = particles;
		}
	}
	
	public virtual void DieParticlesDie()
	{
		Particle[] particles = particleEmitter.particles;
		int num = particles.Length;
		for (int i = 0; i < num; i++)
		{
			particles[i].energy = 0.2f;
		}
		particleEmitter.particles = particles;
	}
	
	public virtual void Main()
	{
	}
}
