/*
 * Lobby option menu binding three UIToggles to saved preferences. Start registers four names with
 * LVEventListener, matching the handler methods below, and loads the ON_SND_BGM, ON_SND_EF and
 * ON_VIB_ON flags into the toggles; OnDestroy removes the same four names. The sound handlers save
 * their toggle and post a player event, the vibration handler saves its toggle and vibrates once
 * when switched on, and the exit handler re-enables menu colliders and hides the menu.
 */
using UnityEngine;
using DungeonDLL;

public class DHLobbyMenuOption : MonoBehaviour, ISoundMessage
{
    public GameObject m_BGSound         = null;
    public GameObject m_FXSound         = null;
    public GameObject m_Vibration = null;
    public GameObject m_OptionMenu = null;

    /// <summary>
    /// Wraps this object and a new event of the given type in a Noti_Player and posts it on
    /// PLAYER_NOTIFICATION.
    /// </summary>
    public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
    {
        Noti_Player player = new Noti_Player();
        player.player = this.gameObject;
        player.playerEvent = DHPlayerEvent.Create(EventType);

        DungeonDLL.DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", player);
    }

	void Start () 
    {
        LVEventListener.AddListener("OnSettinfBGSnd", this);
        LVEventListener.AddListener("OnSettinfFXSnd", this);
        LVEventListener.AddListener("ON_VIB_ON", this);
        LVEventListener.AddListener("BTN_ExitOption", this);

        // Missing preferences read as false, so all three toggles start off on first run.
        m_BGSound.GetComponent<UIToggle>().value    = TPlayerPrefs.GetBool("ON_SND_BGM", false);
        m_FXSound.GetComponent<UIToggle>().value    = TPlayerPrefs.GetBool("ON_SND_EF", false);
        m_Vibration.GetComponent<UIToggle>().value       = TPlayerPrefs.GetBool("ON_VIB_ON", false);

    }

    void OnDestroy()
    {
        LVEventListener.RemoveListener("OnSettinfBGSnd", this);
        LVEventListener.RemoveListener("OnSettinfFXSnd", this);
        LVEventListener.RemoveListener("ON_VIB_ON", this);
        LVEventListener.RemoveListener("BTN_ExitOption", this);
    }

    void OnSettinfBGSnd()
    {
        TPlayerPrefs.SetBool("ON_SND_BGM", m_BGSound.GetComponent<UIToggle>().value);

        OnSendMessageToEventProcess(DHPlayerEvent.Type.BG_SOUND_ON_OFF);
    }

    void OnSettinfFXSnd()
    {
        TPlayerPrefs.SetBool("ON_SND_EF", m_FXSound.GetComponent<UIToggle>().value);
        
        OnSendMessageToEventProcess(DHPlayerEvent.Type.FX_SOUND_ON_OFF);
    }

    void ON_VIB_ON()
    {

        TPlayerPrefs.SetBool("ON_VIB_ON", m_Vibration.GetComponent<UIToggle>().value);
        
        if( m_Vibration.GetComponent<UIToggle>().value == true )
        {
            SingltonBase<DHGlobal>.Instance.OnVibrate();
        }
    }
    void BTN_ExitOption()
    {
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMenuUIColliderOnOff", true );
        m_OptionMenu.SetActive(false);
    }

	void Update () 
    {
	
	}
}
