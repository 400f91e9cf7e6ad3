/*
 * On each collision, plays a randomly chosen clip and spawns a particle effect; the AudioSource is
 * cached in Start only when clips exist.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class ShellDrop : MonoBehaviour
{
	AudioSource audiosource;
	public GameObject ParticleHit;
	public AudioClip[] Sounds;

	void Start()
	{
        if (GetComponent(typeof(AudioSource)) != null && Sounds != null && Sounds.Length > 0)
		{
            audiosource = (AudioSource)GetComponent(typeof(AudioSource));
		}
	}

	void Update()
	{
		if (audiosource != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource.pitch = Time.timeScale;
			// The 0.5 floor keeps slow motion audible: a 0.2 time scale still plays at pitch 0.5.
			if (audiosource.pitch < 0.5f)
			{
				audiosource.pitch = 0.5f;
			}
		}
	}

	void OnCollisionEnter(Collision collision)
	{
		if (audiosource != null && Sounds != null && Sounds.Length > 0)
		{
			audiosource.PlayOneShot(Sounds[UnityEngine.Random.Range(0, Sounds.Length)]);
		}

        if (ParticleHit)
        {
            GameObject particle = (GameObject)Instantiate(ParticleHit, transform.position, transform.rotation);
            // Each spawned effect is removed after three seconds.
            Destroy(particle, 3.0f);
        }
	}
}
