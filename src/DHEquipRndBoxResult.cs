/*
 * Fills a three-slot result popup for a random equipment box and grants the won items. Each public
 * method clears the slots' highlight effects and icon scale and sets the title and message labels.
 * It then rolls which slot shows which grade and fills each slot through one of two helpers.
 * AddPremiumEquipMent creates a PartsItem, flags it new, appends it to the matching list in
 * g_Aquired_SlotList[0] and shows its icon; ShowOnlyImage only shows a random item name from the
 * CSV tables. The one-pick methods grant only the slot at InSelected, while the three-item methods
 * grant all three slots.
 */
using UnityEngine;


/// <summary>
/// Holds inspector references to the popup widgets; slot N uses the level sprite, item sprite and
/// effect object with the same number, and the switches below map slot index 0, 1, 2 to number 1,
/// 2, 3.
/// </summary>
public class DHEquipRndBoxResult : MonoBehaviour 
{
	/// <summary>
	/// Title sprite; each public method writes its own fixed sprite name here, chosen by method
	/// and, in the premium one-pick method, by Inpart1.
	/// </summary>
	public UISprite m_sprTitle;
	public UILabel  m_uiTitle;
	public UILabel  m_uiCelebrateMsg;
	public UILabel  m_uisure;
	/// <summary>
	/// Grade badge per slot; receives the names ClassA, ClassB or ClassS, or in the three-weapon
	/// method a name from DHReInforce.GetSprClassName.
	/// </summary>
	public UISprite m_sprColorOfLevel1;	
	public UISprite m_sprColorOfLevel2;	
	public UISprite m_sprColorOfLevel3;	
	/// <summary>
	/// Item icon per slot; its atlas is set per call, its sprite name comes from a granted or
	/// shown-only item, and a picked slot is drawn at 1.5 scale.
	/// </summary>
	public UISprite m_sprSelected_EqupItem1;	
	public UISprite m_sprSelected_EqupItem2;	
	public UISprite m_sprSelected_EqupItem3;	

	/// <summary>
	/// Highlight effect per slot; only the one matching InSelected is switched on, and only by the
	/// one-pick methods.
	/// </summary>
	public GameObject FXSelcted1;
	public GameObject FXSelcted2;
	public GameObject FXSelcted3;

	/// <summary>
	/// Grade that picks an item level band: B gives 26 to 50, A 51 to 75 and S 76 to 99, each
	/// shifted up by the chapter level.
	/// </summary>
	private enum cCLASSEQ
	{
		B = 0,
		A,
		S,
		MAX ,
	}	;
	private cCLASSEQ m_cCLASSEQ;

	private UIAtlas					m_uiatlas 			= null;

	/// <summary>
	/// Hides all three effects so none shows before a result method runs; every result method hides
	/// them again itself.
	/// </summary>
	void Start ()
	{
		FXSelcted1.SetActive(false);
		FXSelcted2.SetActive(false);
		FXSelcted3.SetActive(false);
	}

	void OnEnable()
	{

	}

	void Update()
	{
	}	

	/// <summary>
	/// 랜덤박스 일반 장비 결과창 출력.
	/// </summary>
	/// <param name="InSelected">In selected.</param>
	/// <param name="Inpart1">Inpart1.</param>
	/// <param name="Inpart2">Inpart2.</param>
	/// <param name="Inpart3">Inpart3.</param>
	/// <param name="m_uiatlas1">M_uiatlas1.</param>
	/// <param name="m_uiatlas2">M_uiatlas2.</param>
	/// <param name="m_uiatlas3">M_uiatlas3.</param>
	/// <param name="strTitle">String title.</param>
	/// <param name="strCelebrate">String celebrate.</param>
	/// <param name="strOk">String ok.</param>
	/// 
	public void OnGeneralEquipOneResult(int InSelected,eParts Inpart1,eParts Inpart2,eParts Inpart3,UIAtlas m_uiatlas1,UIAtlas m_uiatlas2,UIAtlas m_uiatlas3,string strTitle,string  strCelebrate,string strOk)
	{
		// Clears highlight and scale first so that no effect or enlarged icon from an earlier call
		// stays on a slot that is not picked this time.
		FXSelcted1.SetActive(false);
		FXSelcted2.SetActive(false);
		FXSelcted3.SetActive(false);
		                                 
		m_sprSelected_EqupItem1.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem2.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem3.transform.localScale = Vector3.one;
		
		// Each slot gets its own atlas, set before any sprite name is written below, because the
		// three slots may show different parts.
		m_sprSelected_EqupItem1.atlas = m_uiatlas1;
		m_sprSelected_EqupItem2.atlas = m_uiatlas2;
		m_sprSelected_EqupItem3.atlas = m_uiatlas3;
		Debug.Log ("InSelected>>>>>>>>>>>>>>>>"+InSelected);
	
		// InSelected is 0, 1 or 2 for slots 1 to 3; any other value leaves every slot
		// unhighlighted and, as traced below, grants no item.
		switch(InSelected)
		{
		case 0:
			FXSelcted1.SetActive(true);
			m_sprSelected_EqupItem1.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			break;
		case 1:
			FXSelcted2.SetActive(true);
			m_sprSelected_EqupItem2.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			break;
		case 2:
			FXSelcted3.SetActive(true);
			m_sprSelected_EqupItem3.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			break;
		}


		// Random.Range with ints excludes the upper bound, so rndRatio is 0 to 999.
		int rndRatio = Random.Range(0,1000);       //팝업 표시할 위치 확률.
		// The general method always uses the weapon title sprite, whatever parts are passed.
		m_sprTitle.spriteName = "button_weapon";	//상단에 타이틀. 무기든.
		m_uiTitle.text = strTitle;	//상단에 타이틀. 무기든.
		// Turns literal backslash-n sequences in the message into real line breaks; the premium
		// one-pick method passes its message through unchanged.
		m_uiCelebrateMsg.text = strCelebrate.Replace ("\\n","\n");	//축하 멘트.
		m_uisure.text = strOk;                   //넵! 멘트.
		int rndPosition = 0;
		
		// Only 501 to 649 passes, 149 of 1000 values or 14.9%. Then the single ClassA slot is
		// placed at random, so the picked slot wins A one time in three, about 5% overall (0.149 /
		// 3).
		if(rndRatio>500 && rndRatio<650)
		{
			Debug.Log("=========A=============");
			// 0 to 2; selects which slot holds the ClassA badge and item.
			rndPosition = Random.Range(0,3);	//위치 부여.

			Debug.LogError("rndRatio>>>>>>>>>>>>>>"+rndRatio+"rndPosition:"+rndPosition);
			switch (rndPosition)
			{
			// Each case sets the three badges and then, per slot, grants the item if it is the
			// picked slot or only shows an image; the grade passed for a slot matches the badge
			// set for it.
			case 0:
				m_sprColorOfLevel1.spriteName = "ClassA";
				m_sprColorOfLevel2.spriteName = "ClassB";
				m_sprColorOfLevel3.spriteName = "ClassB";
				if(InSelected == 0) this.AddPremiumEquipMent(Inpart1,cCLASSEQ.A,0); 	//A 등급 추가.
				else  ShowOnlyImage(Inpart1,cCLASSEQ.A,0);//표시만.

				if(InSelected == 1)    this.AddPremiumEquipMent(Inpart2,cCLASSEQ.B,1);
				else  ShowOnlyImage(Inpart2,cCLASSEQ.B,1);

				if(InSelected == 2)    this.AddPremiumEquipMent(Inpart3,cCLASSEQ.B,2);
				else  ShowOnlyImage(Inpart3,cCLASSEQ.B,2);
				break;
			case 1:
				m_sprColorOfLevel1.spriteName = "ClassB";
				m_sprColorOfLevel2.spriteName = "ClassA";
				m_sprColorOfLevel3.spriteName = "ClassB";
				if(InSelected == 0)  this.AddPremiumEquipMent(Inpart1,cCLASSEQ.B,0);
				else ShowOnlyImage(Inpart1,cCLASSEQ.B,0);

				if(InSelected == 1)  this.AddPremiumEquipMent(Inpart2,cCLASSEQ.A,1);
				else ShowOnlyImage(Inpart2,cCLASSEQ.A,1);

				if(InSelected == 2)  this.AddPremiumEquipMent(Inpart3,cCLASSEQ.B,2);
				else ShowOnlyImage(Inpart3,cCLASSEQ.B,2);
				break;
			case 2:
				m_sprColorOfLevel1.spriteName = "ClassB";
				m_sprColorOfLevel2.spriteName = "ClassB";
				m_sprColorOfLevel3.spriteName = "ClassA";
				if(InSelected == 0)  this.AddPremiumEquipMent(Inpart1,cCLASSEQ.B,0);
				else ShowOnlyImage(Inpart1,cCLASSEQ.B,0);

				if(InSelected == 1)   this.AddPremiumEquipMent(Inpart2,cCLASSEQ.B,1);
				else ShowOnlyImage(Inpart2,cCLASSEQ.B,1);

				if(InSelected == 2)   this.AddPremiumEquipMent(Inpart3,cCLASSEQ.A,2);
				else ShowOnlyImage(Inpart3,cCLASSEQ.A,2);
				break;
			}
		}
		else
		{

			// Outside the window the picked slot always gets a B item, and the ClassA image sits
			// in the next slot, wrapping from slot 3 to slot 1: picking 0 shows A at 1, 1 at 2,
			// and 2 at 0.
			Debug.Log("=========B============="+"InSelected:"+InSelected);
			if(InSelected == 0)
			{
				m_sprColorOfLevel1.spriteName = "ClassB";
				m_sprColorOfLevel2.spriteName = "ClassA";
				m_sprColorOfLevel3.spriteName = "ClassB";
				this.AddPremiumEquipMent(Inpart1,cCLASSEQ.B,0);
				this.ShowOnlyImage(Inpart2,cCLASSEQ.A,1);
				this.ShowOnlyImage(Inpart3,cCLASSEQ.B,2);
			}
			else if(InSelected == 1)
			{
				m_sprColorOfLevel1.spriteName = "ClassB";
				m_sprColorOfLevel2.spriteName = "ClassB";
				m_sprColorOfLevel3.spriteName = "ClassA";
				this.ShowOnlyImage(Inpart1,cCLASSEQ.B,0);
				this.AddPremiumEquipMent(Inpart2,cCLASSEQ.B,1);
				this.ShowOnlyImage(Inpart3,cCLASSEQ.A,2);

			}
			else if(InSelected == 2)
			{
				m_sprColorOfLevel1.spriteName = "ClassA";
				m_sprColorOfLevel2.spriteName = "ClassB";
				m_sprColorOfLevel3.spriteName = "ClassB";
				this.ShowOnlyImage(Inpart1,cCLASSEQ.A,0);
				this.ShowOnlyImage(Inpart2,cCLASSEQ.B,1);
				this.AddPremiumEquipMent(Inpart3,cCLASSEQ.B,2);

			}
		}
	}

	/// <summary>
	/// 랜덤박스 프리미엄 장비 3개 결과창 출력.
	/// 1개만 알맞게. 나머지는 이미지만.
	/// </summary>
	/// <param name="InSelected">In selected.</param>
	/// <param name="Inpart1">Inpart1.</param>
	/// <param name="Inpart2">Inpart2.</param>
	/// <param name="Inpart3">Inpart3.</param>
	/// <param name="m_uiatlas1">M_uiatlas1.</param>
	/// <param name="m_uiatlas2">M_uiatlas2.</param>
	/// <param name="m_uiatlas3">M_uiatlas3.</param>
	/// <param name="strTitle">String title.</param>
	/// <param name="strCelebrate">String celebrate.</param>
	/// <param name="strOk">String ok.</param>
	/// 
	public void OnShowPreminumOneResult(int InSelected,eParts Inpart1,eParts Inpart2,eParts Inpart3,UIAtlas m_uiatlas1,UIAtlas m_uiatlas2,UIAtlas m_uiatlas3,string strTitle,string  strCelebrate,string strOk,bool bClassA=false)
	{
		// Same reset as the general method; this flow differs in using grades A and S instead of B
		// and A and in choosing the title sprite by part.
		FXSelcted1.SetActive(false);
		FXSelcted2.SetActive(false);
		FXSelcted3.SetActive(false);
		
		m_sprSelected_EqupItem1.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem2.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem3.transform.localScale = Vector3.one;
		
		m_sprSelected_EqupItem1.atlas = m_uiatlas1;
		m_sprSelected_EqupItem2.atlas = m_uiatlas2;
		m_sprSelected_EqupItem3.atlas = m_uiatlas3;
		
		Debug.Log("InSelected:"+InSelected);
		switch(InSelected)
		{
		case 0:
			FXSelcted1.SetActive(true);
			m_sprSelected_EqupItem1.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			break;
		case 1:
			FXSelcted2.SetActive(true);
			m_sprSelected_EqupItem2.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			break;
		case 2:
			FXSelcted3.SetActive(true);
			m_sprSelected_EqupItem3.transform.localScale = new Vector3(1.5f,1.5f,1.5f);
			break;
		}

		//타이틀 출처리.
		m_uiTitle.text = strTitle;	//상단에 타이틀. 무기든.
		m_uiCelebrateMsg.text =strCelebrate;	//축하 멘트.
		m_uisure.text = strOk;                      //넵! 멘트.

		//해보드 체크.
		int rndRatio = Random.Range(0,1000);       //팝업 표시할 위치 확률.
		// Only Inpart1 decides the title: WEAPON gives the weapon title, any other part the helmet
		// title.
		switch(Inpart1)
		{
		case eParts.WEAPON:
			m_sprTitle.spriteName = "button_weapon";	//상단에 타이틀. 무기든.
			break;
		default:
			m_sprTitle.spriteName = "button_helmet";	//상단에 타이틀. 무기든.
			break;
		}		
		
		int rndPosition = 0;
		
		// Same 501 to 649 window as the general method; here it decides whether the top grade, S
		// (or A when bClassA is set), may land on the picked slot.
		if(rndRatio>500 && rndRatio<650)
		{
			rndPosition = Random.Range(0,3);	//위치 부여.

			Debug.LogError("rndRatio>>>>>>>>>>>>>>"+rndRatio+"rndPosition:"+rndPosition);
			switch (rndPosition)
			{
			case 0:
				// With bClassA the top slot is set to A too, so all three slots show and grant A
				// and the placement only changes which images are drawn.
				if(bClassA) 
					m_sprColorOfLevel1.spriteName = "ClassA";
				else 
					m_sprColorOfLevel1.spriteName = "ClassS";	
				m_sprColorOfLevel2.spriteName = "ClassA";
				m_sprColorOfLevel3.spriteName = "ClassA";
				
				// Badge and granted grade for slot 1 follow the same bClassA test, so they always
				// agree.
				if(bClassA)
				{
					if(InSelected == 0) 
						this.AddPremiumEquipMent(Inpart1,cCLASSEQ.A,0);    //A 등급 추가.
					else  
						this.ShowOnlyImage(Inpart1,cCLASSEQ.A,0); 	        //표시만.
				}
				else
				{
					if(InSelected == 0) 
						this.AddPremiumEquipMent(Inpart1,cCLASSEQ.S,0);    //S 등급 추가.
					else  
						this.ShowOnlyImage(Inpart1,cCLASSEQ.S,0);          //표시만.
				}

				// Slots 2 and 3 are always A in this case, granted only when picked.
				if(InSelected == 1)    this.AddPremiumEquipMent(Inpart2,cCLASSEQ.A,1);
				else  this.ShowOnlyImage(Inpart2,cCLASSEQ.A,1);

				if(InSelected == 2)    this.AddPremiumEquipMent(Inpart3,cCLASSEQ.A,2);
				else  this.ShowOnlyImage(Inpart3,cCLASSEQ.A,2);

				break;
			case 1:
				m_sprColorOfLevel1.spriteName = "ClassA";
				if(bClassA)
					m_sprColorOfLevel2.spriteName = "ClassA";
				else 
					m_sprColorOfLevel2.spriteName = "ClassS";
				m_sprColorOfLevel3.spriteName = "ClassA";

				if(InSelected == 0)  this.AddPremiumEquipMent(Inpart1,cCLASSEQ.A,0);
				else this.ShowOnlyImage(Inpart1,cCLASSEQ.A,0);

				if(bClassA)
				{
					if(InSelected == 1)  this.AddPremiumEquipMent(Inpart2,cCLASSEQ.A,1);
					else this.ShowOnlyImage(Inpart2,cCLASSEQ.A,1);
				}
				else
				{
					if(InSelected == 1)  this.AddPremiumEquipMent(Inpart2,cCLASSEQ.S,1);
					else this.ShowOnlyImage(Inpart2,cCLASSEQ.S,1);
				}

				if(InSelected == 2)  this.AddPremiumEquipMent(Inpart3,cCLASSEQ.A,2);
				else this.ShowOnlyImage(Inpart3,cCLASSEQ.A,2);

				break;
			case 2:
				m_sprColorOfLevel1.spriteName = "ClassA";
				m_sprColorOfLevel2.spriteName = "ClassA";
				if(bClassA)
					m_sprColorOfLevel3.spriteName = "ClassA";
				else 
					m_sprColorOfLevel3.spriteName = "ClassS";

				if(InSelected == 0)  this.AddPremiumEquipMent(Inpart1,cCLASSEQ.A,0);
				else this.ShowOnlyImage(Inpart1,cCLASSEQ.A,0);

				if(InSelected == 1)   this.AddPremiumEquipMent(Inpart2,cCLASSEQ.A,1);
				else this.ShowOnlyImage(Inpart2,cCLASSEQ.A,1);

				if(bClassA)
				{
					if(InSelected == 2)   this.AddPremiumEquipMent(Inpart3,cCLASSEQ.A,2);
					else this.ShowOnlyImage(Inpart3,cCLASSEQ.A,2);
				}
				else                     //S
				{
					if(InSelected == 2)   this.AddPremiumEquipMent(Inpart3,cCLASSEQ.S,2);
					else this.ShowOnlyImage(Inpart3,cCLASSEQ.S,2);
				}
				break;
			}
		}
		else
		{
			// Outside the window the picked slot gets A and the top grade is shown in the next
			// slot, wrapping from slot 3 to slot 1, as in the general method.
			if(InSelected == 0)
			{
				m_sprColorOfLevel1.spriteName = "ClassA";
				if(bClassA)
					m_sprColorOfLevel2.spriteName = "ClassA";
				else 
					m_sprColorOfLevel2.spriteName = "ClassS";
				m_sprColorOfLevel3.spriteName = "ClassA";
				this.AddPremiumEquipMent(Inpart1,cCLASSEQ.A,0);
				
				if(bClassA)
					this.ShowOnlyImage(Inpart2,cCLASSEQ.A,1);
				else 
					this.ShowOnlyImage(Inpart2,cCLASSEQ.S,1);

				this.ShowOnlyImage(Inpart3,cCLASSEQ.A,2);
			}
			else if(InSelected == 1)
			{
				m_sprColorOfLevel1.spriteName = "ClassA";
				m_sprColorOfLevel2.spriteName = "ClassA";

				if(bClassA)
					m_sprColorOfLevel3.spriteName = "ClassA";
				else 
					m_sprColorOfLevel3.spriteName = "ClassS";

				this.ShowOnlyImage(Inpart1,cCLASSEQ.A,0);
				this.AddPremiumEquipMent(Inpart2,cCLASSEQ.A,1);
				if(bClassA)
					this.ShowOnlyImage(Inpart3,cCLASSEQ.A,2);
				else this.ShowOnlyImage(Inpart3,cCLASSEQ.S,2);
			}
			else if(InSelected == 2)
			{
				
				if(bClassA)
					m_sprColorOfLevel1.spriteName = "ClassA";
				else 
					m_sprColorOfLevel1.spriteName = "ClassS";

				m_sprColorOfLevel2.spriteName = "ClassA";
				m_sprColorOfLevel3.spriteName = "ClassA";
				if(bClassA)
					this.ShowOnlyImage(Inpart1,cCLASSEQ.A,0);
				else 
					this.ShowOnlyImage(Inpart1,cCLASSEQ.S,0);
				this.ShowOnlyImage(Inpart2,cCLASSEQ.A,1);
				this.AddPremiumEquipMent(Inpart3,cCLASSEQ.A,2);
			}
		}
	} 

	/// <summary>
	/// 프리미엄 방어구 3개에대한 랜덤박스 결과창띄이기.
	/// </summary>
	/// <param name="Inpart1">Inpart1.</param>
	/// <param name="Inpart2">Inpart2.</param>
	/// <param name="Inpart3">Inpart3.</param>
	/// <param name="m_uiatlas1">M_uiatlas1.</param>
	/// <param name="m_uiatlas2">M_uiatlas2.</param>
	/// <param name="m_uiatlas3">M_uiatlas3.</param>
	/// <param name="strTitle">String title.</param>
	/// <param name="strCelebrate">String celebrate.</param>
	/// <param name="strOk">String ok.</param>
	/// <param name="bClassA">If set to <c>true</c> b class a.</param>
	public void ShowPreminumArmorFor3EAResult(eParts Inpart1,eParts Inpart2,eParts Inpart3,UIAtlas m_uiatlas1,UIAtlas m_uiatlas2,UIAtlas m_uiatlas3,string strTitle,string  strCelebrate,string strOk,bool bClassA=false)
	{
		
		// All three items are granted here, so there is no picked slot, no enlarged icon and no
		// effect switched on.
		m_sprSelected_EqupItem1.atlas = m_uiatlas1;
		m_sprSelected_EqupItem2.atlas = m_uiatlas2;
		m_sprSelected_EqupItem3.atlas = m_uiatlas3;
		
		// 0 to 2: the slot that receives the S item (A when bClassA is set); the other two receive
		// A.
		int rndRatio = Random.Range(0,3);    

		//타이틀 출처리.
		m_uiTitle.text = strTitle;	
		m_uiCelebrateMsg.text =strCelebrate;	
		m_uisure.text = strOk;            
		// Armour title sprite, used whatever parts are passed.
		m_sprTitle.spriteName = "Aromr";	//갑옷 타이틀.
		

		//해보드.
		m_sprSelected_EqupItem1.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem2.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem3.transform.localScale = Vector3.one;
		

		FXSelcted1.SetActive(false);
		FXSelcted2.SetActive(false);
		FXSelcted3.SetActive(false);
		
		// Every case calls AddPremiumEquipMent for all three slots, so three items enter the
		// inventory; each one goes to the list matching its own part, so Inpart1 to Inpart3 may
		// differ.
		switch (rndRatio)
		{
		case 0:
			if(bClassA)
				m_sprColorOfLevel1.spriteName = "ClassA";
			else 
				m_sprColorOfLevel1.spriteName = "ClassS";

			m_sprColorOfLevel2.spriteName = "ClassA";
			m_sprColorOfLevel3.spriteName = "ClassA";
			
			if(bClassA)
				this.AddPremiumEquipMent(Inpart1,cCLASSEQ.A,0);
			else
				this.AddPremiumEquipMent(Inpart1,cCLASSEQ.S,0);

			this.AddPremiumEquipMent(Inpart2,cCLASSEQ.A,1);
			this.AddPremiumEquipMent(Inpart3,cCLASSEQ.A,2);	
			break;
		case 1:
			m_sprColorOfLevel1.spriteName = "ClassA";

			if(bClassA)
				m_sprColorOfLevel2.spriteName = "ClassA";
			else 
				m_sprColorOfLevel2.spriteName = "ClassS";

			m_sprColorOfLevel3.spriteName = "ClassA";
			this.AddPremiumEquipMent(Inpart1,cCLASSEQ.A,0);

			if(bClassA)
				this.AddPremiumEquipMent(Inpart2,cCLASSEQ.A,1);
			else
				this.AddPremiumEquipMent(Inpart2,cCLASSEQ.S,1);

			this.AddPremiumEquipMent(Inpart3,cCLASSEQ.A,2);	
			break;
		case 2:
			m_sprColorOfLevel1.spriteName = "ClassA";
			m_sprColorOfLevel2.spriteName = "ClassA";

			if(bClassA)
				m_sprColorOfLevel3.spriteName = "ClassA";
			else 
				m_sprColorOfLevel3.spriteName = "ClassS";
			
			this.AddPremiumEquipMent(Inpart1,cCLASSEQ.A,0);
			this.AddPremiumEquipMent(Inpart2,cCLASSEQ.A,1);

			if(bClassA)
				this.AddPremiumEquipMent(Inpart3,cCLASSEQ.A,2);		
			else
				this.AddPremiumEquipMent(Inpart3,cCLASSEQ.S,2);	
			break;
		}
	} 



	/// <summary>
	/// Shows a random item icon for a slot without creating or granting any item. With chapter
	/// level c, S draws a table index from 76+c to 99+c, A from 51+c to 75+c and B from 26+c to
	/// 50+c; for example c = 3 and grade A gives 54 to 78. Wings ignore the grade.
	/// </summary>
	private void ShowOnlyImage(eParts InPart,cCLASSEQ InClass,int InCount)
	{
		string strName = null;
		// Chapter level comes from the value saved under max_chap_normal, 0 when absent, passed
		// through GetChapterLevel; AddPremiumEquipMent computes it the same way, so shown-only
		// items and granted items use the same bands.
		int chapterlevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal",0));
		switch(InPart)	
		{
		case eParts.WING:
			// Wing index ignores the grade: slots 1 and 2 draw 1 to 19, slot 3 draws 1 to 20.
			if(InCount < 2)
				strName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Random.Range(1,20)].strUIName;
			else
				strName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[Random.Range(1,21)].strUIName;
			Debug.Log("strName :"+strName);
			break;
		case eParts.WEAPON:
		{
			if(InClass == cCLASSEQ.S)		strName = DHGlobal.s_ScriptCSVPool.ItemWP[Random.Range((76+chapterlevel),(100+chapterlevel))].strUIName;
			else if(InClass == cCLASSEQ.A)	strName = DHGlobal.s_ScriptCSVPool.ItemWP[Random.Range((51+chapterlevel),76+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.B)	strName = DHGlobal.s_ScriptCSVPool.ItemWP[Random.Range((26+chapterlevel),51+chapterlevel)].strUIName;
			break;
		}//case eParts.WEAPON:
		case eParts.HELMET:
		{
			if(InClass == cCLASSEQ.S)		strName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Random.Range((76+chapterlevel),(100+chapterlevel))].strUIName;
			else if(InClass == cCLASSEQ.A)	strName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Random.Range((51+chapterlevel),76+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.B)	strName = DHGlobal.s_ScriptCSVPool.ItemHelmet[Random.Range((26+chapterlevel),51+chapterlevel)].strUIName;
			break;
		}//case eParts.HELMET:
		case eParts.SHOULDER:
		{
			if(InClass == cCLASSEQ.S)		strName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Random.Range(76+chapterlevel,100+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.A)	strName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Random.Range(51+chapterlevel,76+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.B)	strName = DHGlobal.s_ScriptCSVPool.ItemShoulder[Random.Range(26+chapterlevel,51+chapterlevel)].strUIName;
			break;
		}//case eParts.SHOULDER:
		// ARMOR reads the ItemPants table, matching AddPremiumEquipMent, which stores ARMOR items
		// in SlotPartItem_Pants.
		case eParts.ARMOR:
		{
			if(InClass == cCLASSEQ.S)		strName = DHGlobal.s_ScriptCSVPool.ItemPants[Random.Range((76+chapterlevel),(100+chapterlevel))].strUIName;
			else if(InClass == cCLASSEQ.A)	strName = DHGlobal.s_ScriptCSVPool.ItemPants[Random.Range((51+chapterlevel),76+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.B)	strName = DHGlobal.s_ScriptCSVPool.ItemPants[Random.Range((26+chapterlevel),51+chapterlevel)].strUIName;
			break;
		}//case eParts.ARMOR:
		case eParts.SHIELD:
		{
			if(InClass == cCLASSEQ.S)		strName = DHGlobal.s_ScriptCSVPool.ItemShield[Random.Range((76+chapterlevel),(100+chapterlevel))].strUIName;
			else if(InClass == cCLASSEQ.A)	strName = DHGlobal.s_ScriptCSVPool.ItemShield[Random.Range((51+chapterlevel),76+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.B)	strName = DHGlobal.s_ScriptCSVPool.ItemShield[Random.Range((26+chapterlevel),51+chapterlevel)].strUIName;
			break;
		}//case eParts.SHIELD:
		case eParts.FOOT:
		{
			if(InClass == cCLASSEQ.S)		strName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Random.Range((76+chapterlevel),100+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.A)	strName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Random.Range((51+chapterlevel),76+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.B)	strName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[Random.Range((26+chapterlevel),51+chapterlevel)].strUIName;
			break;
		}//case eParts.FOOT:
		case eParts.NECKLARE:
		{
			if(InClass == cCLASSEQ.S)		strName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Random.Range((76+chapterlevel),(100+chapterlevel))].strUIName;
			else if(InClass == cCLASSEQ.A)	strName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Random.Range((51+chapterlevel),76+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.B)	strName = DHGlobal.s_ScriptCSVPool.ItemNecklare[Random.Range((26+chapterlevel),51+chapterlevel)].strUIName;
			break;
		}//case eParts.NECKLARE:
		
		case eParts.RING:
		{
			if(InClass == cCLASSEQ.S)		strName = DHGlobal.s_ScriptCSVPool.ItemRing[Random.Range((76+chapterlevel),(100+chapterlevel))].strUIName;
			else if(InClass == cCLASSEQ.A)	strName = DHGlobal.s_ScriptCSVPool.ItemRing[Random.Range((51+chapterlevel),76+chapterlevel)].strUIName;
			else if(InClass == cCLASSEQ.B)	strName = DHGlobal.s_ScriptCSVPool.ItemRing[Random.Range((26+chapterlevel),51+chapterlevel)].strUIName;
			break;
		}//case eParts.RING:		
			
		// For a part not listed only an error is logged, and strName is still null when it is
		// assigned below.
		default:
			Debug.LogError ("=====================Critical error ===:" + InPart);
			break;
		}
		

		Debug.Log("InCount:"+InCount+"parts.Item_Name:"+strName);
		// InCount is the slot index, 0 to 2; other values log an error and change no sprite.
		switch(InCount)
		{
		case 0:
			m_sprSelected_EqupItem1.spriteName = strName;
			break;
		case 1:
			m_sprSelected_EqupItem2.spriteName = strName;
			break;
		case 2:
			m_sprSelected_EqupItem3.spriteName = strName;
			break;
		default :
			Debug.LogError("=======CRITICAL IMG ERRRO==============");
			break;
		}
	}


	//한개만 프리미엄 장비 추가.
	private void AddPremiumEquipMent(eParts InPart,cCLASSEQ InClass,int InCount)
	{
		// Creates one real item of the given part and grade, marks it new with bNewOne, appends it
		// to that part's list in entry 0 of g_Aquired_SlotList and shows its Item_Name in slot
		// InCount; the level bands match ShowOnlyImage.
		PartsItem parts = null;
		
			// Same chapter level as ShowOnlyImage, read fresh on each call.
			int chapterlevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal",0));
			Debug.Log("parts>>>>"+InPart+"InClass:"+InClass);
			switch(InPart)
			{
			
			// Wings use fixed levels independent of the chapter: S is always 20, A 6 to 19 and B 1
			// to 19, and an S wing passes true only for the first flag.
			case eParts.WING:
				if(InClass == cCLASSEQ.S)
				{
					Debug.Log("s min :"+eClassLv.S_MIN+chapterlevel);
					Debug.Log("s max :"+eClassLv.S_MIN+chapterlevel);
					parts =DHUtility.OnCreateBasicPartsItem(20,eParts.WING,true,false);
				}
				else if(InClass == cCLASSEQ.A)
				{
					Debug.Log("a min :"+eClassLv.S_MIN+chapterlevel);
					Debug.Log("a max :"+eClassLv.S_MIN+chapterlevel);
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(6,20),eParts.WING,false,false);
				}else if(InClass == cCLASSEQ.B)
				{
					Debug.Log("b min :"+eClassLv.S_MIN+chapterlevel);
					Debug.Log("b max :"+eClassLv.S_MIN+chapterlevel);
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(1,20),eParts.WING,false,false);
				}
				parts.bNewOne = true;
				// Wing items go to SlotPartItem_Wing of entry 0, the only slot list entry these
				// methods write to.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Wing.Add(parts);
				break;

			case eParts.WEAPON:
				// Upper bounds are exclusive: with chapter level 0, S gives 76 to 99, A 51 to 75
				// and B 26 to 50; S is the only grade that passes true for both flags.
				if(InClass == cCLASSEQ.S)
				{
					Debug.Log("s min :"+eClassLv.S_MIN+chapterlevel);
					Debug.Log("s max :"+eClassLv.S_MIN+chapterlevel);
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(76+chapterlevel,100+chapterlevel),eParts.WEAPON,true,true);
				}
				else if(InClass == cCLASSEQ.A)
				{
					Debug.Log("a min :"+eClassLv.S_MIN+chapterlevel);
					Debug.Log("a max :"+eClassLv.S_MIN+chapterlevel);
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.WEAPON,false,false);
				}else if(InClass == cCLASSEQ.B)
				{
					Debug.Log("b min :"+eClassLv.S_MIN+chapterlevel);
					Debug.Log("b max :"+eClassLv.S_MIN+chapterlevel);
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(26+chapterlevel,51+chapterlevel),eParts.WEAPON,false,false);
				}
				// The item is flagged new before it is appended to the weapon list, which the
				// three-weapon method also fills.
				parts.bNewOne = true;
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_WP.Add(parts);
				break;
			case eParts.HELMET:
				if(InClass == cCLASSEQ.S)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(76+chapterlevel,100+chapterlevel),eParts.HELMET,true,true);
				}
				else if(InClass == cCLASSEQ.A)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.HELMET,false,false);
				}
				else if(InClass == cCLASSEQ.B)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(26+chapterlevel,51+chapterlevel),eParts.HELMET,false,false);
				}
				parts.bNewOne = true;
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Helmet.Add(parts);
				break;
			
			case eParts.SHOULDER:
				if(InClass == cCLASSEQ.S)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(76+chapterlevel,100+chapterlevel),eParts.SHOULDER,true,true);
				}
				else if(InClass == cCLASSEQ.A)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.SHOULDER,false,false);
				}
				else if(InClass == cCLASSEQ.B)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(26+chapterlevel,51+chapterlevel),eParts.SHOULDER,false,false);
				}
				parts.bNewOne = true;
				Debug.Log("parts>>>>"+parts);
				// SHOULDER items are stored in SlotPartItem_Soulder.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Soulder.Add(parts);
				break;
			case eParts.ARMOR:
				if(InClass == cCLASSEQ.S)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(76+chapterlevel,100+chapterlevel),eParts.ARMOR,true,true);
				}
				else if(InClass == cCLASSEQ.A)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.ARMOR,false,false);
				}
				else if(InClass == cCLASSEQ.B)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(26+chapterlevel,51+chapterlevel),eParts.ARMOR,false,false);
				}
				parts.bNewOne = true;
				// ARMOR items are stored in the pants list, matching the ItemPants table
				// ShowOnlyImage reads for ARMOR.
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Pants.Add(parts);
				
				break;
			case eParts.SHIELD:
				if(InClass == cCLASSEQ.S)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(76+chapterlevel,100+chapterlevel),eParts.SHIELD,true,true);
				}
				else if(InClass == cCLASSEQ.A)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.SHIELD,false,false);
				}
				else if(InClass == cCLASSEQ.B)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(26+chapterlevel,51+chapterlevel),eParts.SHIELD,false,false);
				}
				parts.bNewOne = true;
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Shield.Add(parts);
				break;
			case eParts.FOOT:
				if(InClass == cCLASSEQ.S)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(76+chapterlevel,100+chapterlevel),eParts.FOOT,true,true);
				}
				else if(InClass == cCLASSEQ.A)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.FOOT,false,false);
				}
				else if(InClass == cCLASSEQ.B)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(26+chapterlevel,51+chapterlevel),eParts.FOOT,false,false);
				}
				parts.bNewOne = true;
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Foot.Add(parts);
				break;
			case eParts.NECKLARE:
				if(InClass == cCLASSEQ.S)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(76+chapterlevel,100+chapterlevel),eParts.NECKLARE,true,true);
				}
				else if(InClass == cCLASSEQ.A)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.NECKLARE,false,false);
				}
				else if(InClass == cCLASSEQ.B)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(26+chapterlevel,51+chapterlevel),eParts.NECKLARE,false,false);
				}
				parts.bNewOne = true;
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Necklare.Add(parts);
				break;	
			case eParts.RING:
				if(InClass == cCLASSEQ.S)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(76+chapterlevel,100+chapterlevel),eParts.RING,true,true);
				}
				else if(InClass == cCLASSEQ.A)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.RING,false,false);
				}
				else if(InClass == cCLASSEQ.B)
				{
					parts =DHUtility.OnCreateBasicPartsItem(Random.Range(26+chapterlevel,51+chapterlevel),eParts.RING,false,false);
				}
				parts.bNewOne = true;
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_Ring.Add(parts);
				break;	
			
			default:
				Debug.LogError ("=====================Critical error ===:" + InPart);
				break;
			}

		// The icon is set only after the item is stored and uses the created item's own name, so
		// the icon shown is the item actually granted.
		switch(InCount)
		{
		case 0:
			m_sprSelected_EqupItem1.spriteName = parts.Item_Name;
			break;
		case 1:
			m_sprSelected_EqupItem2.spriteName = parts.Item_Name;
			break;
		case 2:
			m_sprSelected_EqupItem3.spriteName = parts.Item_Name;
			break;
		default :
			Debug.LogError("=======CRITICAL IMG ERRRO==============");
			break;
		}
	}


	/// <summary>
	///  3개 프리미엄 장비 추가.
	/// </summary>
	/// <param name="Inpart">Inpart.</param>
	/// <param name="m_uiatlas">M_uiatlas.</param>
	/// <param name="strTitle">String title.</param>
	/// <param name="strCelebrate">String celebrate.</param>
	/// <param name="strOk">String ok.</param>
	/// <param name="bClassA">If set to <c>true</c> b class a.</param>
	/// 
	public void ShowPreminumFor3EAWeponResult(eParts Inpart,UIAtlas m_uiatlas,string strTitle,string  strCelebrate,string strOk,bool bClassA=false)
	{
		// One atlas serves all three slots, since all three items are weapons.
		m_sprSelected_EqupItem1.atlas = m_uiatlas;
		m_sprSelected_EqupItem2.atlas = m_uiatlas;
		m_sprSelected_EqupItem3.atlas = m_uiatlas;

		// Only the last of these draws is kept; rndnum ends as 0, 1 or 2 and picks the slot that
		// shows part1.
		int rndnum = Random.Range(0,3);
		for(int i=0; i<3; i++)
		{
			rndnum = Random.Range(0,3);
		}
		
		//타이틀 출처리.
		m_uiTitle.text = strTitle;	
		m_uiCelebrateMsg.text =strCelebrate;	
		m_uisure.text = strOk;            
		m_sprTitle.spriteName = "button_weapon";	//상단에 타이틀. 무기든.
		

		PartsItem part1,part2,part3;
		// Same chapter level read as in the helpers, so these weapons fall in the same bands.
		int chapterlevel = DHUtilityItem.GetChapterLevel(TPlayerPrefs.GetInt("max_chap_normal",0));

        // part1 is the top item: S with both flags true normally, or A when bClassA is set; part2
        // and part3 are always A, and all three are granted to the weapon list before anything is
        // drawn.
        if(bClassA)  part1=DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.WEAPON,false,false);	
		else part1=DHUtility.OnCreateBasicPartsItem(Random.Range(76+chapterlevel,100+chapterlevel),eParts.WEAPON,true,true);	
		part1.bNewOne = true;
		SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_WP.Add(part1);	
		
		part2=DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.WEAPON,false,false);		
		part2.bNewOne = true;
		SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_WP.Add(part2);	
		
		part3=DHUtility.OnCreateBasicPartsItem(Random.Range(51+chapterlevel,76+chapterlevel),eParts.WEAPON,false,false);	
		part3.bNewOne = true;
		SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[0].SlotPartItem_WP.Add(part3);


		//해보드.
		m_sprSelected_EqupItem1.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem2.transform.localScale = Vector3.one;
		m_sprSelected_EqupItem3.transform.localScale = Vector3.one;
		

		FXSelcted1.SetActive(false);
		FXSelcted2.SetActive(false);
		FXSelcted3.SetActive(false);
		
		// part1 lands in slot rndnum + 1 and the other two fill the rest: 0 shows parts 1,2,3; 1
		// shows 2,1,3; 2 shows 2,3,1. Badges come from each item's item_Grade via GetSprClassName,
		// not from fixed names.
		switch (rndnum)
		{
		case 0:
			m_sprSelected_EqupItem1.spriteName = part1.Item_Name;
			m_sprColorOfLevel1.spriteName = DHReInforce.GetSprClassName(part1.item_Grade, false);	
			m_sprSelected_EqupItem2.spriteName = part2.Item_Name;
			m_sprColorOfLevel2.spriteName = DHReInforce.GetSprClassName(part2.item_Grade, false);	
			m_sprSelected_EqupItem3.spriteName = part3.Item_Name;
			m_sprColorOfLevel3.spriteName = DHReInforce.GetSprClassName(part3.item_Grade, false);	
			break;
		case 1:
			m_sprSelected_EqupItem1.spriteName = part2.Item_Name;
			m_sprColorOfLevel1.spriteName = DHReInforce.GetSprClassName(part2.item_Grade, false);	
			m_sprSelected_EqupItem2.spriteName = part1.Item_Name;
			m_sprColorOfLevel2.spriteName = DHReInforce.GetSprClassName(part1.item_Grade, false);	
			m_sprSelected_EqupItem3.spriteName = part3.Item_Name;
			m_sprColorOfLevel3.spriteName = DHReInforce.GetSprClassName(part3.item_Grade, false);	
			break;
		case 2:
			m_sprSelected_EqupItem1.spriteName = part2.Item_Name;
			m_sprColorOfLevel1.spriteName = DHReInforce.GetSprClassName(part2.item_Grade, false);	
			m_sprSelected_EqupItem2.spriteName = part3.Item_Name;
			m_sprColorOfLevel2.spriteName = DHReInforce.GetSprClassName(part3.item_Grade, false);	
			m_sprSelected_EqupItem3.spriteName = part1.Item_Name;
			m_sprColorOfLevel3.spriteName = DHReInforce.GetSprClassName(part1.item_Grade, false);	
			break;
		}
		

		
	} 

	
}
