/*
 * Spawns an enemy arrow at m_LeftFinger and aims it at the current player. Nothing is spawned
 * while the player controller reports the player dead. Start caches the pool and controller, and
 * OnDefaultArrowFire refetches them when they are still null.
 */
using UnityEngine;

public class DHEnemyGoblinArcherFunction : MonoBehaviour {
    public Transform m_LeftFinger;
    public DHPoolBase PoolManager;
    Transform m_Transform;

    DHControlBase DhControlerBase;
    // Use this for initialization
    void Start()
    {
            PoolManager = DHUIScene.DungeonManager.m_PoolManager;
            m_Transform = transform;
            DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;
    }

    void OnDefaultArrowFire(int iOn)
    {
        // These null checks let a shot fire even if it comes before Start has filled the
        // references.
        if (PoolManager == null)
        {
            PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
        if (DhControlerBase == null)
        {
            DhControlerBase = DHUIScene.DungeonManager.m_PlayerController;
        }
        if (DhControlerBase.m_bPlayerDead == false)
        {
            // The arrow is created from the pooled prefab, then moved to the finger's position and
            // rotation before it is activated.
            GameObject go = (GameObject)Instantiate(PoolManager.GetObjectList(eID.FX_ARROW_ENEMY), Vector3.zero, Quaternion.identity);
            go.transform.position = m_LeftFinger.position;
            go.transform.rotation = m_LeftFinger.rotation;
            
            go.SetActive(true);
            
            Vector3 dircetion = m_LeftFinger.parent.forward;
            // The arrow aims at the player chosen by DHGlobal.g_CurrentPlayerIndex, and this
            // enemy's transform is passed as the attacker for hit messages.
            go.GetComponent<DHEnemyArcherFire>().SetDirection(m_LeftFinger.forward, DHUIScene.DungeonManager.m_PlayerList[(int)DHGlobal.g_CurrentPlayerIndex].transform , transform);
        }
    }
    
}
