/*
 * Base MonoBehaviour for the game's menu managers. Unity's Awake, Start and OnDestroy only forward
 * to the virtual OnAwake, OnStart and OnExitGameObject hooks, which subclasses override. OnAwake
 * spawns the UI sound object only while DHGlobal's g_bMenuScene flag is still false;
 * DHUISoundManager.OnEnable sets that flag. Pausing or quitting the app saves all global data.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
/// <summary>
/// 게임에서 사용되는 메뉴 매니저들 Base Object
/// </summary>
public class DHUIManagerBase : MonoBehaviour {

    /*===================================================================================
    Virtual Func
    ===================================================================================*/

    private void Awake()
    {
        OnAwake();
    }

    private void Start()
    {
        OnStart();
    }

    private void OnDestroy()
    {
        OnExitGameObject();
    }

    public virtual void OnStageTutotialStart()
    {
        
    }
    /// <summary>
    /// 게임 사운드
    /// </summary>
    protected void OnCreateSound()
    {
        GameObject newSNDManager = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UISoundManager"), new Vector3(0f, 0f, 0f), Quaternion.identity);
        // Unity adds a "(Clone)" suffix to the names of instantiated copies, so the plain name is
        // set again here.
        newSNDManager.name = "UISoundManager";               
    }

    public virtual void PushActiveButtuon() { }
    public virtual void PushPassiveveButtuon() { }

    private void Update()
    {

    }

    protected bool m_bNoTouchScreen;


    protected virtual void OnAwake()
    {
        // menu 일때 OnGameStart OnStageStart에서는 실행 X SetupChangeStage 에서 로딩 
        if (!SingltonBase<DHGlobal>.Instance.g_bMenuScene)
        {
            OnCreateSound();
        }
        // This runs on every awake, whatever the flag, so each manager resets the mode to
        // SINGLE_MENU.
        SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE_MENU;
    }
    protected virtual void OnStart()
    {
        
    }

    protected virtual void OnExitGameObject()
    {
        
    }

    protected void OnApplicationPause(bool pauseStatus) 
    {
        if (pauseStatus)
        {
            SingltonBase<DHGlobal>.Instance.SaveDataAll();
        }
        else
        {
            Debug.Log("go to Foreground");
        }

        // static timer onpause,onresume        
        DHStaminaTimer.OnPauseTimer(pauseStatus);
        // Both timers get the pause state in either direction, and on pause they get it after the
        // save.
        DHMissionManager.OnMissionPauseTimer(pauseStatus);
    }

    /// <summary>
    /// Android 어플 종료시 호출 ( 진짜 어플 종료 )
    /// </summary>
    protected void OnApplicationQuit()
    {           
        SingltonBase<DHGlobal>.Instance.SaveDataAll();
    }
}
