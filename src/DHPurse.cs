/*
 * Controls one dropped item purse in the dungeon. Start registers it for the "OnPurseState"
 * notification, hooks the sound manager, caches the item level and starts a timeout coroutine. If
 * the player touches it first, OnStoreItem gives the item, plays the pickup effect and destroys
 * it. If the timeout comes first, it swells, spawns a ghost object carrying the same part, and
 * destroys itself. m_bWaiting and bDestory are shared between these paths, so that the pickup and
 * the timeout each act only while the purse is still waiting. OnDestroy undoes both registrations
 * made in Start.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPurse : MonoBehaviour {

	/// <summary>
	/// True while the purse can still be picked up or time out; the first path that acts clears it.
	/// </summary>
	public bool m_bWaiting;
	public eParts m_eParts;
	public int m_iItemLevel;	
	Transform Target;	
	public GameObject m_Item;	
	public GameObject m_FX_Item;	
	public delegate void eIDDelegate(GameObject go, eID IneID);	
	public eIDDelegate OnEventSound;
	public Vector3 m_vec;
	Transform m_Transform;
	float fForce = 5.0f;
	float fPurseinLife;
	Vector3 m_vecScaleChange;	
	/// <summary>
	/// Set just before any Destroy call, so that running coroutines and later trigger callbacks
	/// stop acting on a purse that is being removed.
	/// </summary>
	bool bDestory = false;

	protected DHPoolBase m_DHDungeonPoolManager = null;

	private bool isStart = false;
	float fRotate = 0.0f;
	float ft;
	void Start () 
	{	
		m_Transform = transform;
		m_bWaiting = true;
		m_Item.SetActive(true);
		m_FX_Item.SetActive(false);
		DHNotificationCenter.instance.AddObserver(this, new DHNotificationCenter.NTCFunction(OnPurseState), "OnPurseState");
		// A pool manager that was already set is kept; otherwise the dungeon manager's pool is
		// used.
		if(m_DHDungeonPoolManager == null)
			m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		m_vecScaleChange = m_Transform.localScale;
		// The level is cached here; OnStoreItem fetches it again if it is still 0 at pickup time.
		m_iItemLevel = DHUtilityItem.GetCurrentItemLevel(false);
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		// While auto-attack is running, the purse times out after 0.5 seconds instead of 1.25 and
		// swells slightly more.
		if(SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING)
			StartCoroutine("OnRotatePurse_SpeedUp");
		else
			StartCoroutine("OnRotatePurse");
	}

	/// <summary>
	/// Ons the rotate purse_ speed up.
	/// </summary>
	/// <returns>
	/// The rotate purse_ speed up.
	/// </returns>
	IEnumerator OnRotatePurse_SpeedUp()
	{
		yield return new WaitForSeconds(0.5f);
		if(m_bWaiting == true)
		{
			float fscale = 1.0f;
			// With ft growing by twice the frame time, the lerp reaches its end after about 0.5
			// seconds, so the scale grows from 1.0 to 1.45 within the 0.5-second window.
			float fTime = Time.time + 0.5f;
			float ft= 0.0f;
			
			while(!bDestory && (fTime-Time.time) > 0.0f)
			{

				m_Transform.localScale = new Vector3(fscale,fscale,fscale);
				fscale = Mathf.Lerp(1.0f,1.45f,ft += Time.deltaTime*2.0f);
				yield return new WaitForEndOfFrame();	
			}
			
			m_bWaiting = false;
		
			// A pickup during the swell sets bDestory, which stops the ghost from spawning.
			if(bDestory)
				yield break;
			// The ghost is built from the pool's template at 0.5 units above the purse, under the
			// same parent, and takes over this purse's part.
			GameObject objGhost = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.OBJ_PURSE_GHOST),m_Transform.position + new Vector3(0.0f,0.5f,0.0f),Quaternion.identity);
			
			objGhost.transform.parent = m_Transform.parent;
			objGhost.SetActive(true);
			objGhost.GetComponent<DHPurseGhost>().m_eParts = m_eParts;
			
			bDestory = true;
			Destroy(this.gameObject);
			
		}
	}

	/// <summary>
	/// Ons the rotate purse.
	/// </summary>
	/// <returns>
	/// The rotate purse.
	/// </returns>
	IEnumerator OnRotatePurse()
	{
		yield return new WaitForSeconds(1.25f);
		if(m_bWaiting == true)
		{
			float fscale = 1.0f;
			float fTime = Time.time + 0.5f;
			float ft= 0.0f;
			
			while(!bDestory && (fTime-Time.time) > 0.0f)
			{
				m_Transform.localScale = new Vector3(fscale,fscale,fscale);
				// Same timing as the speed-up version, but the scale ends at 1.35.
				fscale = Mathf.Lerp(1.0f,1.35f,ft += Time.deltaTime*2.0f);
				yield return new WaitForEndOfFrame();
			}
			if(bDestory)
				yield break;
			
			m_bWaiting = false;
			
			GameObject objGhost = (GameObject)Instantiate(m_DHDungeonPoolManager.GetObjectList(eID.OBJ_PURSE_GHOST),m_Transform.position + new Vector3(0.0f,0.5f,0.0f),Quaternion.identity);
			
			objGhost.transform.parent = m_Transform.parent;
			objGhost.SetActive(true);
			objGhost.GetComponent<DHPurseGhost>().m_eParts = m_eParts;
			
			bDestory = true;
			Destroy(this.gameObject);
			
		}
	}
	void OnDestroy()
	{
		// Undoes the handler and observer added in Start, so that no callback reaches a destroyed
		// purse.
		OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		DHNotificationCenter.instance.RemoveObserver(this, "OnPurseState");
	}
	
	void Update () 
	{
		if(isStart)
		{
			// Each frame adds 15 and then 1 more, so the purse spins 16 degrees per frame and
			// wraps to 0 once it passes 360.
			m_Transform.localRotation = Quaternion.Euler(new Vector3(0.0f,fRotate,0.0f));
			fRotate +=  15;
			if((++fRotate) > 360.0f)
				fRotate = 0.0f;
			
			// Once spinning is on, the purse destroys itself when the fPurseinLife timestamp has
			// passed.
			if((fPurseinLife - Time.time) < 0.0f)
			{
				bDestory = true;
				Destroy(this.gameObject);
			}
		}
	}
	
	void OnPurseState(object obj)
	{
		// The notification payload is unboxed to an int and read as an event id; only
		// DESTORY_PURSE has any effect.
		eID eEvent = (eID)((int)obj);
		switch(eEvent)
		{
		case eID.DESTORY_PURSE: Destroy(this.gameObject); break;
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Player")
		{
			StartCoroutine("OnStoreItem");
		}
	}
	
	void OnTriggerStay(Collider col)
	{
		if(col.tag == "Player")
		{
			// Stay events keep starting OnStoreItem, but its guard lets only the first run do
			// anything.
			StartCoroutine("OnStoreItem");
		}
	}
	
	void OnTriggerExit(Collider other) {

	}
	
	/// <summary>
	/// Ons the store item.
	/// </summary>
	/// <returns>
	/// The store item.
	/// </returns>
	IEnumerator OnStoreItem()
	{
		// The guard makes the pickup happen at most once, and never after a timeout has begun
		// destruction.
		if(m_bWaiting == true &&bDestory == false )
		{
			// Removing the tag and clearing m_bWaiting at once stops other code and repeated
			// trigger events from treating the purse as collectible.
			gameObject.tag = "Untagged";
			m_bWaiting = false;
			m_Item.SetActive(false);
			m_FX_Item.SetActive(true);
			
			OnEventSound(this.gameObject, eID.GET_ITEM_INGAME);
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager",eID.GET_ITEM_INGAME);
			if(m_iItemLevel == 0)
				m_iItemLevel = DHUtilityItem.GetCurrentItemLevel(false);
			DHUtilityItem.TempAddItemToPlayer(m_eParts,m_iItemLevel);
			bDestory = true;
			// Waits one frame with the effect object active before it is hidden and the purse is
			// destroyed.
			yield return new WaitForEndOfFrame();
			m_FX_Item.SetActive(false);
			Destroy(this.gameObject);
			
		}
	}
	
	/// <summary>
	/// Ons the jump item.
	/// </summary>
	/// <returns>
	/// The jump item.
	/// </returns>
	IEnumerator OnJumpItem()
	{
		float fTime = Time.time + 0.8f;
		// Moves opposite to m_vec at 0.8 of its length per second for 0.8 seconds, and then idles
		// for another 0.8 seconds.
		while((Time.time - fTime) < 0.0f)
		{	
			transform.position += -m_vec*Time.deltaTime*0.8f;
			yield return new WaitForEndOfFrame();
		}
		
		yield return new WaitForSeconds(0.8f);
		
	}
	
	/// <summary>
	/// Sets the forward.
	/// </summary>
	/// <param name='InVec'>
	/// In vec.
	/// </param>
	public void SetForward(Vector3 InVec)
	{
		// Copies the vector, then starts the drift coroutine.
		m_vec = new Vector3(InVec.x,InVec.y,InVec.z);
		StartCoroutine("OnJumpItem");
	}
}
