/*
 * Fills a popup's title, body and OK-button labels from the strings passed to OnShowMessage; all
 * three labels are used without null checks, so each must be assigned.
 */
using UnityEngine;

public class DHLoginCheckPopup : MonoBehaviour {
	
	public UILabel 		m_uiTitle = null ;
    public UILabel 		m_uiContents = null ;
	public UILabel 		m_uiOK = null ;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnShowMessage( string Title , string Content ,string OK,bool btextRed = false )
	{
		m_uiTitle.text = Title ;
		
		if( btextRed == true )
		{
			m_uiContents.color = new Color ( 1f , 1f , 1f , 1f );
		}
		else
		{
			m_uiContents.color = new Color ( 1f , 1f , 1f , 1f );
		}
		m_uiContents.text = Content ;
		m_uiOK.text = OK ;
	}
}
