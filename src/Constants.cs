/// <summary>
/// Key strings kept in one place for game mode, sound, the two scores, both role choices, coin
/// count and the guide flag.
/// </summary>
public class Constants
{
    public const string GAMEMODE = "GameMode";
    public const string SOUND = "Sound";
    public const string UD_SCORE = "UpDownScore";
    public const string LR_SCORE = "LeftRightScore";
    public const string ROLE_1_USING = "Role1_Using";
    public const string ROLE_2_USING = "Role2_Using";
    public const string COIN_NUM = "CoinNum";
    public const string GAME_GUIDE = "GameGuide";
}
