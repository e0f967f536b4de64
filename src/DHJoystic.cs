/*
 * Drives an on-screen virtual joystick from device touches, or from the left mouse button in the
 * PC path, by overriding DHJoysticBase hooks. PerformUPdate forwards to OnDevice unless
 * SetGameOver(true) was called. A touch that begins inside isArea latches the joystick, moves the
 * parent offset transform to the touch point and fades the sprite in. Only one finger id is
 * tracked at a time. Its moves place colliderObject at the origin plus m_vmovingPartOffset, and
 * its end fades the sprite out and calls ResetJoystick.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;

[AddComponentMenu("PanCake/Joystic")]
public class DHJoystic : DHJoysticBase
{
	public GameObject FxRing;
	/// <summary>
	/// When true, PerformUPdate returns before OnDevice, so touches are ignored until
	/// SetGameOver(false); InitOriginValues clears it.
	/// </summary>
	bool m_bGameOver = false;
	
	public Vector2 vec2dPosition = Vector2.zero;
	/// <summary>
	/// Set to the parent transform in InitOriginValues; a new touch moves this parent, so the
	/// joystick appears where the finger lands.
	/// </summary>
	public Transform m_OffsetTransform = null;
	public eID			m_eID = eID.JOYSTIC ;
	public eEventType	m_EVentType = eEventType.JOYSTIC ;
	
	public UISprite		m_UIJoystic = null ;
	
	
	public float fadeOutDelay = 1f;
	/// <summary>
	/// Alpha the sprite tweens to when hidden; the shown alpha is fixed at 1.
	/// </summary>
	public float fadeOutAlpha = 0.2f;
	public UIWidget[] widgetsToFade;	
	
	/// <summary>
	/// Clears the mouse tracking vectors, binds the offset transform, clears game over and
	/// registers this object as a listener for m_eID and m_EVentType, which OnExit removes.
	/// </summary>
	protected override void InitOriginValues ()
	{
		m_vMousedeltaPosition = new Vector2( 0f , 0f );
		m_vMousePosition = new Vector2( 0f , 0f );
		
		// 조이스틱 offset Position Transform
		m_OffsetTransform = transform.parent ;
		
		Color jsColor = m_UIJoystic.color ;
		m_UIJoystic.color = jsColor ;
		
		SetGameOver(false);
		
		SingltonBase<PNGUIEventManager>.Instance.AddListener( m_eID, this.gameObject, m_EVentType );
	}
	
	protected override void OnExit ()
	{
		SingltonBase<PNGUIEventManager>.Instance.RemoveListener( m_eID, m_EVentType );
		
	}
	
	
	/// <summary>
	/// Keeps the sprite's RGB and only changes alpha: show tweens to 1 over 0.2 s with a bounce,
	/// hide waits to the end of the frame, then tweens to fadeOutAlpha over 0.3 s.
	/// </summary>
	IEnumerator fadeOutJoystick(bool bShow)
	{
		Color JoysticColor =  m_UIJoystic.color ;
		
		if( bShow == true )
		{
			JoysticColor.a = 1f ;
			TweenColor.Begin( m_UIJoystic.gameObject, .2f, JoysticColor ).method = UITweener.Method.BounceOut;
		}
		else
		{
			yield return new WaitForEndOfFrame();
			JoysticColor.a = fadeOutAlpha ;
			TweenColor.Begin( m_UIJoystic.gameObject, .3f, JoysticColor ).method = UITweener.Method.EaseOut;
		}
	}
	
	
	public void SetGameOver(bool istrue)
	{
		m_bGameOver = istrue;
	}
	
	/// <summary>
	/// Unlatches, frees the tracked finger (-1 means none) and snaps colliderObject back to
	/// m_vMovingPartOrigin; runs on every frame with no touches and when the tracked touch ends.
	/// </summary>
	protected override void ResetJoystick ()
	{
		m_bLatchFinger = false;
		m_iLastfingerid = -1 ;
		vec2dPosition.Set(0f ,0f );
		
		SetPosition( this.colliderObject , m_vMovingPartOrigin );
	}
	
	protected override bool isColliding(Vector2 tw)
	{
		return AABBContains(tw);	
	}
	
	

	
	protected override void ProcessTouch ( Vector2 tw )
	{
		m_vtouchOrigin = m_colliderCamera.ScreenToWorldPoint(tw);
		
		m_vtouchOriginScreen.x = tw.x ;
		m_vtouchOriginScreen.y = tw.y ;
	}

	/// <summary>
	/// Writes only x and y into localPosition and keeps the object's current local z, so the z of
	/// the passed vector is ignored.
	/// </summary>
	protected override void SetPosition ( GameObject go , Vector3 vec )
	{
		go.transform.localPosition = new Vector3( vec.x , vec.y , go.transform.localPosition.z );
	}
	
	protected override void PerformUPdate ()
	{
		if (m_bGameOver)
		{
			return ;
		}
		
		OnDevice();
	}
	// 장비에서 터치인식 체크
	protected override void OnDevice ()
	{
		int fingerCount = Input.touchCount;
	
		if( fingerCount == 0 )
		{
			// 조이스틱 touch 초기화
			ResetJoystick();
		}
		else
		{
			for( int i = 0 ; i < fingerCount ; i++ )
			{
				Touch touch = Input.GetTouch(i);

				if ( touch.phase == TouchPhase.Began)
				{
					if (isArea(touch.position.x, touch.position.y) == true)
					{
						m_bLatchFinger = true;	
						UpdateDelta(touch);
						
						Vector2 vec2dPos = m_colliderCamera.ScreenToWorldPoint(touch.position);
						m_OffsetTransform.position = new Vector3( vec2dPos.x , vec2dPos.y , 0.0f );
						
						// Sprite Show
						SetSprite( true );
					}
					
					
					// The finger is claimed only when none is tracked, so a second finger
					// beginning in the area moves the offset transform but never replaces the
					// tracked id.
					if( m_bLatchFinger == true && m_iLastfingerid == -1 && m_iLastfingerid != touch.fingerId )
					{
						m_iLastfingerid = touch.fingerId;
						ProcessTouch( touch.position );
					}
				}
				else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
				{
					// Only the tracked finger moves the knob; touches from other fingers are
					// skipped.
					if ( m_iLastfingerid == touch.fingerId )
					{
						UpdateDelta(touch);
						// 조이스틱 사이즈 최대치 조절부분 실험
						Vector3 moveVec = new Vector3(m_vMovingPartOrigin.x + m_vmovingPartOffset.x,  m_vMovingPartOrigin.y + m_vmovingPartOffset.y, this.colliderObject.transform.position.z  );
						SetPosition( this.colliderObject , moveVec );
					}
				}
				else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					if ( m_iLastfingerid == touch.fingerId )
					{
						// Sprite Hide
						SetSprite( false );
						if( m_bLatchFinger == true)
						{
							UpdateDelta(touch);
						}
						ResetJoystick();
					}
				}
			}
		}
	}
	
	
	public void SetSprite( bool isShow )
	{
		StartCoroutine( fadeOutJoystick( isShow ) );
	}
	
	/// <summary>
	/// 타운에서 조이스틱 영역 제한
	/// _ 사유 : 가방 버튼 때문에
	/// </summary>
	bool isArea( float Xpos , float Ypos )
	{
		// In town the area is every x up to 200 pixels left of the right edge, with no y limit;
		// elsewhere it is the left half of the screen below a 100 pixel top strip. Example on
		// 1280x720: a town touch at x=1100 fails (limit 1080), and a dungeon touch at (600, 650)
		// fails because y must be under 620.
		if( SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.TOWN )
		{
			if( Xpos <= ( Screen.width - 200 )  )
			{
				return true;
			}
			return false;
		}
		else
		{
			if( Xpos <= ( Screen.width * 0.5 ) && Ypos < ( Screen.height - 100 )  )
			{
				return true;
			}
			return false;
		}
	}
	#region PC용
	/// <summary>
	/// Emulates a single touch with the left mouse button, using fixed finger id 1 and m_dhTouch's
	/// phase in place of a real Touch.
	/// </summary>
	protected override void OnTestForPC ()
	{
		if ( Input.GetMouseButtonDown(0) )
		{
			if (isArea(Input.mousePosition.x, Input.mousePosition.y) == true)
			{
				// 터치되었습니다.
				if( m_colliderCamera == null )
					return;
				
				m_bLatchFinger = true;
				m_dhTouch.phase = TouchPhase.Began ;
				
				Debug.Log( "m_colliderCamera:" + m_colliderCamera.name + "m_colliderCamera tag:" + m_colliderCamera.tag);
				Vector2 vec2dPos = m_colliderCamera.ScreenToWorldPoint(Input.mousePosition);
				m_OffsetTransform.position = new Vector3( vec2dPos.x , vec2dPos.y , 0.0f );
				
				// Sprite Show
				SetSprite( true );
			}
			
			
			if( m_bLatchFinger == true && m_iLastfingerid == -1 && m_iLastfingerid != 1 )
			{
				
				m_iLastfingerid = 1;
				ProcessTouch( Input.mousePosition);
				UpdateDelta( Input.mousePosition , m_dhTouch );
			}
		}
		else if( Input.GetMouseButton (0) )
		{
			if ( m_iLastfingerid == 1 )
			{
				// Delta is measured from the mouse position stored at the end of the previous held
				// frame.
				m_vMousedeltaPosition.x = Input.mousePosition.x - m_vMousePosition.x ;
				m_vMousedeltaPosition.y = Input.mousePosition.y - m_vMousePosition.y ;
				
				m_dhTouch.phase = TouchPhase.Moved ;
				UpdateDelta(  Input.mousePosition , m_dhTouch );
				
				// 조이스틱 사이즈 최대치 조절부분 실험
				Vector3 moveVec = new Vector3(m_vMovingPartOrigin.x + m_vmovingPartOffset.x,  m_vMovingPartOrigin.y + m_vmovingPartOffset.y, this.colliderObject.transform.position.z  );
				SetPosition( this.colliderObject , moveVec );
				
				// Stored truncated to whole pixels for the next frame's delta.
				m_vMousePosition.x = (int)Input.mousePosition.x ;
				m_vMousePosition.y = (int)Input.mousePosition.y ;
			}	
		}
		else if( Input.GetMouseButtonUp(0) )
		{
			
			// Sprite Hide
			SetSprite( false );
			
			// Any release hides the sprite and resets, whether or not the press had latched.
			m_dhTouch.phase = TouchPhase.Ended ;
			
			if( m_bLatchFinger == true)
			{
				UpdateDelta(  Input.mousePosition , m_dhTouch);
			}
			ResetJoystick();
		}
	}
	#endregion
}
