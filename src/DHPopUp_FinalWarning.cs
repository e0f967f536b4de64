/*
 * Handles a final confirmation pop-up for attaching an item, working through a DHPopUp_PetManager
 * on the parent object. Start registers the confirm and exit handlers by name and fills the text
 * from the parent's DHPetStoreLoadText. SetItemState records which part is involved. On confirm,
 * the pop-up calls the manager's attach method, hides the related panels and posts a refresh
 * notification for that part.
 */
using UnityEngine;
using DungeonDLL;

public class DHPopUp_FinalWarning : MonoBehaviour, ISoundMessage 
{
	protected eParts eCurrentPart;
	public UILabel m_uiTitle;
	public UILabel m_uiMessage;
	public UILabel m_OK ;
	protected DHPetStoreLoadText InvenText;

	void OnDestroy()
	{
		LVEventListener.RemoveListener("OnAttachedEquipMent",this) ;
		LVEventListener.RemoveListener("OnExitWarningPopUp", this);
	}
	void Start()
	{
		LVEventListener.AddListener("OnAttachedEquipMent",this) ;
		LVEventListener.AddListener("OnExitWarningPopUp", this);

		if(InvenText == null)
		{
			// The text source is taken from the parent only if none is set yet.
			InvenText = this.transform.parent.transform.GetComponent<DHPetStoreLoadText>();
		}
		
		m_uiTitle.text = this.InvenText.GetList(ePetStore.ATTACK_EQUIP_TITLE);
		// Stored text keeps line breaks as the literal characters backslash-n, which are turned
		// into real newlines here.
		m_uiMessage.text = this.InvenText.GetList(ePetStore.FINAL_ATTACH_NOTICE).Replace("\\n","\n");
		m_OK.text = this.InvenText.GetList(ePetStore.OK) ;

	}


	void Enable()
	{
		if(InvenText == null)
		{
			InvenText = this.transform.parent.transform.GetComponent<DHPetStoreLoadText>();
		}
		
		m_uiTitle.text = this.InvenText.GetList(ePetStore.ATTACK_EQUIP_TITLE);
		m_uiMessage.text = this.InvenText.GetList(ePetStore.FINAL_ATTACH_NOTICE).Replace("\\n","\n");
		m_OK.text = this.InvenText.GetList(ePetStore.OK) ;
	}



	/// <summary>
	/// nGGUI이벤트 함수 포인터에 메세지를 연결받는 함수
	/// </summary>
	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType )
	{
		Noti_Player noti = new Noti_Player();
		
		noti.player = gameObject;
		noti.playerEvent = DHPlayerEvent.Create(EventType);
		
		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);
	}


	void Update ()
	{
	
	}

	public void SetItemState(eParts InPart)
	{
		// This must be called before confirming, or the switch in OnAttachedEquipMent sees the
		// default part.
		eCurrentPart = InPart;
	}

	void OnAttachedEquipMent()
	{
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS) ;

		this.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().OnAttachedWeapon();
		// The manager attaches the item first, then this pop-up and both side info panels are
		// hidden.
		this.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().FinalWarningInfo.SetActive(false);
		this.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().m_RIghtAttachedInfo.SetActive(false);
		this.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().m_LeftAttachedInfo.SetActive(false);

		// A refresh is posted only for weapon, ring, necklace and shield. Any other part posts
		// nothing.
		switch(eCurrentPart)
		{
		case eParts.WEAPON :
			DHNotificationCenter.instance.PostNotification("OnRefreshWPInfo", gameObject) ;
			break;
		case eParts.RING :
			DHNotificationCenter.instance.PostNotification("OnRefreshRingInfo", gameObject) ;
			break;
		case eParts.NECKLARE :
			DHNotificationCenter.instance.PostNotification("OnRefreshNeckalreInfo", gameObject) ;
			break;
		case eParts.SHIELD :
			DHNotificationCenter.instance.PostNotification("OnRefreshShieldInfo", gameObject) ;
			break;
		}
	}
	void OnExitWarningPopUp()
	{
		this.OnSendMessageToEventProcess(DHPlayerEvent.Type.BUTTON_PRESS) ;
		this.transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().FinalWarningInfo.SetActive(false);
	}
}
