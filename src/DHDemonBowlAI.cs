/*
 * A turret-style shooter: while running, it turns its head toward the current player every 0.5 s.
 * Every 1.5 s it fires a copy of the pooled enemy arrow if that player is in range. Damage is
 * fixed in OnInitiate from the DEADMAN monster balance for the current normal chapter plus the
 * attack level.
 */
using UnityEngine;
using System.Collections;

public class DHDemonBowlAI : DHAIEquipBase
{
    public Transform m_HeadTran;

    public DHPoolBase PoolManager;

    public Transform m_tranPoint;

    public Animation m_animation;

    private float WeaponeDemage;

    private bool m_bWorking = false;
    private Transform m_trans;


    protected override void OnInitiate()
    {
        m_trans = transform;

        PoolManager = DHUIScene.DungeonManager.m_PoolManager;

        int iMaxchapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
        MONSTER monster = MONSTER.DEADMAN;

        int AtkLv = DHGameBalance.GetAtkLv();

        float fOrinAtkDmgByEnemy = DHGameBalance.GetAddAtkByChapter_Monster(iMaxchapter, monster) + AtkLv;

        WeaponeDemage = DHCharacterInfo.fEnemyAtk(fOrinAtkDmgByEnemy);

        AIReStart();
    }

    public override void AIStop()
    {
        // Clearing the flag ends both loops; the name-based stops pair with the name-based starts
        // in AIReStart.
        m_bWorking = false;
        StopCoroutine("IEArrowStart");
        StopCoroutine("IERotate");
    }

    public override void AIReStart()
    {
        m_bWorking = true;
        StartCoroutine("IEArrowStart");
        StartCoroutine("IERotate");
    }

    void Update()
    {
    }

    IEnumerator IERotate()
    {
        while (m_bWorking)
        {
            m_HeadTran.LookAt(DHUIScene.DungeonManager.m_PlayerList[(int)DHGlobal.g_CurrentPlayerIndex].transform);

            yield return new WaitForSeconds(0.5f);
        }
    }

    IEnumerator IEArrowStart()
    {
        while (m_bWorking)
        {
            float distance = (m_tranPoint.position - DHUIScene.DungeonManager.m_PlayerList[(int)DHGlobal.g_CurrentPlayerIndex].transform.position).sqrMagnitude;
            // 150 is a squared distance, about 12.2 units.
            if (distance < 150)
            {
                // The fire animation restarts only after it has finished.
                if (!m_animation.IsPlaying("DemonBowlAI"))
                {
                    m_animation.Play("DemonBowlAI");
                }

                ArrowStart();
            }

            yield return new WaitForSeconds(1.5f);
        }
    }

    void ArrowStart()
    {
        GameObject obj = (GameObject)Instantiate(PoolManager.GetObjectList(eID.FX_ARROW_ENEMY), Vector3.zero, Quaternion.identity);
        obj.transform.position = m_tranPoint.position;
        obj.transform.rotation = m_tranPoint.rotation;
        obj.SetActive(true);

        Vector3 dir = m_tranPoint.parent.forward;

        // The arrow flies along the firing point's forward vector toward the current player and
        // carries the damage computed in OnInitiate.
        obj.GetComponent<DHEnemyArcherFire>().SetDirection(m_tranPoint.forward, DHUIScene.DungeonManager.m_PlayerList[(int)DHGlobal.g_CurrentPlayerIndex].transform, null);

        obj.GetComponent<DHEnemyArcherFire>().SetDemage(WeaponeDemage);
    }
}
