// How a pet changes state or animation. Int constants, because the values go to int parameters
// (PetAIBase.SetNextState, DHPetAnimationBase.PetAnimation) beside plain numbers: the other pets
// pass 3 for idle/cute, 2 for hit, 4 for run and 5 for attack.
public static class TransType
{
	public const int ANYWAY = 2;
	public const int ANYSTATE = 3;
	public const int FIXED = 4;
	public const int RESPOND = 5;
}
