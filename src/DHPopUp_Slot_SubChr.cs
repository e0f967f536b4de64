/*
 * Fills a sub-character slot pop-up with text and sprites supplied by its owner, and handles its
 * exit event. It listens for "OnExit_Slot_SubChr" only between entry and exit. When that event
 * fires, it posts a button-press notification and hides the parent manager's left info panel.
 */
using UnityEngine;
using System;
using DungeonDLL;

public class DHPopUp_Slot_SubChr : DHPopUpPetBase, ISoundMessage
{
	public GameObject m_DetachBTN;
	
	#region Callback By Owner.
	/// <summary>
	/// Arguments land in fields whose names differ from theirs: the title goes to the life label,
	/// OkBtn to the state label and ItemGrade to the level background sprite.
	/// </summary>
	public void OnShowInfomationDestoryPet(string strItemName, string strTitle, string ContentMsg,string LV, string strAtk, string strDef, string OkBtn, string ItemGrade)
	{
		m_Sprite.spriteName = strItemName;
		uilabel_life.text = strTitle;
		uilabel_EquipName.text = ContentMsg;
		uilabel_lv.text = LV;
		uilabel_def.text = strDef;
		uilabel_atk.text = strAtk;
		uilabel_StateVale.text = OkBtn;
		m_ColorOfLevelBG.spriteName = ItemGrade;
	}
	#endregion Callback By Owner.
	
	protected override void OnExitDestory()
	{		
		// Undoes the registration made on entry.
		LVEventListener.RemoveListener("OnExit_Slot_SubChr", this);
	}
	
    protected override void OnEnterance()
	{
		LVEventListener.AddListener("OnExit_Slot_SubChr", this);
	}
	
	public void OnSendMessageToEventProcess( DHPlayerEvent.Type EventType )
    {
        Noti_Player noti = new Noti_Player();
        noti.player = gameObject;
        noti.playerEvent = DHPlayerEvent.Create( EventType );

        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti);
    }
	
	public void OnShowInfo()
	{

	}
	private void OnExit_Slot_SubChr()
	{
		OnSendMessageToEventProcess( DHPlayerEvent.Type.BUTTON_PRESS );
		// Needs a DHPopUp_PetManager on the direct parent, or this line throws.
		transform.parent.gameObject.GetComponent<DHPopUp_PetManager>().m_LeftAttachedInfo.SetActive(false);
	}
}
