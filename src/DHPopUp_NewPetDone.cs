/*
 * Shows a pop-up for a newly gained pet, with its picture and stats, using text from the manager's
 * DHPetStoreLoadText.
 */
using UnityEngine;

public class DHPopUp_NewPetDone : MonoBehaviour 
{
	public GameObject m_objPopupManager;
	public UILabel m_Title;
	public UILabel m_Content;
	public UISprite m_sprPetPhoto ;
	public UILabel m_OK ;
	protected DHPetStoreLoadText InvenText;
	// Use this for initialization
	void Start () 
	{
		if(InvenText == null)
		{
			InvenText = m_objPopupManager.GetComponent<DHPetStoreLoadText>();
		}
	}

	public void OnShowInfo(string sprName, string Msg,int InAtk , int InDef , int InHp)
	{
		if(InvenText == null)
		{
			InvenText = m_objPopupManager.GetComponent<DHPetStoreLoadText>();
		}
		this.m_Title.text = this.InvenText.GetList(ePetStore.CELEBRATE);//"축하합니다!";
		m_sprPetPhoto.spriteName = sprName ;
		// The level line is always 1. For example, Msg "Pet", attack 10, defense 5 and health 40
		// give "Pet", then lines for LV 1, ATK 10, DEF 5 and HEALTH 40.
		this.m_Content.text = Msg+"\n"+this.InvenText.GetList(ePetStore.LV) + "   1\n"+this.InvenText.GetList(ePetStore.ATK) + " "+InAtk+"\n"+this.InvenText.GetList(ePetStore.DEF) + "   "+InDef+"\n"+this.InvenText.GetList(ePetStore.HEALTH) + "   "+InHp.ToString();
		this.m_OK.text = this.InvenText.GetList(ePetStore.OK);
	}
	
}
