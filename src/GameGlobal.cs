/*
 * Holds state shared across scripts in one instance made on the first GetInstance call: a language
 * flag, the game mode, the GameOver flag that ObstacleController sets and PlayerController checks,
 * and ad counters. The mode is read from PlayerPrefs when the instance is made and written back by
 * SetGameMode, while backdoorOpen passes through to AdsManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameGlobal
{
	static GameGlobal instance;
	public int isEnglish;
	public int GameMode;
	public bool GameOver;
	public Text coinNumText;
	public int Count_Inter;
	public int Count_Video;
	// Row i of each table is one background colour and its stripe colour.
	public int[,] background_RGB = {
		{255, 204, 153}, {153, 204, 255}, {178, 229, 178}, {255, 179, 186},
		{204, 178, 255}, {255, 236, 153}, {153, 229, 229}};
	public int[,] bgTiao_RGB = {
		{255, 178, 102}, {102, 178, 255}, {140, 210, 140}, {255, 140, 150},
		{170, 140, 240}, {250, 220, 100}, {110, 205, 205}};

	GameGlobal()
	{
		// Any language other than Chinese gives 1.
		isEnglish = Application.systemLanguage == SystemLanguage.Chinese ? 0 : 1;
		// GetInt gives 0 for a key never saved, so the first run starts in mode 0; modes above 0
		// are the left-right layout.
		GameMode = PlayerPrefs.GetInt(Constants.GAMEMODE);
	}

	public static GameGlobal GetInstance()
	{
		if(instance == null)
			instance = new GameGlobal();
		return instance;
	}

	public bool backdoorOpen
	{
		get { return AdsManager.instance().backdoorOpen; }
		set { AdsManager.instance().backdoorOpen = value; }
	}

	public void SetGameMode(int mode)
	{
		GameMode = mode;
		PlayerPrefs.SetInt(Constants.GAMEMODE, mode);
	}

	public void attachCoinNumText(Text text)
	{
		coinNumText = text;
	}

	public void socialShare()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenbetix.doublejump");
	}
}
