/// <summary>
/// Adds nothing to DHRankListBase: its constructor is empty and sets no state.
/// </summary>
public class DHInfiteRank : DHRankListBase
{
    public DHInfiteRank()
    {

    }
}
