/*
 * Spawns an arrow at m_LeftFinger for a skeleton archer, aims it at the current player and gives
 * it this enemy's ranged damage. No arrow is spawned while the player controller reports the
 * player dead. The pool and controller references are cached in Start and refetched when null.
 */
using UnityEngine;

public class DHEnemySkeletonArcherFunction : MonoBehaviour {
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
        // Refetching here covers a shot that comes before Start has set the references.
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
            GameObject go = (GameObject)Instantiate(PoolManager.GetObjectList(eID.FX_ARROW_ENEMY), Vector3.zero, Quaternion.identity);
            go.transform.position = m_LeftFinger.position;
            go.transform.rotation = m_LeftFinger.rotation;
            go.SetActive(true);
            Vector3 dircetion = m_LeftFinger.parent.forward;
            // The aim is the current player's transform, and this enemy is passed as the attacker.
            go.GetComponent<DHEnemyArcherFire>().SetDirection(m_LeftFinger.forward, DHUIScene.DungeonManager.m_PlayerList[(int)DHGlobal.g_CurrentPlayerIndex].transform , transform);
            // Damage comes from m_DistanceDemage of the DHEnemy_Skeleton_Archer on this same
            // GameObject, so that component must be present.
            go.GetComponent<DHEnemyArcherFire>().SetDemage(transform.GetComponent<DHEnemy_Skeleton_Archer>().m_DistanceDemage);
        }
    }
    
}
