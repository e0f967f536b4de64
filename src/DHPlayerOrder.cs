/*
 * Holds one player's entry in the UI: it shows or hides the entry's slider and resizes its
 * portrait and cover sprites.
 */
using UnityEngine;

public class DHPlayerOrder : MonoBehaviour {
	
	public int Index;
	public UISlider m_PlayerSmallSlider;
	public UISprite m_PlayerImage;
	public UISprite m_PlayerCoverImage;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Without a slider it logs an error and returns before either sprite is resized.
	/// </summary>
	public void OnSetImageSize(bool istrue, int w, int h, int c_w, int c_h) {
		
		if ( m_PlayerSmallSlider == null )
		{
			Debug.LogError( "m_PlayerSmallSlider error null");
			return;
		}
		
		m_PlayerSmallSlider.gameObject.SetActive(istrue);
		
		m_PlayerImage.SetDimensions(w, h);
		m_PlayerCoverImage.SetDimensions(w, h);
	}
}
