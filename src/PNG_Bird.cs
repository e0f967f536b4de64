/*
 * Plays a raven effect when the player enters this object's trigger. Start hides the effect and
 * subscribes the dungeon sound manager's handler to OnEventSound, and OnDestroy removes it. On a
 * Player-tagged entry it raises a shout sound. After m_delayTime seconds, OnBirdFlying shows the
 * effect and raises a flying sound.
 */
#region
using UnityEngine;
#endregion

public class PNG_Bird : MonoBehaviour {
    public UnityEngine.GameObject m_BirdFX;
	public float m_delayTime;

	// Use this for initialization
	void Start () {
        m_BirdFX.SetActive(false);
        OnEventSound += DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
	}

    // New DEFINE For Sound
    #region DEFINE_SOUND_SYSTEM
    public delegate void eIDDelegate(GameObject go, eID IneID);
    public eIDDelegate OnEventSound;
    #endregion

    void OnDestroy()
    {
        OnEventSound -= DHUIScene.DungeonManager.m_SoundManager.OnEventSound;
    }
	
    protected void OnTriggerEnter(Collider other)
    {

        if (other.tag == "Player")
        {
            OnEventSound(gameObject, eID.RAVEN_SHOUT);

			Invoke("OnBirdFlying", m_delayTime);
        }
    }

    protected void OnTriggerStay(Collider other)
    {
    }

    protected void OnTriggerExit(Collider other)
    {
    }

	void OnBirdFlying()
	{
		if (m_BirdFX != null )
		{
			m_BirdFX.SetActive(true);
			OnEventSound(gameObject, eID.RAVEN_FLYING);
		}
	}
}
