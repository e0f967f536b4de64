using UnityEngine;
using BattleSceneLab;

/// <summary>
/// Marks the scene as a stage-boss battle.
/// </summary>
public class BWStageBossManager : MonoBehaviour
{
    void Awake()
    {
        // Set in Awake so the mode is in place before any Start reads g_eGameMode.
        SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.STAGE_BOSS;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
