/*
 * On Start, fills the pet store tutorial labels from the parent's DHPetStoreLoadText, turning
 * literal backslash-n pairs in the message into line breaks.
 */
using UnityEngine;

public class DHPetTutor : MonoBehaviour 
{
	public UISprite m_Sarah;
	public UILabel m_Message;
	public UILabel m_Ok;

	private DHPetStoreLoadText m_PetStoreLoadText;


	void Start () 
	{
		m_PetStoreLoadText = transform.parent.GetComponent<DHPetStoreLoadText>();
		
		m_Message.text = m_PetStoreLoadText.GetList (ePetStore.PET_TUTOR).Replace("\\n", "\n");
		m_Ok.text = m_PetStoreLoadText.GetList(ePetStore.TOUCH_TO_SCREEN);
	}
}
