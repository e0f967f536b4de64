/*
 * Spawns enemies at this object's position for a spawner whose parent carries an EPFactory. Awake
 * turns the parent's repeat count into the m_EnemyType list, built from up to three types set in
 * the inspector. Start then finds the pool that supplies enemy prefabs. Each OnMakeEnemy(int) call
 * clones the pool prefab for one slot and applies a per-type scale or starting height. It can also
 * make a one-time extra clone for GetCashMemory, then activates the enemy and hands that slot's
 * extra attack, armor and hp to its EnemyAIBase. A second overload instead loads a prefab by name
 * through PNGResourceLoader.
 */
using UnityEngine;

public class EFElementBase : MonoBehaviour 
{
    /// <summary>
    /// Source of enemy prefabs, looked up by eID. If left empty in the inspector it is filled from
    /// the dungeon manager in OnIntialize, and OnMakeEnemy(int) uses it without a null check.
    /// </summary>
    public DHPoolBase PoolManager;

    /// <summary>
    /// Slot 0 settings: the enemy type plus the extra attack, armor and hp passed to SetAddAblilty
    /// when index 0 is spawned. Slots 1 and 2 below follow the same pattern.
    /// </summary>
    public EnemyType Type_1;
    [Range(0.0f, 1000000.0f)]
    public float Atk1;
    [Range(0.0f, 1000000.0f)]
    public float Armor1;
    [Range(0.0f, 1000000.0f)]
    public float Hp1;

    public EnemyType Type_2;
    [Range(0.0f, 1000000.0f)]
    public float Atk2;
    [Range(0.0f, 1000000.0f)]
    public float Armor2;
    [Range(0.0f, 1000000.0f)]
    public float Hp2;

    public EnemyType Type_3;
    [Range(0.0f, 1000000.0f)]
    public float Atk3;
    [Range(0.0f, 20000.0f)]
    public float Armor3;
    [Range(0.0f, 1000000.0f)]
    public float Hp3;

    /// <summary>
    /// Spawn list built in Awake from Type_1 to Type_3; its length decides which indexes
    /// OnMakeEnemy(int) accepts.
    /// </summary>
    public EnemyType[]      m_EnemyType;
    /// <summary>
    /// When set, every OnMakeEnemy(int) call raises m_bIamBossPass.
    /// </summary>
    public bool             m_bIamBoss;
    /// <summary>
    /// One-shot request: the next OnMakeEnemy(int) call makes an extra clone, calls GetCashMemory
    /// on it, and clears this flag.
    /// </summary>
    public bool             bCashMemory;
    /// <summary>
    /// Reset to false in Awake and set to true once a boss element has been asked to spawn.
    /// </summary>
    public bool             m_bIamBossPass;

    /// <summary>
    /// Runs before Start, so m_EnemyType is ready before the pool is resolved and before any spawn
    /// call.
    /// </summary>
    void Awake()
    {
        m_bIamBossPass = false;

        // Requires the parent to have an EPFactory; its nRepeat sets how many slots this element
        // spawns.
        int nRepeat = transform.parent.GetComponent<EPFactory>().nRepeat;

        // Example: nRepeat 2 gives [Type_1, Type_2]. nRepeat 5 gives a length-5 array whose first
        // three entries are Type_1 to Type_3, while the rest keep the enum's default value. Zero
        // or negative falls to the single-slot branch below.
        if (nRepeat > 0)
        {
            m_EnemyType = new EnemyType[nRepeat];

            if (nRepeat == 1)
            {
                m_EnemyType[0] = Type_1;
            }
            else if (nRepeat == 2)
            {
                m_EnemyType[0] = Type_1;
                m_EnemyType[1] = Type_2;
            }
            else
            {
                m_EnemyType[0] = Type_1;
                m_EnemyType[1] = Type_2;
                m_EnemyType[2] = Type_3;
            }
        }
        else
        {
            // With no positive repeat count the element still offers one slot, Type_1.
            m_EnemyType = new EnemyType[1];
            m_EnemyType[0] = Type_1;
        }
    }

    void Start()
    {
        OnIntialize();
    }

    /// <summary>
    /// Virtual so subclasses can extend setup. A PoolManager assigned in the inspector is kept, and
    /// it stays null if DHUIScene has no dungeon manager.
    /// </summary>
    protected virtual void OnIntialize()
    {
        if (PoolManager == null && DHUIScene.DungeonManager != null)
        {
            PoolManager = DHUIScene.DungeonManager.m_PoolManager;
        }
    }

    /// <summary>
    /// Spawns the enemy for slot nIndex, which must be below m_EnemyType's length or the array
    /// lookup throws. The type picks the pool entry and an optional uniform scale. Stats come from
    /// set 1 for index 0, set 2 for index 1, and set 3 for any other index.
    /// </summary>
    public virtual GameObject OnMakeEnemy(int nIndex)
    {
        GameObject Return = null;

        // Recorded on each call before the type switch, whatever the index.
        if (m_bIamBoss)
        {
            m_bIamBossPass = true;
        }

        // Each case clones the pool's prefab at this element's position with no rotation. The two
        // final champion boss cases create nothing and leave Return null.
        switch (m_EnemyType[nIndex])
        {
            case EnemyType.GOBLIN_WARRIOR02:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_GOBLIN_WARRIOR02), transform.position, Quaternion.identity);
                break;
            case EnemyType.SKELETON_ARCHER:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_SKELETON_ARCHER), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                break;
            case EnemyType.SKELETON_WARRIOR:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_SKELETON_WARRIOR), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                break;
            case EnemyType.UNDEADMAN:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_UNDEADMAN), transform.position, Quaternion.identity);
                break;
            case EnemyType.FINAL_CHAMP_BOSS02:
                break;
            case EnemyType.FINALCHAMP_BOSS01:
                break;
            case EnemyType.BAT_BLUE:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_BAT_BLUE), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                break;
            case EnemyType.BAT_BROWN:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_BAT_BROWN), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                break;
            case EnemyType.BAT_WHITE:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_BAT_WHITE), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                break;
            case EnemyType.BAT:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_BAT), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
                break;
            case EnemyType.SPIDER:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_SPIDER), transform.position, Quaternion.identity);
                // Hands the spawner's height to the AI component; the same assignment appears in
                // the other spider and infernal dog cases.
                Return.GetComponent<EnemyAIBase>().TargetStgartHeight = transform.position.y;
                break;
            case EnemyType.SPIDER_BLACK:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_SPIDER_BLACK), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                Return.GetComponent<EnemyAIBase>().TargetStgartHeight = transform.position.y;
                break;
            case EnemyType.SPIDER_PURPLE:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_SPIDER_PURPLE), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                Return.GetComponent<EnemyAIBase>().TargetStgartHeight = transform.position.y;
                break;
            case EnemyType.SPIDER_RED:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_SPIDER_RED), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                Return.GetComponent<EnemyAIBase>().TargetStgartHeight = transform.position.y;
                break;
            case EnemyType.SPIDER_WHITE:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_SPIDER_WHITE), transform.position, Quaternion.identity);
                Return.GetComponent<EnemyAIBase>().TargetStgartHeight = transform.position.y;
                break;
            case EnemyType.INFERNAL_DOG_GRAY:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_INFERNAL_DOG_GRAY), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                Return.GetComponent<EnemyAIBase>().TargetStgartHeight = transform.position.y;
                break;
            case EnemyType.INFERNAL_DOG_RED:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_INFERNAL_DOG_RED), transform.position, Quaternion.identity);
                Return.GetComponent<EnemyAIBase>().TargetStgartHeight = transform.position.y;
                break;
            case EnemyType.INFERNAL_DOG:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_INFERNAL_DOG), transform.position, Quaternion.identity);
                Return.GetComponent<EnemyAIBase>().TargetStgartHeight = transform.position.y;
                break;
            case EnemyType.DEADMAN:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_DEADMAN), transform.position, Quaternion.identity);
                break;
            case EnemyType.MASKER:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_DEADMAN), transform.position, Quaternion.identity);
                break;
            case EnemyType.SMALL_BOMB:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_SMALL_BOMB), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
                break;
            case EnemyType.GORDO:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_GORDO), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                break;
            case EnemyType.MIDDLE_BOSS_GORDO:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_GORDO), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                break;
            case EnemyType.CHAMP_BOSS_DEADMAN:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_DEADMAN), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(1.75f, 1.75f, 1.75f);
                break;
            case EnemyType.CHAMP_BOSS_WIRINOM:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_WIRINOM), transform.position, Quaternion.identity);
                break;
            case EnemyType.GOAT:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_GOAT), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                break;
            case EnemyType.CHAMP_BOSS_BUTCHER:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_BUTCHER), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(2.6f, 2.6f, 2.6f);
                break;
            case EnemyType.CHAMP_BOSS_BIG_BAT:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_BIG_BAT), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                break;
            case EnemyType.MIDDLE_BOSS_GOAT:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_GOAT), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
                break;
            case EnemyType.CHAMP_BOSS_ARACHNID:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_CHAMP_BOSS_ARACHNID), transform.position, Quaternion.identity);
                break;
            case EnemyType.MIDDLE_BOSS_DEADMAN:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_DEADMAN), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                break;
            case EnemyType.MIDDLE_BOSS_SKELETON:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_MIDDLE_BOSS_SKELETON), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
                break;
            case EnemyType.MIDDLE_MASKER:
                Return = (GameObject)Instantiate(PoolManager.GetObjectList(eID.POOL_MIDDLE_MASKER), transform.position, Quaternion.identity);
                Return.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
                break;
        }

        // The flag is cleared before cloning, so only the first spawn after it is set makes the
        // extra copy.
        if (bCashMemory)
        {
            bCashMemory = false;
            // The copy is cloned from the already scaled Return, so it carries that scale. It is
            // made before Return is activated and before the stat bonus is added.
            GameObject CashObject = (GameObject)Instantiate(Return, transform.position, Quaternion.identity);
            CashObject.GetComponent<EnemyAIBase>().GetCashMemory();
        }

        // Activation comes before SetAddAblilty, so the enemy is active when the extra stats
        // arrive.
        Return.SetActive(true);

        // Example: nIndex 1 adds Atk2, Armor2 and Hp2, while nIndex 2 or higher uses Atk3, Armor3
        // and Hp3.
        if (nIndex == 0)
        {
            Return.GetComponent<EnemyAIBase>().SetAddAblilty(Atk1, Armor1, Hp1);
        }
        else if (nIndex == 1)
        {
            Return.GetComponent<EnemyAIBase>().SetAddAblilty(Atk2, Armor2, Hp2);
        }
        else
        {
            Return.GetComponent<EnemyAIBase>().SetAddAblilty(Atk3, Armor3, Hp3);
        }

        return Return;
    }

    /// <summary>
    /// Name-based spawn that skips the pool, the scale table, the boss and GetCashMemory flags, and
    /// the stat bonuses. It loads "Enemy/" plus the name and clones it at this element's position.
    /// </summary>
    public virtual GameObject OnMakeEnemy(string enemName)
    {
        GameObject Return = null;

        Return = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Enemy/" + enemName), transform.position, Quaternion.identity);

        // Logs the requested name so a missing or misnamed prefab can be traced.
        if (Return == null)
        {
            Debug.Log("m_Enemy>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + enemName);
        }

        return Return;
    }
}
