/*
 * Shows or hides a lock sprite on a character-select button according to which player slots are
 * open in the global slot info, and hides the arrow object at start; ArrowSetActive lets other
 * code show it later. The WARLOCK button reads slot index 2 and the ARCHER button slot index 1;
 * any other ID is drawn unlocked.
 */
using UnityEngine;

public class DHButtonPos : MonoBehaviour 
{
    public UISprite m_Lock
        = null;
    public eID m_eID
        = eID.NONE;
    public GameObject m_BtnArrow = null;

	// Use this for initialization
	void Start () 
    {
        // Every branch hides the arrow and only the lock sprite differs; m_Lock may be unassigned
        // so it is null-checked, while m_BtnArrow is not.
        if (m_eID == eID.WARLOCK)
        {
            if (!SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_OpenSlots[2])
            {
                if (m_Lock != null)
                    m_Lock.enabled = true;

                m_BtnArrow.SetActive(false);
            }
            else
            {
                if (m_Lock != null)
                    m_Lock.enabled = false;

                m_BtnArrow.SetActive(false);
            }
        }
        else if (m_eID == eID.ARCHER)
        {
            if (!SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_OpenSlots[1])
            {
                if (m_Lock != null)
                    m_Lock.enabled = true;

                m_BtnArrow.SetActive(false);
            }
            else
            {
                if (m_Lock != null)
                    m_Lock.enabled = false;

                m_BtnArrow.SetActive(false);
            }
        }
        else
        {
            if (m_Lock != null)
                m_Lock.enabled = false;
            m_BtnArrow.SetActive(false);
        }
    }

    void OnEnable()
    {

    }
    // Update is called once per frame
    void Update () 
    {
	    
	}
    public void ArrowSetActive(bool InTrue)
    {
        m_BtnArrow.SetActive(InTrue);
    }
}
