/*
 * Plays "ShielFront" at 0.65 speed and, every frame, fades the shield, trail and light materials
 * as timeGoes counts down from 1 at speed units per second.
 */
using UnityEngine;

public class DHShieldGoto : MonoBehaviour
{
	Transform m_Transform;
	float timeGoes = 1.0f;
	float speed = 1.0f;
	public GameObject m_Light;
	public GameObject m_Trail;
	// Use this for initialization
	void Start ()
	{
		
		animation["ShielFront"].speed = 0.65f;
		animation.Play("ShielFront");
	}

	
	// Update is called once per frame
	void Update ()
	{
		timeGoes -= Time.deltaTime * speed;
		
		// Above 0.4 the shield power gets a 0.5 boost, so it jumps from about 0.9 down to 0.4 at
		// the crossover; timeGoes keeps falling below zero with no clamp.
		if (timeGoes >  0.4) {
			renderer.material.SetFloat("_AllPower", timeGoes + 0.5f);
		} else {
			renderer.material.SetFloat("_AllPower", timeGoes);
		}
		m_Trail.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, timeGoes));
		m_Light.renderer.material.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, timeGoes));
		
	}
}
