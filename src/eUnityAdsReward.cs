// Reward of a Unity ad (no value is named by the code).
public enum eUnityAdsReward
{
}
