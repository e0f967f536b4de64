/*
 * Holds the labels, gift sprite and button of one mailbox row; DHMailBoxUIGrid fills them in.
 */
using UnityEngine;

public class DHPostItem : MonoBehaviour
{
	public UILabel m_uimsgContext;
	public UILabel m_uiRestTimeShow;
	public UISprite m_GiftImg;
	public UILabel m_uiValue;
	public GameObject m_Button;
	private void Start()
	{
	}
	private void Update()
	{
	}
	private void OnClick()
	{
	}
}
