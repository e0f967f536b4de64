/*
 * Owns one instance of each game data table, builds them in LoadCSV and exposes each through a
 * read-only property that returns the stored reference. Each table constructor loads and parses
 * its own resource synchronously, so LoadCSV does all the file reading up front, and every
 * property returns null until it has run. The pet-name and item-name tables are built separately
 * in UpdateLanguage. LoadCSV calls it last, and it can also be called on its own to replace just
 * those tables while the stat tables keep their loaded contents.
 */
using UnityEngine;


public class DHCSVDataPool
{
    /// <summary>
    /// CSV Data
    /// </summary>
    private CSVLoadSceneTable m_CSVLoadSceneTable;
    /// <summary>
    /// Every field is null until LoadCSV assigns it; only the name tables are reassigned
    /// afterwards, by UpdateLanguage.
    /// </summary>
    private CSVAnimationTable m_AnimationTable;
    private CSVMonsterTable m_MonsterTable;
	private CSVClientNameTable  m_ClientNameTable;
    private CSV_WarriorInfoTable m_WarriorInfoTable;
    private CSVSwordTable m_SwordTable;
    private CSVSkillActiveTable m_SkillActiveTable;
    private CSVSkillPassiveTable m_SkillPassiveTable;

    private CSVBossRaidTable m_BossRaidTable;
    private CSVPet_BearInfo m_BearInfo;
    private CSVPet_FoxInfoTable m_FoxInfo;
    private CSVPet_WolfInfoTable m_WolfInfo;
    private CSVRewardTable m_RewardTable;
    private CSVPetAnimationTable m_PetAnimationTable;
    private CSVCountryCodeTb m_CountryCodeTb;
	private CSVEnemyAnimationTable m_EnemyAnimationTable;
    	private CSVDungeonLevelTable m_CSVDungeonLevelTable;
    private CSVMiddleBossTable m_CSVMiddleBossTable;
    private CSVChampBossTable m_CSVChampBossTable;
	private CSVBigBossTable m_CSVBigBossTable;

    private CSVTimeAtkInfoTable m_CSVTimeAtkInfoTable;
    
  
    //장비
    private CSVItemHelmetInfo m_CSVItemHelmet;
    private CSVItemShoulderInfo m_CSVItemShoulder;
    private CSVItemWPInfo m_CSVItemWP;
    private CSVItemPantsInfo m_CSVItemPants;
    private CSVItemNecklareInfo m_CSVItemNecklare;
    private CSVItemRingInfo m_CSVItemRing; 
    private CSVItemShieldInfo m_CSVItemShield;
    private CSVItemFootInfo m_CSVItemFootInfo;
    private CSVReInfoceLevelInfo m_ReInfoceLevelInfo;

    private CSVButtonPosition m_ButtonPosition;
    private CSVSoundTableInfo m_SoundTableInfo;

    // 강화 단계
    private CSVStrongLevelTable m_StrongLevelTable;
    private CSVStrongLevelUpTable m_StrongLevelUpTable;
    private CSVPetExpTable m_PetExpTable;
    private CSVMissionTables m_MissionTable;

	//펫 능력치
	private CSVPetListTB_Hp_Info m_PetListTB_Hp_Info;
	private CSVPetListTB_Def_Info m_PetListTB_Def_Info;
	private CSVPetListTB_Atk_Info m_PetListTB_Atk_Info;

    private CSVExploreLVInfoTable m_CSVExploreLVInfoTable;

    /// <summary>
    /// 언어 
    /// </summary>
    
    //장비
    private CSVItemWingNameInfo m_ItemWingNameInfo;
    /// <summary>
    /// Wing stats are created once in LoadCSV, while the wing names beside them are rebuilt on each
    /// UpdateLanguage call.
    /// </summary>
    private CSVItemWingInfo m_ItemWingInfo;

    private CSVItemShieldNameInfo m_ItemShieldNameInfo;
    private CSVItemRingNameInfo m_ItemRingNameInfo;
    private CSVItemPantsNameInfo m_ItemPantsNameInfo;
    private CSVItemHelmetNameInfo m_ItemHelmetNameInfo;
    private CSVItemFootNameInfo m_ItemFootNameInfo;
    private CSVItemNecklareNameInfo m_ItemNecklareNameInfo;
    private CSVItemWPNameInfo m_ItemWPNameInfo;
    private CSVItemShoulderNameInfo m_ItemShoulderNameInfo;

    //펫
    private CSVPetNameHpTable m_PetNameHpTable;
    private CSVPetNameDefTable m_PetNameDefTable;
    private CSVPetNamAtkTable m_PetNamAtkTable;

    /// <summary>
    /// Read this property again after UpdateLanguage, because a reference fetched earlier still
    /// points at the replaced table.
    /// </summary>
    public CSVPetNameHpTable PetNameHpTable
    {
        get { return m_PetNameHpTable; }
    }

    public CSVPetNameDefTable PetNameDefTable
    {
        get { return m_PetNameDefTable; }
    }

    public CSVPetNamAtkTable PetNamAtkTable
    {
        get { return m_PetNamAtkTable; }
    }

    //장비
    public CSVItemWingInfo ItemWingInfo
    {
        get { return m_ItemWingInfo; }
    }

    /// <summary>
    /// The same re-fetch rule applies to this and each item-name property below, since
    /// UpdateLanguage builds new instances for all of them.
    /// </summary>
    public CSVItemWingNameInfo ItemWingNameInfo
    {
        get { return m_ItemWingNameInfo; }
    }

    public CSVItemShieldNameInfo ItemShieldNameInfo
    {
        get { return m_ItemShieldNameInfo; }
    }
    public CSVItemRingNameInfo ItemRingNameInfo
    {
        get { return m_ItemRingNameInfo; }
    }
    public CSVItemPantsNameInfo ItemPantsNameInfo
    {
        get { return m_ItemPantsNameInfo; }
    }
    public CSVItemHelmetNameInfo ItemHelmetNameInfo
    {
        get { return m_ItemHelmetNameInfo; }
    }
    public CSVItemFootNameInfo ItemFootNameInfo
    {
        get { return m_ItemFootNameInfo; }
    }
    public CSVItemNecklareNameInfo ItemNecklareNameInfo
    {
        get { return m_ItemNecklareNameInfo; }
    }
    public CSVItemWPNameInfo ItemWPNameInfo
    {
        get { return m_ItemWPNameInfo; }
    }
    public CSVItemShoulderNameInfo ItemShoulderNameInfo
    {
        get { return m_ItemShoulderNameInfo; }
    }

    //국가코드
    public CSVCountryCodeTb CountryCodeTb
    {
        get { return m_CountryCodeTb; }
    }

    //보상
    public CSVRewardTable RewardTable
    {
        get { return m_RewardTable; }
    }

    //펫 EXP
    public CSVPetExpTable PetExpTable
    {
        get { return m_PetExpTable; }
    }

    //퀘스트
    public CSVMissionTables MissionTables
    {
        get { return m_MissionTable; }
    }

    

    /// <summary>
    /// 씬 로드
    /// </summary>
    public CSVLoadSceneTable LoadSceneTable
    {
        get { return m_CSVLoadSceneTable; }
    }



    /// <summary>
    /// 강화단계
    /// </summary>
    public CSVStrongLevelUpTable StrongLevelUpTable
    {
        get { return m_StrongLevelUpTable; }
    }

    public CSVStrongLevelTable StrongLevelTable
    {
        get { return m_StrongLevelTable; }
    }


    public CSVSoundTableInfo SoundTableInfo
    {
        get { return m_SoundTableInfo; }
    }

    public CSVButtonPosition ButtonPosition
    {
        get { return m_ButtonPosition; }
    }

    public CSVReInfoceLevelInfo ReInfoceLevelInfo
    {
        get { return m_ReInfoceLevelInfo; }
    }

    public CSVBossRaidTable BossRaidTable
    {
        get { return m_BossRaidTable; }
    }

    /// <summary>
    /// 펫 베어
    /// </summary>
    public CSVPet_BearInfo PetHp_Level_TB
    {
        // The three pet level properties are named by stat rather than by animal: PetHp_Level_TB
        // returns the bear table, PetAtk_Level_TB the wolf table and PetDef_Level_TB the fox
        // table.
        get { return m_BearInfo; }
    }

    /// <summary>
    /// 펫 늑대
    /// </summary>
    public CSVPet_WolfInfoTable PetAtk_Level_TB
    {
        get { return m_WolfInfo; }
    }

    /// <summary>
    /// 펫 여우
    /// </summary>
    public CSVPet_FoxInfoTable PetDef_Level_TB
    {
        get { return m_FoxInfo; }
    }

	public CSVPetListTB_Hp_Info PetTypeTB_Hp_Info
	{
		get { return m_PetListTB_Hp_Info; }
	}
	public CSVPetListTB_Def_Info PetTypeTB_Def_Info
	{
		get { return m_PetListTB_Def_Info; }
	}
	public CSVPetListTB_Atk_Info PetTypeTB_Atk_Info
	{
		get { return m_PetListTB_Atk_Info; }
	}

    public CSVMiddleBossTable MiddleBossTable
    {
        get { return m_CSVMiddleBossTable;  }
    }

    public CSVChampBossTable ChampBossTable
    {
        get { return m_CSVChampBossTable; }
    }

	public CSVBigBossTable BigBossTable
	{
		get { return m_CSVBigBossTable; }
	}

	public CSVDungeonLevelTable DungeonLevelTable
	{
		get { return m_CSVDungeonLevelTable; }
	}

	public CSVEnemyAnimationTable EnemyAnimationTable
    {
        get { return m_EnemyAnimationTable; }
    }

    public CSVPetAnimationTable PetAnimatoinTable
    {
        get { return m_PetAnimationTable; }
    }

    public CSVSkillActiveTable SkillActiveTable
    {
        get { return m_SkillActiveTable; }
    }

    public CSVSkillPassiveTable SkillPassiveTable
    {
        get { return m_SkillPassiveTable; }
    }

    /// <summary>
    /// Rows of this table, of WarriorInfoTable and of TimeAtkInfoTable are indexed from 1. Index 0
    /// stands for the header line, is never filled, and makes the indexer log and pause the editor.
    /// </summary>
    public CSVSwordTable SwordTable
    {
        get { return m_SwordTable; }
    }

    /// <summary>
    /// Exposes the table stored in m_AnimationTable under the PlayerAnimInfo name.
    /// </summary>
    public CSVAnimationTable PlayerAnimInfo
    {
        get { return m_AnimationTable; }
    }

    public CSVMonsterTable MonsterTable
    {
        get { return m_MonsterTable; }

    }

    public CSVClientNameTable ClientNameTable
    {
        get { return m_ClientNameTable; }
    }


    public CSV_WarriorInfoTable WarriorInfoTable
    {
        get { return m_WarriorInfoTable; }
    }

    public CSVExploreLVInfoTable ExploreLVInfoTable
    {
        get { return m_CSVExploreLVInfoTable; }
    }

    public CSVTimeAtkInfoTable TimeAtkInfoTable
    {
        get { return m_CSVTimeAtkInfoTable; }
    }
  
    //장비

    public CSVItemHelmetInfo ItemHelmet
    {
        get { return m_CSVItemHelmet; }
    }

    public CSVItemShoulderInfo ItemShoulder
    {
        get { return m_CSVItemShoulder; }
    }

    public  CSVItemWPInfo ItemWP
    {
        get { return m_CSVItemWP; }
    }

    public CSVItemPantsInfo ItemPants
    {
        get { return m_CSVItemPants; }
    }

    public CSVItemNecklareInfo ItemNecklare
    {
        get { return m_CSVItemNecklare; }
    }

    public CSVItemRingInfo ItemRing
    {
        get { return m_CSVItemRing; }
    }

    public CSVItemShieldInfo ItemShield
    {
        get { return m_CSVItemShield; }
    }

    public CSVItemFootInfo ItemFootInfo
    {
        get { return m_CSVItemFootInfo; }
    }

    /// <summary>
    /// Call this before reading any property. A second call builds fresh instances, re-reads every
    /// resource and replaces all stored references, so references fetched earlier keep pointing at
    /// the old tables. If a constructor throws, for example from int.Parse on a bad cell, LoadCSV
    /// stops there, and the fields after it keep their previous values, which are null on a first
    /// call.
    /// </summary>
    public void LoadCSV()
    {		
		m_CSVExploreLVInfoTable = new CSVExploreLVInfoTable();
		m_CSVLoadSceneTable = new CSVLoadSceneTable();
		m_ButtonPosition = new CSVButtonPosition();
		m_AnimationTable = new CSVAnimationTable();
        m_SwordTable = new CSVSwordTable();
        m_SkillActiveTable = new CSVSkillActiveTable();
        m_SkillPassiveTable = new CSVSkillPassiveTable();

		m_PetListTB_Hp_Info = new CSVPetListTB_Hp_Info();
		m_PetListTB_Def_Info = new CSVPetListTB_Def_Info();
		m_PetListTB_Atk_Info = new CSVPetListTB_Atk_Info();

        m_BearInfo = new CSVPet_BearInfo();
        m_WolfInfo = new CSVPet_WolfInfoTable();
        m_FoxInfo = new CSVPet_FoxInfoTable();
        m_PetAnimationTable = new CSVPetAnimationTable();
        m_EnemyAnimationTable = new CSVEnemyAnimationTable();
        m_CSVMiddleBossTable = new CSVMiddleBossTable();
        m_CSVChampBossTable = new CSVChampBossTable();
		m_CSVBigBossTable = new CSVBigBossTable();
		m_CSVDungeonLevelTable = new CSVDungeonLevelTable();
		m_CSVTimeAtkInfoTable = new CSVTimeAtkInfoTable();


        m_CSVItemRing = new CSVItemRingInfo();
        m_CSVItemPants = new CSVItemPantsInfo();
        m_CSVItemWP = new CSVItemWPInfo();
        m_CSVItemShoulder = new CSVItemShoulderInfo();
        m_CSVItemHelmet = new CSVItemHelmetInfo();
        m_CSVItemNecklare = new CSVItemNecklareInfo();
        m_CSVItemShield = new CSVItemShieldInfo();

        m_CSVItemFootInfo = new CSVItemFootInfo();
        m_ReInfoceLevelInfo = new CSVReInfoceLevelInfo();


        m_StrongLevelUpTable = new CSVStrongLevelUpTable();
        m_SoundTableInfo = new CSVSoundTableInfo();
        m_StrongLevelTable = new CSVStrongLevelTable();
        m_MissionTable = new CSVMissionTables();
        m_MonsterTable = new CSVMonsterTable();

        m_PetExpTable = new CSVPetExpTable();
        m_ClientNameTable = new CSVClientNameTable();
        m_BossRaidTable = new CSVBossRaidTable();
        m_RewardTable = new CSVRewardTable();

        m_WarriorInfoTable = new CSV_WarriorInfoTable();
        m_CountryCodeTb = new CSVCountryCodeTb();

        // Only the wing stat table is loaded here; its name table comes from UpdateLanguage below.
        m_ItemWingInfo = new CSVItemWingInfo();

        // This call must stay in LoadCSV; without it every pet-name and item-name property stays
        // null after loading.
        UpdateLanguage();
        
    }

    /// <summary>
    /// Rebuilds all twelve name tables (three pet, nine item) from their resources and touches no
    /// other field. Each constructor reloads its asset, so a call costs one resource read and parse
    /// per table.
    /// </summary>
    public void UpdateLanguage()
    {
        // Clearing first means that if a constructor below throws, that table and the ones after
        // it are left null instead of still holding the previous contents.
        m_PetNameHpTable = null;
        m_PetNameDefTable = null;
        m_PetNamAtkTable = null;

        m_ItemWingNameInfo = null;
        m_ItemShieldNameInfo = null;
        m_ItemRingNameInfo = null;
        m_ItemHelmetNameInfo = null;
        m_ItemPantsNameInfo = null;
        m_ItemHelmetNameInfo = null;
        m_ItemFootNameInfo = null;
        m_ItemNecklareNameInfo = null;
        m_ItemWPNameInfo = null;
        m_ItemShoulderNameInfo = null;

        // Construction order matches the clearing above. Each assignment takes effect only once
        // its constructor has finished parsing, so a reader never sees a half-filled table.
        m_PetNameHpTable = new CSVPetNameHpTable();
        m_PetNameDefTable = new CSVPetNameDefTable();
        m_PetNamAtkTable = new CSVPetNamAtkTable();

        m_ItemWingNameInfo = new CSVItemWingNameInfo();
        m_ItemShieldNameInfo = new CSVItemShieldNameInfo();
        m_ItemRingNameInfo = new CSVItemRingNameInfo();
        m_ItemPantsNameInfo = new CSVItemPantsNameInfo();
        m_ItemHelmetNameInfo = new CSVItemHelmetNameInfo();
        m_ItemFootNameInfo = new CSVItemFootNameInfo();
        m_ItemNecklareNameInfo = new CSVItemNecklareNameInfo();
        m_ItemWPNameInfo = new CSVItemWPNameInfo();
        m_ItemShoulderNameInfo = new CSVItemShoulderNameInfo();
    }
}
