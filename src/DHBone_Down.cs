// 캐릭터 런타임에 따른 행동 이벤트
using UnityEngine;
using System.Collections;

public class DHBone_Down : MonoBehaviour 
{
	
	Transform m_transform;
	float Pos_x;  // x방향 고정
	float Pos_z;  // z방향 고정
	float Pos_y;
	// Use this for initialization
	void Start () 
	{
		m_transform = transform;

		StartCoroutine("OnAlphaDelay");
	}
	
	private IEnumerator OnAlphaDelay()
	{
		// Bones resting more than one local unit up get a Rigidbody before the 2.5 second wait.
		if( m_transform.localPosition.y > 1)
			this.gameObject.AddComponent<Rigidbody>();
			
		yield return new WaitForSeconds(2.5f);
		
		float fTime 				= Time.time + 5.0f ; 
		float t						= 0.0f;
		
		Pos_x = m_transform.position.x;
		Pos_z = m_transform.position.z;
		Pos_y = m_transform.position.y;

		while(fTime - Time.time > 0)
		{
			 t+=Time.deltaTime * 0.05f;				// 속도
			
			// t grows by 0.05 per second, so each frame drops further: after one second t is 0.05
			// and a frame lowers y by 0.0125.
			Pos_y -=t * 0.25f;							// 가속도
		
			m_transform.position		= new Vector3(Pos_x, Pos_y, Pos_z);
			yield return new WaitForEndOfFrame();
		}
	}
}
