/*
 * A touch joystick that follows the finger. When a touch begins inside the allowed screen area, it
 * moves its parent transform to that point and fades the sprite in. The first such finger becomes
 * the owner, and while that finger moves, the handle is placed at its origin plus the offset. When
 * the finger lifts, or when no touch is left, it hides and resets. OnTestForPC runs the same steps
 * with the left mouse button, using finger id 1. While the game is over, every update only resets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NetLib;
using P31RestKit;
using DungeonDLL;

[AddComponentMenu("NGUI/Interaction/JoyStick")]
public class BWJoystics : DHJoysticBase
{
	public eID m_eID = eID.JOYSTIC;
	public eEventType	m_EVentType = eEventType.JOYSTIC;
	public GameObject FxRing;

	/// <summary>
	/// When true, PerformUPdate resets the stick every frame and reads no input.
	/// </summary>
	private	bool			m_bGameOver = false;							
	public	Vector2			vec2dPosition = Vector2.zero;
	public	Transform 		m_OffsetTransform;
	public	UISprite		m_UIJoystic;
	
	public Camera m_Camera;
	
	public UIWidget[] widgetsToFade;
	public float fadeOutDelay = 1.0f;
	/// <summary>
	/// The alpha the sprite fades down to when hidden. Showing always tweens the alpha up to 1.
	/// </summary>
	public float fadeOutAlpha = 0.2f;				// 조이스틱의 Alpha 값
	
	
	//***********************************************
	//	TouchScreen을 처리하는 함수
	//***********************************************
	protected override void InitOriginValues ()
	{
		m_vMousedeltaPosition = new Vector2(0.0f, 0.0f);
		m_vMousePosition = new Vector2(0.0f, 0.0f); 
		
		// Moving this parent moves the whole stick to the touch point. Reset puts it back at local
		// zero.
		m_OffsetTransform = transform.parent;
		
		// Init Alpha value
		Color color = m_UIJoystic.color;
		m_UIJoystic.color = color;
		
		// m_Camera replaces the collider camera unless that camera is named "UICamera", and only
		// when m_Camera is set.
		if( !m_colliderCamera.name.Equals("UICamera") && (null != m_Camera) )
			m_colliderCamera = m_Camera;
		
		SetGameOver(false);
		
	    // Registered under m_eID and m_EVentType. OnExit removes it with the same pair.
	    SingltonBase<PNGUIEventManager>.Instance.AddListener (m_eID, this.gameObject, m_EVentType); 
	}
	
	protected override void OnExit ()		
	{
		SingltonBase<PNGUIEventManager>.Instance.RemoveListener (m_eID, m_EVentType); 
	}

	//***** AlphaValue를 이용하여 차례차례 사라진다 ***** 	
	IEnumerator fadeOutJoystick( bool bShow )
	{
		Color JoysticColor = m_UIJoystic.color;
		
		if( bShow )
		{
			JoysticColor.a = 1.0f;
			TweenColor.Begin( m_UIJoystic.gameObject, 0.2f, JoysticColor ).method = UITweener.Method.BounceOut;
		}
		else
		{
			// Hiding starts a frame later and takes 0.3 s. Showing starts at once and takes 0.2 s.
			yield return new WaitForEndOfFrame();
			JoysticColor.a = fadeOutAlpha;
			TweenColor.Begin( m_UIJoystic.gameObject, 0.3f, JoysticColor ).method = UITweener.Method.EaseOut;
		}

	}

	// 캐릭의 Status( 게임오버...)
	public void SetGameOver( bool istrue )
	{
		m_bGameOver = istrue;
	}
	
	//***********************************************
	protected override void ResetJoystick()
	{
		m_bLatchFinger					= false;
		// -1 means no finger owns the stick, so the next Began touch in the area can take
		// ownership.
		m_iLastfingerid					= -1;
		vec2dPosition					= Vector2.zero;
		
		SetPosition( colliderObject, m_vMovingPartOrigin );
		m_OffsetTransform.localPosition = Vector3.zero;
		
		return;
	}
	
	protected override bool isColliding( Vector2 tw )
	{
		return base.AABBContains( tw );
	}

	protected override void ProcessTouch( Vector2 tw )
	{
		// Keeps the touch start in both world and screen coordinates.
		m_vtouchOrigin = m_colliderCamera.ScreenToWorldPoint( tw );
		
		m_vtouchOriginScreen.x = tw.x;
		m_vtouchOriginScreen.y = tw.y;
		
		return;
	}
	
	protected override void SetPosition( GameObject go, Vector3 vec)
	{
		// Only x and y change. The object keeps its current z.
		go.transform.localPosition = new Vector3( vec.x, vec.y,go.transform.localPosition.z );

		return;
	}

	protected override void PerformUPdate() 
	{
		if( m_bGameOver )
		{
			ResetJoystick();
			return;	
		}
		
		OnDevice ();
		return;
	}


	//***** Main함수에서 호출 *****
	//***** Game Script에서 이용 ****
	protected override void OnDevice()
	{
		int touchcount = Input.touchCount;
		
		// If every finger is lifted, the stick snaps back on the same frame.
		if( touchcount == 0 )
		{
			ResetJoystick();
			return;
		} 
		else
		{
			for( int i = 0 ; i < touchcount ; i ++ )
			{
				Touch touch = Input.GetTouch( i );
				
				if( touch.phase == TouchPhase.Began )
				{
					
					// Any Began touch in the area moves and shows the stick, even a second finger
					// while another finger owns it.
					if( isArea( touch.position.x,touch.position.y ) )
					{
						m_bLatchFinger = true;
						UpdateDelta( touch );
						
					    Vector2 vtemp = m_colliderCamera.ScreenToWorldPoint( touch.position ); 
						
						m_OffsetTransform.position = new Vector3( vtemp.x,vtemp.y,0.0f );
						
						SetSprite( true );
					}
					
					
					// Ownership goes only to a latched touch while no finger owns the stick, so a
					// second finger cannot take the handle.
					if( m_bLatchFinger && m_iLastfingerid == -1 && m_iLastfingerid != touch.fingerId ) 
					{
						m_iLastfingerid = touch.fingerId;
						ProcessTouch( new Vector2( touch.position.x, touch.position.y ) );
					}
				}
				
				else if( touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary )
				{
					// Touches from fingers that don't own the stick are ignored while they move.
					if( m_iLastfingerid == touch.fingerId )
					{
						UpdateDelta( touch );
						
						Vector3 vMovePosition = new Vector3( m_vMovingPartOrigin.x + m_vmovingPartOffset.x,
						m_vMovingPartOrigin.y + m_vmovingPartOffset.y,
						colliderObject.transform.position.z 
						);
						
						SetPosition( colliderObject, vMovePosition );
						
					}
				}
				else if( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled )
				{
					if( m_iLastfingerid == touch.fingerId )
					{
						SetSprite( false );
						
						if( m_bLatchFinger )
						{
							UpdateDelta( touch );
						}
						
						ResetJoystick();
					}
				}
				
			}
			
		}
	
		return;
		
	}
	
	public void SetSprite( bool isShow )
	{
		StartCoroutine( fadeOutJoystick( isShow ) );
	}

	bool isArea( float Xpos,float Ypos )
	{
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN )
		{
			// For example, on a 1080-wide screen town mode accepts x ≤ 540. Other modes accept x ≤
			// 324 and also need y below Screen.height − 100.
			if ( Xpos <= Screen.width/2 )
				return true;
			else
				return false;	
		}
		else
		{
			if( Xpos <= Screen.width * 0.3 && Ypos < Screen.height - 100 ) // 하단의 SelectWindow 클릭 안되게
				return true;
			else 
				return false;		
		}
	}
	
	//*********************************************************
	//	PC에서 테스트시 마우스 클릭을 조이스틱으로 받아들이는 함수
	//*********************************************************
	protected override void OnTestForPC()
	{	
		if( Input.GetMouseButtonDown(0) )
		{
			if( isArea( Input.mousePosition.x,Input.mousePosition.y ) )
			{
				if( null == m_colliderCamera )
					return;
				
				m_bLatchFinger = true;
				// m_dhTouch is given touch phases so the mouse can use the same UpdateDelta path
				// as touches.
				m_dhTouch.phase = TouchPhase.Began;

				Vector2 vtemp = m_colliderCamera.ScreenToWorldPoint( Input.mousePosition ); 
				
				m_OffsetTransform.position = new Vector3( vtemp.x,vtemp.y,0.0f );
				SetSprite( true );
			}

			if( m_bLatchFinger && m_iLastfingerid == -1 && m_iLastfingerid != 1 ) //-1은 invalid 1은 mouse
			{
				m_iLastfingerid = 1;
				ProcessTouch( Input.mousePosition );
				UpdateDelta( Input.mousePosition, m_dhTouch );
			}
		}
		else if( Input.GetMouseButton(0) )
		{
			if( m_iLastfingerid == 1 )
			{
				// The delta is measured from the position stored at the end of the last drag
				// frame.
				m_vMousedeltaPosition.x = Input.mousePosition.x - m_vMousePosition.x;
				m_vMousedeltaPosition.y = Input.mousePosition.y - m_vMousePosition.y;				
				
				m_dhTouch.phase = TouchPhase.Moved;
				UpdateDelta( Input.mousePosition, m_dhTouch );
				
				Vector3 vMovePosition = new Vector3( m_vMovingPartOrigin.x + m_vmovingPartOffset.x,
													 m_vMovingPartOrigin.y + m_vmovingPartOffset.y,
													 colliderObject.transform.position.z 
													);
				
				SetPosition( colliderObject, vMovePosition );
				
				m_vMousePosition.x = (int)Input.mousePosition.x; // 이렇게 하지 않으면... 포인터가 움직임.
				m_vMousePosition.y = (int)Input.mousePosition.y;
			}
		}
		else if( Input.GetMouseButtonUp(0) )
		{
			// Unlike the touch path, releasing the button always hides and resets, without
			// checking which finger owns the stick.
			SetSprite( false );
			m_dhTouch.phase = TouchPhase.Ended;
			if( m_bLatchFinger )
				UpdateDelta( Input.mousePosition, m_dhTouch );
			
			ResetJoystick();
		}
		return;
	}
}
