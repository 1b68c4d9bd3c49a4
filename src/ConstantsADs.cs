/// <summary>
/// AD_REMOVED must equal the "AdRemoved" literal that AdsManager reads and writes.
/// </summary>
public class ConstantsADs {
	// saved
	public const string AD_REMOVED = "AdRemoved";
    public const string RewardedZoneId = "rewardedVideo";       // unity ads
}
