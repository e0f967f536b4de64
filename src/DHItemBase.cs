/*
 * Base for a list-item UI component that holds references to its labels and sprites, its slot
 * index and its equipment part. Start calls the virtual Initialize, and OnClick is an empty hook
 * that subclasses fill in.
 */
using UnityEngine;

public class DHItemBase : MonoBehaviour
{	
	public UISprite m_sprCheckIn;
	public int m_ListSlotIndex;

	public UILabel m_ContentName;	
	public UISprite m_Atk;			
	public UISprite m_Def;			
	public UILabel m_Lv;	
	public UILabel m_smallExplain;
	
	public UISprite m_Img;				
	public UISprite m_ArrowAtkImg;			
	public UISprite m_ArrowDefImg;			
	
	public UILabel m_StateVale;			
	public UISprite m_LvSprite;
	public UISprite m_new;
	
	public UILabel m_uiLevelLimit;
	public UILabel m_uiZone;	
	public UISprite m_sprBGLV;
	
	public eParts m_Parts = eParts.NONE;
	void Start () {
		Initialize();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public virtual void Initialize()
	{}	
				
	public virtual void OnClick()
	{}
				

}
