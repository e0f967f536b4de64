/*
 * Shows a level-up banner with glow and light effects. Initialze hides every part at Start.
 * OnSetNumEffectByType then starts the coroutine, which shows the parts, fades the banner in,
 * holds it, and fades it out before hiding it again.
 */
using UnityEngine;
using System.Collections;

public class PNGNumEffect : MonoBehaviour
{
	public enum NumType
	{
		EXP_UP      = 0,
		LELVEL_UP     ,
		
		MAX
	}
	
	public UISprite 		m_LevelUp;
	public GameObject 		m_EffectLevelup;
	public GameObject 		m_Glow;
	public GameObject 		m_horLight;
	
	void Start()
	{
		Initialze();
	}
	
	void Initialze()
	{
		m_Glow.SetActive(false);
		m_horLight.SetActive(false);
		m_LevelUp.gameObject.SetActive( false );
		m_EffectLevelup.SetActive( false );
	}
	
	void Update ()
	{

	}

	/// <summary>
	/// Only LELVEL_UP starts anything. EXP_UP and MAX fall through the switch and do nothing, and
	/// InNum and InPos are passed on but never used.
	/// </summary>
	public void OnSetNumEffectByType( int InNum, NumType InType, Vector3 InPos)
	{
		switch( InType )
		{
			case NumType.LELVEL_UP :
				StartCoroutine( LELVEL_UP(InNum, InPos));
				break;
		}
	}
	
	IEnumerator LELVEL_UP( int InNum, Vector3 InPos )
	{
		m_LevelUp.gameObject.SetActive( true );
		m_LevelUp.transform.localPosition = new Vector3( 0f, 145, 0f );
	    Color c = m_LevelUp.color;
	    c.a = 0f;
	    m_LevelUp.color = c;
		
		float fTime = Time.time + 1.0f;
		m_Glow.SetActive(true);
		m_horLight.SetActive(true);
		m_EffectLevelup.SetActive( true );
		
		// Alpha rises for one second but is capped at 0.65, which it reaches after about 0.65
		// seconds.
		while( fTime - Time.time > 0f )
		{
			c.a +=Time.deltaTime;
			if( c.a >= 0.65f ) c.a = 0.65f;
			m_LevelUp.color = c;
 
			yield return new WaitForEndOfFrame();    
		}
		
		// The banner holds for one more second before the glow, light and effect objects are
		// switched off.
		yield return new WaitForSeconds(1.0f);
		
		m_Glow.SetActive(false);
		m_horLight.SetActive(false);
		m_EffectLevelup.SetActive(false);
		fTime = Time.time + 1.0f;
		while( fTime - Time.time > 0f )
		{
			c.a -=Time.deltaTime;
			
			if( c.a <= 0f ) c.a = 0f;
			m_LevelUp.color = c;
			
			
			yield return new WaitForEndOfFrame();    
		}

		m_LevelUp.gameObject.SetActive(false);
		// After hiding, the banner is parked at y 900 until the next call moves it back to y 145.
		m_LevelUp.transform.localPosition = new Vector3( 0f, 900f, 0f );
	}
}
