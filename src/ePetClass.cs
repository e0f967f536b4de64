// Pet kind as sent in a time-attack record: the pet_index DHGlobal sends, 1 bear .. 12 wolf
// (0 is no pet).
public enum ePetClass
{
	GRAY_BEAR = 1,
	GRAY_BOAR,
	CROCODILE,
	BLACK_CROW,
	GRAY_EAGLE,
	FOX,
	GRAY_GOAT,
	GRAY_LION,
	OWL,
	RINO,
	ROE_DEER,
	WHITE_WOLF
}
