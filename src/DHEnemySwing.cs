/*
 * Plays a flipbook swing effect on m_PlaneFx, using the texture list of the player's plane FX
 * manager. It also tells the parent bat that the hit skill landed. OnSendHitToFlyingEnemyBody
 * toggles m_HitAttack, so only every second call starts the effect. The coroutine shows one
 * texture per frame and then hides the plane.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DHEnemySwing : MonoBehaviour {


    public DHPlaneFXManager m_PlaneFXManager;
    public GameObject m_PlaneFx;

    private bool m_HitAttack;

	// Use this for initialization
	void  Start () {
        // The player's FX manager is looked up only outside the inventory, none and pet store
        // modes. In those modes the field keeps whatever the inspector assigned.
        if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.INVENTORY && SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.NONE && SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.PET_STORE)
            m_PlaneFXManager = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<DHPlayerManager>().m_PlaneFxManager.GetComponent<DHPlaneFXManager>();

        m_PlaneFx.SetActive(false);

	}
	
	// Update is called once per frame

	void Update () 
    {
	}
    void OnSendHitToFlyingEnemyBody()
    {
        // The toggle makes calls 1, 2 and 3 give true, false and true, so only odd-numbered calls
        // swing and report a hit.
        m_HitAttack = !m_HitAttack;
        if (m_HitAttack)
        {
            OnSwingBearRight();
            this.transform.parent.GetComponent<DHEnemy_Bat>().OnEnemyHitPlayerSkill();
        }
        

    }

    void OnSwingBearRight()
    {

        
        StartCoroutine("OnSwingBearRightHand");
    }
    

    IEnumerator OnSwingBearRightHand()
    {

        yield return new WaitForEndOfFrame();
        // Each texture stays for one frame. With 8 textures, the plane is visible for about 8
        // frames after a one-frame wait.
        int nMaxCount = m_PlaneFXManager.textures_ver.Length;
        int nCount = 0;
        m_PlaneFx.gameObject.SetActive(true);
        while (nMaxCount > nCount)
        {
            m_PlaneFx.renderer.material.mainTexture = m_PlaneFXManager.textures_ver[nCount];

            nCount++;
            yield return new WaitForEndOfFrame();
        }
        m_PlaneFx.gameObject.SetActive(false);
    }
}
