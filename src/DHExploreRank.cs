/// <summary>
/// Subclass of DHRankListBase that adds no members and inherits everything unchanged.
/// </summary>
public class DHExploreRank : DHRankListBase
{
}
