/*
 * Handles a projectile or area object that hurts the player-side unit it touches. On enable, it
 * fades the tint and core strength of its own material instance from 5 to 0. On the first contact
 * with a player-tagged collider, it damages that unit, plays the hit sound, spawns a fire-hit
 * effect and destroys itself. SetDemage must be called before any contact, because the hit path
 * reads the stored damage and transforms.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHSaderTinColor : MonoBehaviour {
	
	public string ShaderColorName = "_Color";
	public bool m_bLongTime = false;
	/// <summary>
	/// renderer.material gives this renderer its own material instance, so the fade does not change
	/// other objects that share the material.
	/// </summary>
	Material mat; 
	/// <summary>
	/// Set on the first hit, so that enter and stay events after it do nothing before the object is
	/// destroyed.
	/// </summary>
	bool m_bExplore = false;
	/// <summary>
	/// The WeaponeDemage.
	/// </summary>
	protected float WeaponeDemage;
	/// <summary>
	/// The m_Enemy transform.
	/// </summary>
	protected Transform m_EnemyTran;
	/// <summary>
	/// The m_trans.
	/// </summary>
	protected Transform m_trans;
	
	void Start () {
		m_bExplore = false;
	}
	
	void OnEnable()
	{
		mat = renderer.material; 
		StartCoroutine("OnColorChange");
	}
	
	IEnumerator OnColorChange()
	{
		// The fade reaches 0 exactly when the window ends: 0.5 times 2 seconds gives 1 for the
		// short mode, and 0.1 times 10 seconds gives 1 for the long mode.
		float fTime = Time.time + 2.0f;
		float nSpeed = 0.5f;
		if(m_bLongTime)
		{
			fTime = Time.time + 10.0f;
			nSpeed = 0.1f;
		}
		else 
			nSpeed = 0.5f;

		
		float fLert = 0.0f;
		float fT = 0.0f;
		while((fTime - Time.time) > 0.0f)
		{
				fLert = Mathf.Lerp(5.0f,0.0f,fT += Time.deltaTime *nSpeed);
			mat.SetFloat("_TintStrength",fLert);
			mat.SetFloat("_CoreStrength", fLert);
			yield return new WaitForEndOfFrame();
		}

	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player")
		{

			if(!m_bExplore)
			{
				OnCheckTriger(other);
			}
		}	
	}

	void OnTriggerStay(Collider other) {
		if(other.tag == "Player")
		{

			if(!m_bExplore)
			{
				OnCheckTriger(other);
			}
		}	
	}
	
	/// <summary>
	/// Ons the weapone demage.
	/// </summary>
	/// <param name='InFromMainDemage'>
	/// In from main demage.
	/// </param>
	/// <param name='InEnmey'>
	/// In enmey.
	/// </param>
	/// <param name='Intrans'>
	/// Intrans.
	/// </param>
	public void SetDemage(float InFromMainDemage,Transform InEnmey , Transform Intrans)
	{
		WeaponeDemage = InFromMainDemage;
		m_EnemyTran = InEnmey;
		m_trans = Intrans;
	}
	
	protected void OnTriggerExit(Collider other) {

	}

	/// <summary>
	/// Ons the check triger.
	/// </summary>
	/// <param name='hit'>
	/// Hit.
	/// </param>
	void OnCheckTriger(Collider hit = null)
	{
		if(hit.gameObject.tag.Contains("Player"))
		{
			m_bExplore = true;
			// The hit message and arrow hit sound go to the main player controller whichever unit
			// was struck.
			DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage(this.gameObject, eID.PLAYER_HITED_BY_ENEMY);
			DHUIScene.DungeonManager.m_PlayerController.OnEventSound(null,eID.SND_ARROW_BEHIT);
			// Damage is routed by the component on the struck object: pets through a notification,
			// the player manager directly, or the player AI. A pet receives the damage truncated
			// to an int, so 12.7 becomes 12.
			if(hit.gameObject.GetComponent<PetAIBase>() != null){
				DHNotificationCenter.instance.PostNotification("OnPetHited",(int)WeaponeDemage);
			}else if(hit.gameObject.GetComponent<DHPlayerManager>() != null){
				hit.gameObject.GetComponent<DHPlayerManager>().GetMessageFromEnemy(m_EnemyTran,WeaponeDemage);
			}else if(hit.gameObject.GetComponent<DHPlayerAIManager>() != null)
			{
				hit.gameObject.GetComponent<DHPlayerAIManager>().OnGiveDemageToPlayerAI(WeaponeDemage, false);
			}
						
			// The fire-hit effect appears 0.75 units above m_trans, the transform given to
			// SetDemage, and is parented beside this object.
			GameObject objfx = (GameObject)GameObject.Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_FIRE_HIT),
					m_trans.position + new Vector3(0.0f, 0.75f, 0.0f) ,
					Quaternion.identity);
			objfx.SetActive(true);
			objfx.transform.parent = this.gameObject.transform.parent;
						
			Destroy(this.gameObject);
		}		 
	}
}
