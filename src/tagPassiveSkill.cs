/// <summary>
/// One row of the passive skill table (read by DHSkill).
/// A struct, because the tables fill rows in place (data[row].field = ...).
/// </summary>
public struct tagPassiveSkill
{
	public string strName;
	public float w_psv_atkup;
	public float w_psv_criti_ratio;
	public float w_psv_criti_dmg;
	public float w_psv_mpup;
	public float w_psv_speedup;
	public float w_psv_hpup;
	public float w_psv_armor;
	public int w_psv_gold;
	public int w_psv_gem;
	public int w_psv_limit1;
	public int w_psv_linit2;
}
