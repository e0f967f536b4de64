// 캐릭터 런타임에 따른 행동 이벤트
using UnityEngine;
using System.Collections;

public class DHFX_ShotExplpre : MonoBehaviour 
{
	public GameObject m_Core;
	public GameObject m_Explore;
	public GameObject m_Ground;
	
	Transform m_transform;
	/// <summary>
	/// Damage and both transforms are set only in SetDemage, which must run before IeStartAttack
	/// reads them.
	/// </summary>
	float	fDemage;
	
	
	Transform m_CloseTran;
	Transform m_EnemyTran;
	
	// Use this for initialization
	void Start () 
	{
		m_transform = transform;
		
		this.m_Core.SetActive(true);
		this.m_Explore.SetActive(false);

	}
		
	void Update()
	{
		
	}
	/// <summary>
	/// Drops the core from ten units above the enemy's height down to 0.5 over one second, as an
	/// offset above the player position taken at the start, then swaps to the explosion and passes
	/// the damage to the ground effect.
	/// </summary>
	private IEnumerator IeStartAttack()
	{

		float fTime 			= Time.time + 1;
		
		float fEnemyHight		= m_EnemyTran.position.y;
		float fHieght			= m_EnemyTran.position.y+ 10.0f;
		float tf 				= 0.0f; 
		this.m_Core.SetActive(true);
		this.m_Explore.SetActive(false);
		
		Vector3	vecPlayer		= m_CloseTran.position;
		

		
		while(fTime - Time.time > 0)
		{
		
			tf +=Time.deltaTime;
			// Example: an enemy at y 2 gives an offset of 12 at the start, 6.25 after half a
			// second, and 0.5 once tf reaches 1.
			fHieght = Mathf.Lerp(fEnemyHight + 10 ,0.5f , tf);
			
			
			m_transform.position = vecPlayer + new Vector3(0,fHieght,0);	
			
			
			yield return new WaitForEndOfFrame();
		}
		
		m_Core.SetActive(false);
		m_Explore.SetActive(true);
		m_Explore.AddComponent<Rigidbody>().isKinematic = true;
		m_Explore.GetComponent<Rigidbody>().useGravity = false;
		
		m_transform.localRotation = Quaternion.identity;
		m_Ground.GetComponent<DHSaderTinColor>().SetDemage(fDemage, m_EnemyTran , m_CloseTran);
		
	}
	public	void SetDemage( float InFromMainDemage, Transform InEnmey, Transform Intrans)
	{
	
		fDemage 			= InFromMainDemage;
		m_EnemyTran 		= InEnmey;
		m_CloseTran 		= Intrans;
		
		StartCoroutine("IeStartAttack");
	}
	protected void OnTriggerEnter( Collider other ) 
	{
	
	}
	protected void OnTriggerStay( Collider other ) 
	{
		
	}
	
	protected void OnTriggerExit( Collider other ) 
	{
		
	}

}
