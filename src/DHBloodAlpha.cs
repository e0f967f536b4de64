// 캐릭터 런타임에 따른 행동 이벤트
using UnityEngine;
using System.Collections;

public class DHBloodAlpha : MonoBehaviour 
{
	public Material		m_material;
	Transform m_transform;
	float Pos_x;  // x방향 고정
	float Pos_z;  // z방향 고정
	// Use this for initialization
	void Start () 
	{
		m_transform = transform;
		
		StartCoroutine("OnAlphaDelay");
	}
	
	void Update()
	{
	}
	private IEnumerator OnAlphaDelay()
	{
		// t grows by 0.1 a second, so in 10 seconds the alpha fades all the way from 1 to 0.
		float fTime 				= Time.time + 10.0f ; 
		float t						= 0.0f;
		Pos_x = m_transform.position.x;
		Pos_z = m_transform.position.z; 
		
		while(fTime - Time.time > 0)
		{
			
		
			t+=Time.deltaTime * 0.1f;				// 속도
			float fAlpha = Mathf.Lerp(1.0f, 0.0f , t);
			float fAlpha3= Mathf.Lerp(0.05f, -0.1f, t);
			
			// It changes the shared material, so every object using that material fades along with
			// it.
			m_material.SetColor("_TintColor", new Color( 0.16f, 0.0f, 0.0f, fAlpha));		// 알파값 변경 - 셰이더 의 컬러값을 바꿔준다.
			yield return new WaitForEndOfFrame();
		}
	}
}
