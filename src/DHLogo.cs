/*
 * Hides m_objLv, then after 1.2 seconds sends a first-time visitor, tracked by the saved Visitor
 * flag, to WarnningScene and everyone else to DHTitleScene, through the short loader scene.
 */
using UnityEngine;
using System.Collections;

public class DHLogo : MonoBehaviour
{
	public GameObject m_objLv;
	// Use this for initialization
	void Start ()
	{
		m_objLv.SetActive ( false );
		StartCoroutine( "OnLogoStart" );
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public IEnumerator OnLogoStart()
	{
		yield return new WaitForSeconds(1.2f);
		if( !TPlayerPrefs.GetBool("Visitor",false) )
		{
			// The flag is saved before leaving, so only the first launch goes to the warning
			// scene.
			TPlayerPrefs.SetBool("Visitor", true);
			TPlayerPrefs.Save();
			MoveDirectScene("WarnningScene");
		}
		else
		{
			MoveDirectScene("DHTitleScene");
		}
	}
	
	void MoveDirectScene( string SceneName )
	{
		// Keeps the outgoing name as the previous scene, then additively loads DHShortLoaderScene,
		// which reads the new target name.
		DHGlobal.m_PrevLoadingSceneName = DHGlobal.m_LoadingSceneName ;
		DHGlobal.m_LoadingSceneName = SceneName;
		Application.LoadLevelAdditive("DHShortLoaderScene");
	}

}
