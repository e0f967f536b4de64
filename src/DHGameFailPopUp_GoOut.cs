/*
 * Each enable fills the content label from element 0 and the button from element 1, using the
 * Korean array for HANGLE and the English array for any other language.
 */
using UnityEngine;

public class DHGameFailPopUp_GoOut : MonoBehaviour
{
	public UILabel m_uiContend;
	public UILabel m_uiGiveBtn;
	
	public string[] m_english;
	public string[] m_korean;
	
	void Start(){}
	
	void OnEnable()
	{
		if( SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE)
		{
			m_uiContend.text = m_korean[0];
			m_uiGiveBtn.text = m_korean[1];

			return;
		}
		{
			m_uiContend.text = m_english[0];
			m_uiGiveBtn.text = m_english[1];
		}
	}
}
