// Hard-mode obstacle.
public enum eEquipOstacle
{
	ARROW_BOWL,
	MOVE_FIRE,
	MOVE_FIRE_BLUE,
	THRON
}
