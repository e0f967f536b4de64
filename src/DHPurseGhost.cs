/*
 * Collectible item that, when picked up, plays a sound through the dungeon sound manager, posts
 * GET_ITEM_INGAME to the UI, adds an item of m_eParts at the current level to the player, and
 * destroys itself. Start wires up the pool and the sound delegate, then calls the pickup at once;
 * it is also called after a 1 s wait and when a "Player"-tagged collider enters. OnGhostStart,
 * when run, wanders toward random targets for 0.5 s and then heads straight for a fixed point.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPurseGhost : MonoBehaviour {

	public Vector3 Target;
	public Vector3 DirectionRandomMax;
	public Vector3 DirectionRandomMin;
	public float fRedirection = 0.5f;
	private Transform m_Transform;
	public float fSpeed = 5.0f;
	
	private float t = 0;
	
	/// <summary>
	/// Time of the last retarget, so the first new target is picked once Time.time reaches 1 +
	/// fRedirection.
	/// </summary>
	private float fTimeTemp = 1;
	
	public delegate void eIDDelegate( GameObject go, eID IneID);
	public eIDDelegate OnEventSound;
	
	protected DHPoolBase m_DHDungeonPoolManager;

	public eParts m_eParts;

	// Use this for initialization
	void Start () {
		
		m_Transform = transform;
		
		if (m_DHDungeonPoolManager == null)
			m_DHDungeonPoolManager =  DHUIScene.DungeonManager.m_PoolManager;
		
		// Subscribed before FindPlayer, which invokes this delegate.
		OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
		
		FindPlayer();
		StartCoroutine("onWaitTime");
	}
	
	IEnumerator onWaitTime() {
		yield return new WaitForSeconds(1.0f);
		FindPlayer();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGhost() {
		
		
		// Picks a new target every fRedirection seconds; with 0.5, a fresh random point inside the
		// min/max box is chosen each half second.
		if (Time.time >= fTimeTemp + fRedirection) {
			Target = new Vector3(Random.Range(DirectionRandomMin.x, DirectionRandomMax.x), Random.Range(DirectionRandomMin.y, DirectionRandomMax.y), Random.Range(DirectionRandomMin.z, DirectionRandomMax.z));
			fTimeTemp = Time.time;
		}
		
		var rotation = Quaternion.LookRotation(Target - m_Transform.position);
		
		// The turn blend is clamped to 1. At 60 fps it moves 10 × 0.0167 ≈ 0.17 of the way per
		// frame; below 10 fps it snaps straight to the target.
		var p = Mathf.Min(10f * Time.deltaTime, 1.0f);
		
		m_Transform.rotation = Quaternion.Lerp(transform.rotation, rotation, p);
		
		// Moves along the current facing, so the path curves toward the target as the rotation
		// catches up.
		m_Transform.position += transform.forward * fSpeed * Time.deltaTime;
		
		
	}
	
	void OnMagnet() {
		
		Vector3 _Velocity = (new Vector3(175.0f, 100.0f, 0.0f) + new Vector3(0.0f, 0.55f, 0.0f) - m_Transform.position).normalized;
		
		t += Time.deltaTime;
		
		// MoveTowards never overshoots; each frame it covers at most fSpeed × deltaTime, for
		// example 5 × 0.0167 ≈ 0.08 units.
		m_Transform.position = Vector3.MoveTowards(m_Transform.position, new Vector3(175.0f, 100.0f, 0.0f), fSpeed * Time.deltaTime);
	
	}
	
	IEnumerator OnGhostStart() {
		yield return new WaitForEndOfFrame();
		
		
		float fTime = Time.time + 0.5f;
		while(true) {
			
			// Wanders during the first 0.5 s after the first end of frame, then moves toward the
			// fixed point every frame until the object is destroyed.
			if (fTime - Time.time > 0) {
				OnGhost();
			} else {
				OnMagnet();
			}
				
			yield return new WaitForEndOfFrame();
		}
	}
	
	public void OnTriggerEnter(Collider other)
	{	
		if ( other.gameObject.tag == "Player")
		{
			FindPlayer();
		}
	}

	private void FindPlayer() {
		
		OnEventSound(this.gameObject, eID.GET_ITEM_INGAME);
		DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.GET_ITEM_INGAME);

		int _level = DHUtilityItem.GetCurrentItemLevel(false);
		DHUtilityItem.TempAddItemToPlayer(m_eParts, _level);
		
		// Destroying the object also stops its running coroutines.
		Destroy(gameObject);

	}
}//public class DHPurseGhost : MonoBehaviour {
