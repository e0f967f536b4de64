// Pet kind as kept in a rank record (PLAYER_LIST.pet): the pet_index DHGlobal sends with the
// rank data, 1 bear .. 12 wolf (0 is no pet).
public enum ePETState
{
	BEAR = 1,
	BOAR,
	CROCODILE,
	CROW,
	EAGLE,
	FOX,
	GOAT,
	LION,
	OWL,
	RINO,
	STAG,
	WOLF
}
