using System;

/// <summary>
/// Stats of one pet, computed from its Pet record: attack = base + weapon, defence = base +
/// necklace + ring + shield, health = base + ring + shield + necklace (the sums the sell popup
/// shows), critical = base + the three item criticals. The "UpToPlayer" values are the pet's
/// percentage bonuses to the player.
/// </summary>
public static class DHPetInfo
{
	public static int PetLv;
	public static int iAtk;
	public static int iDef;
	public static int iHealth;
	public static float fCritical;

	public static float fAtkUpToPlayer;
	public static float fDefUpToPlayer;
	public static float fHpUpToPlayer;

	public static ePetProperty m_ePetProperty = ePetProperty.NONE;

	/// <summary>
	/// Reads the pet in the party (g_PetCurentIndex), the one the dungeon spawns.
	/// </summary>
	public static void PetUpDateInfomation()
	{
		int nIndex = SingltonBase<DHGlobal>.Instance.g_PetCurentIndex;
		if (nIndex >= 0 && nIndex < SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count)
			SetPet(SingltonBase<DHGlobal>.Instance.PetStoreSlot[nIndex]);
		else
			SetPet(null);
	}

	/// <summary>
	/// Reads the pet whose Id is InPetId; with no such pet (e.g. -1) every value is 0.
	/// </summary>
	public static void Pet_UpdateAbility(int InPetId)
	{
		Pet target = null;
		foreach (Pet pet in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
		{
			if (pet.Id == InPetId)
			{
				target = pet;
				break;
			}
		}
		SetPet(target);
	}

	/// <summary>
	/// Damage an enemy hit of InEnemyAtk does to the pet. Nothing states how pet defence cuts
	/// damage; defence d keeps 100 / (100 + d) of the hit. A negative hit becomes 0.25, as for the
	/// player.
	/// </summary>
	public static float fEnemyAtkPet(float InEnemyAtk)
	{
		if (InEnemyAtk < 0f)
			return 0.25f;
		return InEnemyAtk * 100f / (100f + Math.Max(iDef, 0));
	}

	private static void SetPet(Pet InPet)
	{
		if (InPet == null)
		{
			PetLv = 0;
			iAtk = 0;
			iDef = 0;
			iHealth = 0;
			fCritical = 0f;
			fAtkUpToPlayer = 0f;
			fDefUpToPlayer = 0f;
			fHpUpToPlayer = 0f;
			m_ePetProperty = ePetProperty.NONE;
			return;
		}

		PetLv = InPet.LV;
		iAtk = InPet.BasicAtk + InPet.ItemWP_Atk;
		iDef = InPet.BasicDef + InPet.ItemNecklare_Def + InPet.ItemRing_Def + InPet.ItemShield_Def;
		iHealth = InPet.Pet_Health + InPet.Item_Ring_HP + InPet.Item_SD_HP + InPet.Item_Neck_HP;
		fCritical = InPet.BaseCritirate + InPet.Item_WP_Critical + InPet.Item_Ring_Critical + InPet.Item_Neck_Critical;
		fAtkUpToPlayer = InPet.AtkUpToPlayer;
		fDefUpToPlayer = InPet.DefUpToPlayer;
		fHpUpToPlayer = InPet.HPUpToPlayer;
		m_ePetProperty = InPet.m_ePetProperty;
	}
}
