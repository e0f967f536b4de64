/*
 * Greys out the team-order button and its label when one or no player slots are open, and shows
 * them at full colour otherwise. This is checked each time the object is enabled.
 */
using UnityEngine;

public class DHCharactorInfoManager : MonoBehaviour
{
	public GameObject m_objTeamOrderBtn;
	public UISprite m_Label;
	
	void OnEnable()
	{
		if(GetClosePlayer()<=1)
		{
			Debug.Log("GetClosePlayer():"+GetClosePlayer());
			m_objTeamOrderBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().color = new Color(0.25f,0.25f,0.25f,0.5f);
			m_Label.color = new Color(0.25f,0.25f,0.25f, 0.25f);
		}
		else
		{
			m_objTeamOrderBtn.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().color = new Color(1,1,1,1);
			m_Label.color = new Color(1,1,1,1);
		}
		
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	
	/// <summary>
	/// Counts the true entries in m_OpenSlots from index 0 to DHGlobal.MAX - 1.
	/// </summary>
	int GetClosePlayer()
	{
		int rest = 0;
		for(int i = 0; i < DHGlobal.MAX; ++i)
		{
			if(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_OpenSlots[i] == true)
			{
				rest++;
			}
				
		}
		
		return rest;
	}
}
