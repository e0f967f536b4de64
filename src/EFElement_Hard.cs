/*
 * Places a hard-mode obstacle at this marker. Start resolves the pool from the dungeon manager if
 * none is assigned. OnObtableCreate then clones the pool prefab chosen by m_eEquipOstacle at the
 * marker's position.
 */
using UnityEngine;

/// <summary>
/// With this attribute, Start and the gizmo also run in the editor, not only in play mode.
/// </summary>
[ExecuteInEditMode]
public class EFElement_Hard : MonoBehaviour 
{
    public DHPoolBase PoolManager;
    public eEquipOstacle m_eEquipOstacle;

    private Transform       m_CashTransform;
    private bool            m_bOnceTime;

    /// <summary>
    /// Draws a yellow one-unit cube so the marker is visible in the Scene view.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawCube(transform.position, new Vector3(1.0f, 1.0f, 1.0f));
    }

    void Start()
    {
        m_CashTransform = transform;
        OnIntialize();
    }

    protected void OnIntialize()
    {
        if (PoolManager == null && DHUIScene.DungeonManager != null)
        {
            PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
    }

    /// <summary>
    /// Thorns are scaled to 1.2 and the fire and arrow obstacles to unit scale; any other enum
    /// value returns null.
    /// </summary>
    public GameObject OnObtableCreate()
    {
        GameObject Return = null;

        switch (m_eEquipOstacle)
        {
            case eEquipOstacle.THRON:
				Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.HARD_EQUIP_THORN), transform.position, Quaternion.identity);
				Return.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                break;
            case eEquipOstacle.MOVE_FIRE:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.HARD_EQUIP_MOVE_FIRE), transform.position, Quaternion.identity);
                Return.transform.localScale = Vector3.one;
                break;
            case eEquipOstacle.MOVE_FIRE_BLUE:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE), transform.position, Quaternion.identity);
                Return.transform.localScale = Vector3.one;
                break;
            case eEquipOstacle.ARROW_BOWL:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.HARD_EQUIP_ARROW_BOW), transform.position, Quaternion.identity);
                Return.transform.localScale = Vector3.one;
                break;
        }

        return Return;
    }
}
