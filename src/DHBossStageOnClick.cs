using UnityEngine;
using DungeonDLL;

public class DHBossStageOnClick : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    /// <summary>
    /// Raises the click event.
    /// </summary>
    void OnClick()
    {
        // The parent must carry a BossRaidList. The chosen stage is stored globally before the
        // notification is posted.
        SingltonBase<DHGlobal>.Instance.g_BossStageIndex = transform.parent.GetComponent<BossRaidList>().StageIndex;
        Debug.Log("DHGlobal.Instance.g_BossStageIndex:"+ SingltonBase<DHGlobal>.Instance.g_BossStageIndex);
        DungeonDLL.DHNotificationCenter.instance.PostNotification("OnBossRaide", BossState.SELECT_CHACTER);
    }
    #region private
    #endregion
}
