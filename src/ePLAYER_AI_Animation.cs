// Boss raid AI animation.
public enum ePLAYER_AI_Animation
{
	IDLE,
	RUN,
	ATK,
	ATK1,
	ATK_SHIELD,
	SKILL,
	WHIRLWIND1,
	WHIRLWIND2,
	BEHIT,
	DIE
}
