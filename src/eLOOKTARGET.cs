// What a shot or an enemy turns toward.
public enum eLOOKTARGET
{
	PLYAER,
	PLAYER_AI,
	PET
}
