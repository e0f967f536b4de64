/*
 * Dungeon scene controller: on initialization it activates the pooled main camera and loads CSV
 * data, and it routes button and joystick control events to the player controller.
 */
using UnityEngine;

public class DHDungueonManager : DHUIScene 
{
	public string m_SoundName;
	protected override void Initialize()
	{
		eID eIDCurrent											= SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ 0 ];

		m_PoolManager.SetObjectList( eID.MAIN_CAMERA,											true );
		SingltonBase<DHGlobal>.Instance.LoadCSVData();		
	}
	public override void OnEventHandler( DHControl e )
	{
		switch( e.m_EventType )
		{
		case eEventType.BUTTON:	m_PlayerController.OnButtonControl( e );												break;
		case eEventType.JOYSTIC: m_PlayerController.OnJoysticControl( e );													break;
		}
	}
	public override void SetBakedLightMap()
	{
	}
}
