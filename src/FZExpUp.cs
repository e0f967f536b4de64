/*
 * Plays a floating experience-gain number at a world position. OnSetExp_UP activates the object
 * and starts the coroutine, which sets the text, rises from the position while fading in for about
 * one second, and shrinks a little each frame. It then fades out for 0.65 seconds and deactivates
 * itself, so the object can be reused by a later call.
 */
using UnityEngine;
using System.Collections;

public class FZExpUp : MonoBehaviour
{
	public UILabel		m_SprEXP;
	public UILabel		m_EXPPont;

	Transform 			m_Transform;

	void Start()
	{
		m_Transform = transform;
	}
	
	public void OnSetExp_UP( int InNum, Vector3 InPos )
	{
		// Start may not have run yet when this is called right after the object is created or
		// activated, so the cached transform is filled here too.
		if( m_Transform == null ) m_Transform = transform;

		m_Transform.gameObject.SetActive( true );
		StartCoroutine( EXP_UP( InNum, InPos ) );
	}

	IEnumerator EXP_UP( int InNum, Vector3 InPos )
	{
		m_Transform.gameObject.SetActive( true );
		m_EXPPont.text = InNum.ToString();
		Color c = m_EXPPont.color;	
		Color cExpText = m_SprEXP.color;
		c.a = 0f;
		cExpText.a = 0f;
		m_EXPPont.color = c;
		m_SprEXP.color = cExpText;

		float fSpeed = 1f;
		// After the subtraction the starting height is between 0.15 and 0.55 and the rise factor
		// between 0.7 and 1.0, so each popup drifts differently.
		float fHieght = Random.Range( 0.25f, 0.65f );
		float fverzone = Random.Range( 0.8f, 1.1f );
		fHieght -= 0.1f;
		fverzone -= 0.1f;

		float fTime = Time.time + 1.0f;

		// The first three frames pop the label at scale 2, 2 and then 1.5 before the timed loop
		// takes over.
		m_Transform.position = InPos + new Vector3( 0, fHieght += 0.9f * Time.deltaTime * fverzone, 0 );
		m_Transform.localScale = new Vector3( 2.0f, 2.0f, 1f );
		yield return new WaitForEndOfFrame();
		
		m_Transform.position = InPos + new Vector3( 0, fHieght += 1.5f * Time.deltaTime * fverzone, 0 );
		m_Transform.localScale = new Vector3( 2.0f, 2.0f, 1f );
		yield return new WaitForEndOfFrame();

		m_Transform.position = InPos + new Vector3( 0, fHieght += 1.2f * Time.deltaTime * fverzone, 0 );
		m_Transform.localScale = new Vector3( 1.5f, 1.5f, 1f );
		yield return new WaitForEndOfFrame();

		while( fTime - Time.time > 0f )
		{
			m_Transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f ) * fSpeed;
			m_Transform.position = InPos + new Vector3( 0, fHieght += 1.1f * Time.deltaTime * fverzone, 0 );
			// The rise factor drops by 0.05 every frame with no floor, so after enough frames it
			// turns negative and the label sinks back down.
			fverzone -= 0.05f;
			fSpeed -= 0.01f;
			if( fSpeed <= 0.01f )
				fSpeed = 0.01f;
			
			c.a += Time.deltaTime;
			cExpText.a += Time.deltaTime ;
			
			m_EXPPont.color = c;
			m_SprEXP.color = cExpText;
			yield return new WaitForEndOfFrame();
		}

		c.a = 1f;
		cExpText.a = 1f;
	    m_EXPPont.color = c;
		m_SprEXP.color = cExpText;

		// Alpha starts this loop at 1 and drops by elapsed time, so it ends near 0.35 when the
		// object is switched off.
		fTime = Time.time + 0.65f;
		while( fTime - Time.time > 0f )
		{
			c.a -= Time.deltaTime;
			cExpText.a -= Time.deltaTime;

			m_EXPPont.color = c;
			m_SprEXP.color = cExpText;

			yield return new WaitForEndOfFrame();
		}
		m_Transform.gameObject.SetActive( false );
		yield return new WaitForEndOfFrame();
	}
}
