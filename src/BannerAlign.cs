/// <summary>
/// Two banner alignment values, BOTTOM_Y_0 (0) and BOTTOM_Y_15 (1).
/// </summary>
public enum BannerAlign { BOTTOM_Y_0, BOTTOM_Y_15 }
