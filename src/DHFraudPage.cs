/*
 * Shows a notice popup filled with localized texts, reports the player's stored name, member id
 * and uuid to a server address from DHGlobal, and quits the application when the "OnExitGame"
 * event arrives.
 */
using UnityEngine;
using System.Collections;

public class DHFraudPage : MonoBehaviour {
	
	private DHTitleLoadText 	m_DhtitleLoadText;
	public GameObject			m_objFraudManager;
	
	void  OnDestroy()
	{
		// Pairs with the AddListener in Start, so a destroyed page no longer gets the event.
		LVEventListener.RemoveListener("OnExitGame",this);
	}
	
	// Use this for initialization
	void Start () {
		
		LVEventListener.AddListener("OnExitGame",this);
		
		m_DhtitleLoadText = GetComponent<DHTitleLoadText>();
		
		//텍스트 보여줌.
		m_objFraudManager.SetActive(true);
		m_objFraudManager.GetComponent<DHworldMap_NotiPopUp>().SetText( m_DhtitleLoadText.GetList(eTitle.FRAUD_NOTIC), m_DhtitleLoadText.GetList(eTitle.OK), m_DhtitleLoadText.GetList(eTitle.Title) );
		
		// 블랙리스트 수를 증가시킨다.
		StartCoroutine("IESendJoinCount");
	}
	
	IEnumerator IESendJoinCount()
	{
		WWWForm form = new WWWForm();

		string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
		string uuid = TPlayerPrefs.GetString("uuid", string.Empty);
		// Missing preferences fall back to an empty string or 0, and these are still sent.
		int member_id = TPlayerPrefs.GetInt("mem_id", 0);

		form.AddField("name", name );
		form.AddField("member_id", member_id );
		form.AddField("uuid", uuid );

		WWW webRequest = new WWW( SingltonBase<DHGlobal>.Instance.GetURL( eURLMode.ADD_BLACKLIST_COUNT ), form );
		// Waits for the request to finish; the response body is only logged if non-empty, with no
		// check on the result.
		yield return webRequest;

		if( !string.IsNullOrEmpty( webRequest.text ) )
		{
			Debug.Log("webRequest:" + webRequest.text );
		}

		webRequest.Dispose();
	}
	
	void OnExitGame()
	{
		Application.Quit();
	}
	// Update is called once per frame
	void Update () {
	}
}
