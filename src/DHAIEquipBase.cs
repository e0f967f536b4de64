/*
 * Base component for AI equipment. Unity's Start calls the virtual OnInitiate once, and subclasses
 * may override it along with AIStop and AIReStart, which are empty here.
 */
using UnityEngine;
using BattleSceneLab;
using ArabicSupport;
using CodeStage.AntiCheat.ObscuredTypes;

public class DHAIEquipBase : MonoBehaviour
{
    private void Start()
    {
        OnInitiate();
    }

    protected virtual void OnInitiate()
    {

    }

    public virtual void AIStop()
    {

    }

    public virtual void AIReStart()
    {

    }

    private void Update()
    {

    }
}
