// 캐릭터 런타임에 따른 행동 이벤트
using UnityEngine;
using System.Collections;

public class DHFXSprite : MonoBehaviour 
{

	public UISprite				m_sprEquip;
	private float 				fMax = 10.0f;
	private float 				fMin = 1.0f;
	// Use this for initialization
	void Start () 
	{
		
		
	}
	
	void Update()
	{
	
	}
	
	/// <summary>
	/// Shows the named sprite from the given atlas at ten times its size, then starts OnFXWorking
	/// to shrink it.
	/// </summary>
	public void OnFXStart(string InEquipName , UIAtlas uiatlas )
	{
		this.gameObject.transform.localScale = new Vector3(fMax, fMax, 1.0f);
		m_sprEquip.atlas 						= uiatlas;
		m_sprEquip.spriteName 					= InEquipName;
		StartCoroutine("OnFXWorking");
	}
	
	private IEnumerator OnFXWorking()
	{
		yield return new WaitForEndOfFrame();
		float fTime 				= Time.time + 1.0f ; 
		float t						= 0.0f;
		while(fTime - Time.time > 0)
		{

			// t gains the frame time, so the scale falls from 10 toward 1 over about one second,
			// 5.5 at half a second, while the object turns 5 degrees per frame about z.
			float fScale = Mathf.Lerp(fMax , fMin, t+=Time.deltaTime);
			this.gameObject.transform.localScale = new 	Vector3(fScale, fScale, 1.0f);		
			this.gameObject.transform.Rotate(0,0,5.0f);
			yield return new WaitForEndOfFrame();
		}
		this.gameObject.SetActive(false);
	}
}
