using UnityEngine;

/// <summary>
/// Widget references for one shop slot. There is no behaviour here; subclasses or the inspector
/// fill these in.
/// </summary>
public class DHItemShopBase : MonoBehaviour
{
	public UISprite sprMain;
	public UILabel uilabel_Price;
	public UILabel uilabel_Title;
	public UILabel uiExplain;
	
	public Transform m_Listener;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

}
