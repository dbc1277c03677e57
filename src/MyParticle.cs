using UnityEngine;

public class MyParticle : MonoBehaviour 
{
	private ParticleSystem particle;

	// Use this for initialization
	void Start () 
	{
		// Play does nothing until Start has looked up the ParticleSystem, or when none is
		// attached.
		particle = GetComponent<ParticleSystem> ();
	}

	public void Play()
	{
		if (particle != null) 
		{
			particle.Play ();
		}
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
