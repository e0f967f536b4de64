/*
 * Stops a particle system from emitting new particles after delay seconds by setting its emission
 * rate to zero.
 */
using UnityEngine;

public class DHEmissionRate : MonoBehaviour
{
	public float delay		= 0.5f;
	
	void Start ()
	{
		Invoke( "OnEmittionRatezero", delay );
	}
	
	void Update ()
	{
	
	}
	
	void OnEmittionRatezero()
	{
		gameObject.GetComponent<ParticleSystem>().emissionRate = 0.0f;
	}
}
