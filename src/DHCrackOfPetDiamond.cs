/*
 * Rolls for a diamond crack. The chance depends on the pet explore stage (50% for stages 0–1 and
 * unlisted stages, then 40, 30, 20, 25, 30), and any positive g_CrackOfDiamond forces false.
 */
using UnityEngine;

public class DHCrackOfPetDiamond
{
	public static bool GetPercentCrackOfDiamond()
	{
		int nPercent = 0;
		switch(SingltonBase<DHGlobal>.Instance.g_Explore_PetClearStage)
		{
		case 0:
		case 1: //최초 50%
			nPercent = 50;
			break;
		case 2: //최초+1 => 40%
			nPercent = 40;
			break;
		case 3: //최초+2 => 30%
			nPercent = 30;
			break;
		case 4: //최초+3 => 20%
			nPercent = 20;
			break;
		case 5: //최초+4 => 25%
			nPercent = 25;
			break;
		case 6: //최초+ max5=> 30%
			nPercent = 30;
			break;
		
		default:
			nPercent = 50;
			break;
		}
		
		int randon = Random.Range(0, 100);
		
		
		if(SingltonBase<DHGlobal>.Instance.g_CrackOfDiamond > 0)
		{
			return false;
		}
		
		if(nPercent > randon)
		{
			return true;
		}
		
		return false;
	}
}
