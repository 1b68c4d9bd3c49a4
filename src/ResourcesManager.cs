/*
 * Lazily made holder of sprites loaded from Resources on the first GetInstance call. Field
 * initializers run before the constructor, so the named pairs load first, then the constructor
 * fills the two game-mode pairs and four backgrounds. Each pair holds the Chinese path at index 0
 * and the English one at 1.
 */
using UnityEngine;

public class ResourcesManager
{
	static ResourcesManager instance;
	// Pairs are indexed by LANG: 0 Chinese, 1 English.
	public Sprite[] BestScoreSprites = Pair("BestScore");
	public Sprite[] BtnLeaderboardSprites = Pair("BtnLeaderboard");
	public Sprite[] BtnCommentSprites = Pair("BtnComment");
	public Sprite[] BtnShareSprites = Pair("BtnShare");
	public Sprite[] BtnGameModeSprites = Pair("BtnGameMode");
	public Sprite[] BtnGameStartSprites = Pair("BtnGameStart");
	public Sprite[] GameOverSprites = Pair("GameOver");
	public Sprite[] ScoreSprites = Pair("Score");
	public Sprite[] RetrySprites = Pair("Retry");
	public Sprite[] GameGuideSprites = Pair("GameGuide");
	public Sprite[] ContinueSprites = Pair("Continue");
	public Sprite[] FreeSprites = Pair("Free");
	public Sprite[] ExitSprites = Pair("Exit");
	/// <summary>
	/// Indexed [mode, language]: row i comes from the GameMode&lt;i&gt; pair, so [1, 0] is the
	/// Chinese GameMode1 sprite.
	/// </summary>
	public Sprite[,] GameModeSprites = new Sprite[2, 2];
	public Sprite[] BackgroundSprites = new Sprite[4];

	ResourcesManager()
	{
		for(int i = 0; i < 2; i ++)
		{
			Sprite[] mode = Pair("GameMode" + i);
			GameModeSprites[i, 0] = mode[0];
			GameModeSprites[i, 1] = mode[1];
		}
		for(int i = 0; i < 4; i ++)
			BackgroundSprites[i] = Resources.Load<Sprite>("Sprites/bg/bg" + i);
	}

	public static ResourcesManager GetInstance()
	{
		if(instance == null)
			instance = new ResourcesManager();
		return instance;
	}

	static Sprite[] Pair(string name)
	{
		// Resources.Load gives null for a missing path, so a pair can hold null entries.
		return new Sprite[] {Resources.Load<Sprite>("Sprites/cn/" + name), Resources.Load<Sprite>("Sprites/en/" + name)};
	}
}
