/*
 * Runs the title screen, in-run HUD, revive window and game-over screen of a two-character jump
 * game, and keeps coins and per-mode best scores in PlayerPrefs. BtnStartGame or BtnRetry resets
 * the run counters and uses timers to schedule RoleIntoScene and then SetGameGuide, which either
 * pauses for the guide or schedules ObstacleBorn. Each UpdateScore call adds one point, pays coins
 * and fills the Lv revive meter through SetHeart. When a run ends, ResurrectionWinPop picks either
 * the revive window or ResurrectionWinClose; a revive bought with coins or a rewarded video ends
 * in BackToGameAgain. While isBegin is true, the menu buttons do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUIController : MonoBehaviour 
{
	/// <summary>
	/// Assigned in Awake, so it points at the controller that woke last; other scripts reach this
	/// UI through it.
	/// </summary>
	public static GameUIController instance;
	
	/// <summary>
	/// Column index into every per-language sprite table in ResourcesManager, read once in Awake
	/// from GameGlobal.isEnglish.
	/// </summary>
	private int LANG;
	private ResourcesManager rmanager;
	
	/// <summary>
	/// Role1 and Role2 are replaced each time RoleIntoScene or BackToGameAgain instantiates the two
	/// characters under role.
	/// </summary>
	private GameObject Role1 = null;
	private GameObject Role2 = null;
	/// <summary>
	/// Indexed by the Role1_Using and Role2_Using PlayerPrefs ids, so each stored id must be a
	/// valid index.
	/// </summary>
	public GameObject[] PrefabRole;
	/// <summary>
	/// Element 0 follows Role1 and element 1 follows Role2; Mode1 prefabs are for GameMode 0
	/// (UpDownScore), Mode2 for GameMode 1 (LeftRightScore).
	/// </summary>
	public GameObject[] PrefabsMode1R1R2;
	public GameObject[] PrefabsMode2R1R2;
	public Transform role;
	public GameObject Mode1;
	public GameObject Mode2;
	public GameObject GameUI;
	public GameObject Store;
	public GameObject GameStartUI;
	public GameObject AdRemove;
	public GameObject GameOverObj;
	public GameObject GameGuide;
	public Button soundButton;
	public Button AdButton;
	public GameObject Loading;
	public GameObject[] GameUISprites;
	public GameObject ModeSprites;
	public GameObject Resurrection;
	public Text titleScoreText;
	public Image titleScoreImg;
	public GameObject GO_GameOverSprite;
	public GameObject GO_ScoreSprite;
	public GameObject GO_BestScoreSprite;
	public GameObject GO_RetrySprite;
	public Text GO_BestScoreText;
	public Text GO_ScoreText;
	private int Score = 0;
	public RuntimeAnimatorController animatorMode1;
	public RuntimeAnimatorController animatorMode2;
	public RuntimeAnimatorController animatorGameStart;
	private int CoinNum;
	public Text CoinNumText;
	public Text BestScoreText;
	public GameObject coinPrefabs;
	public Transform coinSpawnLocation;
	public GameObject VideoButton;
	public Image coinImg;
	
	private GameObject obstacleObj = null;
	public Image bgL;
	public Image bgR;
	public Image bgLTiao;
	public Image bgRTiao;
	
	public Image ReliveContinueImg;
	public Image ReliveFreeImg;
	public Image ReliveExitImg;
	
	public GameObject Heart;
	public Image Lv;
	public GameObject goldParticle;
	public GameObject goldParticle2;
	
	public Button R1;
	public Button R2;
	public SpriteRenderer BG_USprite;
	public SpriteRenderer BG_DSprite;
	public SpriteRenderer BG_LSprite;
	public SpriteRenderer BG_RSprite;
	
	
	/// <summary>
	/// Followers made only by RoleIntoScene; they become the third and fourth children of role.
	/// </summary>
	private GameObject hadR1 = null;
	private GameObject hadR2 = null;
	
	public Text adLog;
	
	public Text popText;

	/// <summary>
	/// True from the start of a run until GameOverUI; the title-screen buttons return early while
	/// it is set.
	/// </summary>
	private bool isBegin;
	/// <summary>
	/// Revives used this run; each one raises the meter target BaseRelive * (ReliveTimes + 1).
	/// </summary>
	private int ReliveTimes = 0;
		
	/// <summary>
	/// Meter target per revive level: 30 on a fresh run, 60 after one revive, 90 after two.
	/// </summary>
	private int BaseRelive = 30;
	/// <summary>
	/// Points since the run began or since the last revive, clamped by SetHeart at the current
	/// target.
	/// </summary>
	private int ReliveScore;
	
	/// <summary>
	/// Set by BtnShowVideoADs so RewardVideoEffect treats the reward as a revive and not as 15
	/// coins.
	/// </summary>
	private bool isResurrection = false;
	
	private void Start()
	{		
		Score = 0;
		isBegin = false;
		adLog.text = string.Empty;
		// GetInt yields 0 when the key has never been saved, so a first launch starts with no
		// coins.
		CoinNum = PlayerPrefs.GetInt("CoinNum");
		CoinNumText.text = CoinNum.ToString();
		GameGlobal.GetInstance().attachCoinNumText(CoinNumText);
		titleScoreText.text = Score.ToString();
		// Stays true until BtnStartGame, BtnRetry or BackToGameAgain clears it.
		GameGlobal.GetInstance().GameOver = true;
		
		Lv.fillAmount = 0f;
		Heart.SetActive(false);
		
		Mode1.SetActive(false);
		Mode2.SetActive(false);
		GameUI.SetActive(false);
		Store.SetActive(false);
		AdRemove.SetActive(false);
		GameStartUI.SetActive(true);
		GameGuide.transform.parent.gameObject.SetActive(false);
		
		obstacleObj = GameObject.Find("ObstacleObj");
		// Sound 0 selects one icon and any other value the other; BtnSoundCtrl flips between 0 and
		// 1 with the same mapping.
		if(PlayerPrefs.GetInt("Sound") == 0)
			soundButton.image.sprite = Resources.Load<Sprite>("Sprites/icon/guandiaoshengyin");
		else
			soundButton.image.sprite = Resources.Load<Sprite>("Sprites/icon/guanyinyue");
		if(PlayerPrefs.GetInt("GameMode") == 0) 
		{
			BestScoreText.text = PlayerPrefs.GetInt("UpDownScore").ToString();
			GO_BestScoreText.text = PlayerPrefs.GetInt("UpDownScore").ToString();
		}
		else
		{
			BestScoreText.text = PlayerPrefs.GetInt("LeftRightScore").ToString();
			GO_BestScoreText.text = PlayerPrefs.GetInt("LeftRightScore").ToString();
		}
		// Once AdRemoved is above 0, the ad button gets its other icon and BtnAdRemove opens a
		// store page instead of the purchase panel.
		if(PlayerPrefs.GetInt("AdRemoved") > 0)
			AdButton.image.sprite = Resources.Load<Sprite>("Sprites/icon/gengduoyouxi");
		else
			AdButton.image.sprite = Resources.Load<Sprite>("Sprites/icon/quguanggao");
		SetBackgroundColor();
		
		AdsManager.instance().showADBanner();
		
		MusicBackground.Instance.StopMusic();
		
		// backdoorOpen is set by BtnShowBuildTime after repeated taps.
		if(GameGlobal.GetInstance().backdoorOpen)
			BuildDate.instance.OnShow();
	}
	
	private int clickTimes = 0;
	
	#region
	/// <summary>
	/// Awake runs before Start, so every localised sprite is in place before the title screen
	/// shows; ModeSprites is indexed by [GameMode, LANG].
	/// </summary>
	void Awake() 
	{	
		instance = this;
		
		// Tap counter for BtnShowBuildTime; nothing else resets it.
		clickTimes = 0;
		
		LANG = GameGlobal.GetInstance().isEnglish;
		rmanager = ResourcesManager.GetInstance();
		GameUISprites[0].GetComponent<Image>().sprite = rmanager.BestScoreSprites[LANG];
		GameUISprites[1].GetComponent<Image>().sprite = rmanager.BtnLeaderboardSprites[LANG];
		GameUISprites[2].GetComponent<Image>().sprite = rmanager.BtnCommentSprites[LANG];
		GameUISprites[3].GetComponent<Image>().sprite = rmanager.BtnShareSprites[LANG];
		GameUISprites[4].GetComponent<Image>().sprite = rmanager.BtnGameModeSprites[LANG];
		GameUISprites[5].GetComponent<Image>().sprite = rmanager.BtnGameStartSprites[LANG];
		ModeSprites.GetComponent<Image>().sprite = rmanager.GameModeSprites[GameGlobal.GetInstance().GameMode, LANG];
		GO_GameOverSprite.GetComponent<Image>().sprite = rmanager.GameOverSprites[LANG];
		GO_ScoreSprite.GetComponent<Image>().sprite = rmanager.ScoreSprites[LANG];
		GO_BestScoreSprite.GetComponent<Image>().sprite = rmanager.BestScoreSprites[LANG];
		GO_RetrySprite.GetComponent<Image>().sprite = rmanager.RetrySprites[LANG];
		titleScoreImg.sprite = rmanager.ScoreSprites[LANG];
		GameGuide.GetComponent<Image>().sprite = rmanager.GameGuideSprites[LANG];
		
		ReliveContinueImg.sprite = rmanager.ContinueSprites[LANG];
		ReliveFreeImg.sprite = rmanager.FreeSprites[LANG];
		ReliveExitImg.sprite = rmanager.ExitSprites[LANG];
		
		// Reports both stored best scores on every launch, not only when a new best is set.
		CommitToLeaderboard();
	}
	#endregion

	#region 
	void Update () 
	{
		
	}
	
	#endregion
	
	#region 
	public void SetBackgroundColor()
	{
		// The int overload excludes the upper bound, so colorIndex is 0 to 6 and both colour
		// tables need at least seven rows.
		int colorIndex = Random.Range(0,7);
		float[] color = new float[] {GameGlobal.GetInstance().background_RGB[colorIndex,0],
					GameGlobal.GetInstance().background_RGB[colorIndex,1],
					GameGlobal.GetInstance().background_RGB[colorIndex,2]};
		float[] color_TiaoWen = new float[] {GameGlobal.GetInstance().bgTiao_RGB[colorIndex,0],
					GameGlobal.GetInstance().bgTiao_RGB[colorIndex,1],
					GameGlobal.GetInstance().bgTiao_RGB[colorIndex,2]};
		// Dividing by 255 maps the 0–255 table values to Unity's 0–1 range; for example 128
		// becomes about 0.502.
		bgL.color = new Color(color[0] / 255, color[1] / 255, color[2] / 255);
		bgR.color = new Color(color[0] / 255, color[1] / 255, color[2] / 255);
		
		bgLTiao.color = new Color(color_TiaoWen[0] / 255, color_TiaoWen[1] / 255, color_TiaoWen[2] / 255);
		bgRTiao.color = new Color(color_TiaoWen[0] / 255, color_TiaoWen[1] / 255, color_TiaoWen[2] / 255);
	}
	
	private void CommitToLeaderboard()
	{
		// key[i] pairs with leaderID[i]: index 0 is up-down and index 1 is left-right, the same
		// order CommitNewScore uses for its mode.
		string[] key = {"UpDownScore", "LeftRightScore" };
		string[] leaderID = {"LEADERBOARD_ID_UPDOWN", "LEADERBOARD_ID_LEFTRIGHT"};

		for(int i = 0; i < 2; i ++)
		{
			int num = PlayerPrefs.GetInt(key[i]);
			LeaderboardManager.instance().ReportScoreToGameCenter(num, leaderID[i]);
		}		
	}
	#endregion

	#region 
	/// <summary>
	/// Every title-screen button returns at once during a run and plays sound 3 as the click.
	/// </summary>
	public void BtnLeaderboards()
	{
		if(isBegin) return;
		LeaderboardManager.instance().ShowLeaderboard();
		MusicBackground.Instance.PlaySound(3);
	}
	
	public void BtnGameComments()
	{
		if(isBegin) return;
		// Opens the game's store listing through the platform's URL handler.
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenbetix.doublejump");
		MusicBackground.Instance.PlaySound(3);
	}
	
	public void BtnGameShare()
	{
		if(isBegin) return;
		GameGlobal.GetInstance().socialShare();
		MusicBackground.Instance.PlaySound(3);
	}
	
	public void BtnGameMode()
	{
		if(isBegin) return;
		// Any mode above 0 switches back to 0, otherwise to 1, and the best score shown follows
		// the new mode.
		if(GameGlobal.GetInstance().GameMode > 0)
		{
			GameGlobal.GetInstance().SetGameMode(0);
			BestScoreText.text = PlayerPrefs.GetInt("UpDownScore").ToString();
		}
		else
		{
			GameGlobal.GetInstance().SetGameMode(1);
			BestScoreText.text = PlayerPrefs.GetInt("LeftRightScore").ToString();
		}
		ModeSprites.GetComponent<Image>().sprite = rmanager.GameModeSprites[GameGlobal.GetInstance().GameMode, LANG];
		MusicBackground.Instance.PlaySound(3);
	}
		
	public void BtnToStore()
	{
		if(isBegin) return;
		Store.SetActive(true);
		GameStartUI.SetActive(false);	
		MusicBackground.Instance.PlaySound(3);
		// Coins may have changed during play, so the store's counter is refreshed from PlayerPrefs
		// each time it opens.
		int num = PlayerPrefs.GetInt("CoinNum");
		GameStoreController.instance.CoinNumText.text = num.ToString();
	}	
	
	public void BtnAdRemove()
	{	
		if(isBegin) return;
		if(PlayerPrefs.GetInt("AdRemoved") == 0)
			AdRemove.SetActive(true);
		else
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.zenbetix.speedbasketball");
		MusicBackground.Instance.PlaySound(3);
	}
	
	public void BtnSoundCtrl()
	{
		if(isBegin) return;
		if(PlayerPrefs.GetInt("Sound") > 0)
		{
			PlayerPrefs.SetInt("Sound", 0);
			soundButton.image.sprite = Resources.Load<Sprite>("Sprites/icon/guandiaoshengyin");
		}
		else
		{
			PlayerPrefs.SetInt("Sound", 1);
			soundButton.image.sprite = Resources.Load<Sprite>("Sprites/icon/guanyinyue");
		}	
		MusicBackground.Instance.PlaySound(3);
	}
	
	/// <summary>
	/// Starts a run from the title screen. It picks the mode panel and animator and random
	/// backgrounds, then has the characters enter 2.5 s later and the guide check 2 s after that.
	/// </summary>
	public void BtnStartGame()
	{
		if(isBegin) return;
		Score = 0;
		ReliveScore = 0;
		ReliveTimes = 0;
		isBegin = true;
		GameOverObj.SetActive(false);
		Heart.SetActive(false);
		Lv.fillAmount = 0f;
		titleScoreText.text = Score.ToString();
		titleScoreImg.gameObject.transform.parent.gameObject.SetActive(true);	
		GameGlobal.GetInstance().GameOver = false;
		// The gold particles stay hidden until the first point, when UpdateScore turns them back
		// on.
		DisableGoldParticle();
		if(GameGlobal.GetInstance().GameMode > 0)
		{
			Mode1.SetActive(false);
			Mode2.SetActive(true);
			GameStartUI.GetComponent<Animator>().runtimeAnimatorController = animatorMode2;
		}
		else
		{
			Mode1.SetActive(true);
			Mode2.SetActive(false);
			GameStartUI.GetComponent<Animator>().runtimeAnimatorController = animatorMode1;
		}
		SelectBackgroundImg(GameGlobal.GetInstance().GameMode);
		GameUI.SetActive(true);
		GameSetRole(2.5f);
		CacheAds();
		MusicBackground.Instance.PlaySound(3);
	}	
	
	/// <summary>
	/// Retry from the game-over screen clears the old obstacles and characters, takes its
	/// background from ChangeGameBg, and brings the characters in after only 0.5 s. It keeps the
	/// mode panel and animator as they are.
	/// </summary>
	public void BtnRetry()
	{
		if(isBegin) return;
		Score = 0;
		ReliveScore = 0;
		ReliveTimes = 0;
		isBegin = true;
		GameOverObj.SetActive(false);
		Heart.SetActive(false);
		Lv.fillAmount = 0f;
		titleScoreText.text = Score.ToString();
		titleScoreImg.gameObject.transform.parent.gameObject.SetActive(true);	
		GameGlobal.GetInstance().GameOver = false;
		CleanScreen();
		ChangeGameBg.instance.SetChangeBg();
		GameSetRole(0.5f);
		CacheAds();
		MusicBackground.Instance.PlaySound(3);
	}
	
	/// <summary>
	/// Schedules RoleIntoScene after time seconds and SetGameGuide after time + 2; with 2.5 they
	/// fire at 2.5 s and 4.5 s.
	/// </summary>
	void GameSetRole(float time)
	{
		Timer SetRole = Timer.createTimer("IntoScene");
		SetRole.startTiming(time,RoleIntoScene,null,true,false,true);
		
		Timer SetGuide = Timer.createTimer("SetGameGuide");
		SetGuide.startTiming(time + 2f,SetGameGuide,null,true,false,true);
	}	
	
	/// <summary>
	/// Spawns both characters off-screen and hands SetRoleType the spot each one moves to. Mode 1
	/// points gravity along +x, rotates the pair and starts them at x = -10 and 10 with targets at
	/// -0.75 and 0.75. Mode 0 uses downward gravity, with both starting at x = -10 on the upper
	/// (3.75) and lower (-3.45) lanes and aiming for x = -3.
	/// </summary>
	void RoleIntoScene()
	{
		int Role1ID = PlayerPrefs.GetInt("Role1_Using");
		int Role2ID = PlayerPrefs.GetInt("Role2_Using");
		Role1 = Instantiate(PrefabRole[Role1ID], role);
		Role2 = Instantiate(PrefabRole[Role2ID], role);
		Role1.transform.SetParent(role);
		Role2.transform.SetParent(role);
		if(GameGlobal.GetInstance().GameMode > 0)
		{
			Physics2D.gravity = new Vector2(9.8f,0);
			Role1.transform.Rotate(new Vector3(0,0,90));
			Role1.transform.position = new Vector3(-10, -1.5f, 0);
			Role1.GetComponent<PlayerController>().SetRoleType(1, new Vector3(-0.75f, -1.5f, 0f));
			Role2.transform.Rotate(new Vector3(180,0,-90));
			Role2.transform.position = new Vector3(10, -1.5f, 0);
			Role2.GetComponent<PlayerController>().SetRoleType(2, new Vector3(0.75f, -1.5f, 0f));
			
			// The followers are instantiated after the characters, so role's children run Role1,
			// Role2, hadR1, hadR2; ResurrectionWinPop depends on that order.
			hadR1 = Instantiate(PrefabsMode2R1R2[0], role);
			hadR2 = Instantiate(PrefabsMode2R1R2[1], role);
			hadR1.transform.SetParent(role);
			hadR2.transform.SetParent(role);
			hadR1.GetComponent<HadFollow>().SetFollow(1, Role1);
			hadR2.GetComponent<HadFollow>().SetFollow(2, Role2);
		}
		else
		{
			Physics2D.gravity = new Vector3(0,-9.8f);
			Role1.transform.position = new Vector3(-10, 3.75f, 0);
			Role1.GetComponent<PlayerController>().SetRoleType(1, new Vector3(-3f, 3.75f, 0f));
			Role2.transform.position = new Vector3(-10, -3.45f, 0);
			Role2.GetComponent<PlayerController>().SetRoleType(2, new Vector3(-3f, -3.45f, 0f));
			Role1.transform.Rotate(new Vector3(0,0,0));
			Role2.transform.Rotate(new Vector3(0,0,0));
			
			hadR1 = Instantiate(PrefabsMode1R1R2[0], role);
			hadR2 = Instantiate(PrefabsMode1R1R2[1], role);
			hadR1.transform.SetParent(role);
			hadR2.transform.SetParent(role);
			hadR1.GetComponent<HadFollow>().SetFollow(1, Role1);
			hadR2.GetComponent<HadFollow>().SetFollow(2, Role2);
		}
		MusicBackground.Instance.PlayMusic();
	}
	
	/// <summary>
	/// Has no isBegin guard, because it is reached from the game-over screen after GameOverUI has
	/// cleared the flag.
	/// </summary>
	public void BtnGameOverToMain()
	{	
		GameUI.SetActive(false);
		Mode1.SetActive(false);
		Mode2.SetActive(false);
		GameStartUI.GetComponent<Animator>().runtimeAnimatorController = animatorGameStart;
		GameStartUI.SetActive(true);
		if(GameGlobal.GetInstance().GameMode == 0)
			BestScoreText.text = PlayerPrefs.GetInt("UpDownScore").ToString();
		else
			BestScoreText.text = PlayerPrefs.GetInt("LeftRightScore").ToString();
		CleanScreen();
		MusicBackground.Instance.PlaySound(3);
		SetBackgroundColor();
	}
	
	private void CleanScreen()
	{
		// Destroy is deferred to the end of the frame, so childCount does not shrink during the
		// loop and every index is visited.
		for(int i = 0; i < obstacleObj.transform.childCount; i ++)
		{			
			GameObject child = obstacleObj.transform.GetChild(i).gameObject;
			GameObject.Destroy(child);	
		}
		for(int i = 0; i < role.childCount; i ++)
			Destroy(role.GetChild(i).gameObject);
	}
	#endregion
	
	/// <summary>
	/// Draws two different background sprites by redrawing id2 until it differs from id1; this loop
	/// only ends when BackgroundSprites holds at least two entries.
	/// </summary>
	private void SelectBackgroundImg(int mode)
	{
		int id1 = Random.Range(0, rmanager.BackgroundSprites.Length);
		int id2;
		while(true)
		{
			id2 = Random.Range(0, rmanager.BackgroundSprites.Length);
			if(id1 != id2)
				break;
		}
	
		if(mode > 0)
		{
			BG_LSprite.sprite = rmanager.BackgroundSprites[id1];
			BG_RSprite.sprite = rmanager.BackgroundSprites[id2];
		}
		else
		{
			BG_USprite.sprite = rmanager.BackgroundSprites[id1];
			BG_DSprite.sprite = rmanager.BackgroundSprites[id2];
		}
	}
	#region
	/// <summary>
	/// Handles a finished rewarded video. A revive reward resumes the run and recaches ads. Any
	/// other reward adds 15 coins at once, sends 15 coin sprites flying from VideoButton to the
	/// coin icon, and hides the button after 2 s.
	/// </summary>
	public void RewardVideoEffect()
	{
		Loading.SetActive(false);
		if(isResurrection)
		{
			isResurrection = false;
			
			// DisableLoading is the name VideoAdWait gives its 5 s timer, so that object is
			// removed here if it still exists.
			GameObject disableLoading = GameObject.Find("DisableLoading");
			if(disableLoading)
				Destroy(disableLoading);
			
			BackToGameAgain();
			CacheAds();
		}
		else
		{
			int coin = PlayerPrefs.GetInt("CoinNum") + 15;
			PlayerPrefs.SetInt("CoinNum", coin);
			for(int i = 0; i < 15; ++ i)
			{
				GameObject go = Instantiate(coinPrefabs, VideoButton.transform);
				go.transform.position = VideoButton.transform.position;
				go.GetComponent<FlyProgress>().targetPosition = coinImg.transform.position;
				go.GetComponent<FlyProgress>().popType = 1;
				go.GetComponent<FlyProgress>().Flying();			
			}
			Timer CloseVideoButton = Timer.createTimer("DisableVideoButton");
			CloseVideoButton.startTiming(2f, DisableVideoButton, null, true, false, true);			
		}
	}
	
	void DisableVideoButton()
	{
		VideoButton.SetActive(false);
	}
	
	#endregion
	#region 
	/// <summary>
	/// Ends the run: clears isBegin, fills in the game-over score and best score, and removes any
	/// R1Born/R2Born objects.
	/// </summary>
	public void GameOverUI()
	{
		isBegin = false;
		ReliveTimes = 0;
		GameOverObj.SetActive(true);
		Lv.fillAmount = 0f;
		titleScoreImg.gameObject.transform.parent.gameObject.SetActive(false);		
		GO_ScoreText.text = Score.ToString(); 
		if(PlayerPrefs.GetInt("GameMode") == 0) 
			GO_BestScoreText.text = PlayerPrefs.GetInt("UpDownScore").ToString();
		else
			GO_BestScoreText.text = PlayerPrefs.GetInt("LeftRightScore").ToString();
		
		// More than two children means the followers from RoleIntoScene still exist; after
		// BackToGameAgain only the two characters are under role, so this branch is skipped.
		if(role.childCount > 2)
		{
			hadR1.SetActive(false);
			hadR2.SetActive(false);
		}
		
		GameObject R1 = GameObject.Find("R1Born");
		if(R1)
			Destroy(R1);
		GameObject R2 = GameObject.Find("R2Born");
		if(R2)
			Destroy(R2);			
	}
	#endregion
	#region 
	private void CommitNewScore(int mode, int newScore)
	{
		string[] leaderID = {"LEADERBOARD_ID_UPDOWN", "LEADERBOARD_ID_LEFTRIGHT"}; 
		LeaderboardManager.instance().ReportScoreToGameCenter(newScore, leaderID[mode]);
	}
	
	/// <summary>
	/// Adds one point. A new best is saved and reported on every point that beats the stored value,
	/// and every fifth point pays one coin; for example Score 10 gives 10 % 5 == 0 and one coin.
	/// </summary>
	public void UpdateScore()
	{
		Score ++;
		ReliveScore ++;
		titleScoreText.text = Score.ToString();
		
		if(GameGlobal.GetInstance().GameMode > 0)
		{
			if(Score > PlayerPrefs.GetInt("LeftRightScore"))
			{
				PlayerPrefs.SetInt("LeftRightScore", Score);
				
				CommitNewScore(1, Score);
			}
		}	
		else
			if(Score > PlayerPrefs.GetInt("UpDownScore"))
			{
				PlayerPrefs.SetInt("UpDownScore", Score);
				
				CommitNewScore(0, Score);
			}
		if(Score % 5 == 0)
		{
			int num = PlayerPrefs.GetInt("CoinNum");
			num = num + 1;
			PlayerPrefs.SetInt("CoinNum", num);
			GameGlobal.GetInstance().coinNumText.text = num.ToString();	
			
			PlayGoldParticle();
		}
		
		EnableGoldParticle();
		SetHeart();
		MusicBackground.Instance.PlaySound(4);
	}
	#endregion
	#region 
	private void SetHeart()
	{
		// Example: on a fresh run the target is 30, so at ReliveScore 30 the heart appears; later
		// points stay clamped at 30 and do not overfill the meter.
		if(ReliveScore >= BaseRelive * (ReliveTimes + 1))
		{
			Heart.SetActive(true);
			ReliveScore = BaseRelive * (ReliveTimes + 1);
		}
		if(ReliveScore > 0)
		{
			// Tweens from the previous value to the new one over 0.5 s; with ReliveTimes 0 and
			// ReliveScore 15 the fill goes from 14/30 to 15/30. iTween calls ChangeFillAmount by
			// its name, so renaming that method breaks the tween.
			iTween.ValueTo(gameObject, iTween.Hash("from", (ReliveScore - 1 ) * 1f , "to", ReliveScore * 1f, "time", 0.5f,
				"onupdate",	"ChangeFillAmount", "onupdatetarget", gameObject, "easetype", iTween.EaseType.easeOutSine));
		}
	}
	
	private void ChangeFillAmount(float amount)
	{
		// Once the bar is full it stays frozen until something resets fillAmount to 0, so repeated
		// 29→30 tweens after the clamp leave it at full.
		if(Lv.fillAmount >= 0.99999f)
			return;
		Lv.fillAmount = amount / (BaseRelive * (ReliveTimes + 1));
	}
	
	public void PlayGoldParticle()
	{
		goldParticle.GetComponent<ParticleSystem>().Play();
		goldParticle2.GetComponent<ParticleSystem>().Play();
	}
	
	public void DisableGoldParticle()
	{
		goldParticle.SetActive(false);
		goldParticle2.SetActive(false);
	}
	
	public void EnableGoldParticle()
	{
		goldParticle.SetActive(true);
		goldParticle2.SetActive(true);
	}
	#endregion

	#region 
	/// <summary>
	/// Called at the end of a run. It hides children 2 and 3 (the followers) when they exist and
	/// caps ReliveTimes at 3, so the target never exceeds 120. If the meter is not full it goes
	/// straight to game over, for example ReliveTimes 1 with ReliveScore 45 (below 60); otherwise
	/// the revive window opens after 1 s.
	/// </summary>
	public void ResurrectionWinPop()
	{		
		if(role.childCount > 2)
		{
			role.GetChild(2).gameObject.SetActive(false);
			role.GetChild(3).gameObject.SetActive(false);
		}
		if(ReliveTimes > 3)
			ReliveTimes = 3;
		if(ReliveScore < BaseRelive * (ReliveTimes + 1))
			ResurrectionWinClose();
		else
		{
			Timer ReliveWin = Timer.createTimer("ReliveWinPop");
			ReliveWin.startTiming(1f, ReliveWinPop, null, true, false, true);
		}
	}
	#endregion
	
	#region 
	/// <summary>
	/// Random.Range(0, 100) gives 0–99, so percent &lt;= Count * 20 passes 1 time in 100 at count
	/// 0, 21 at count 1, and always from count 5 up.
	/// </summary>
	void GameOverPopDelay()
	{
		int percent = Random.Range(0, 100);
		int percentV = Random.Range(0, 100);
		if(percent <= GameGlobal.GetInstance().Count_Inter * 20 
			&& AdsManager.instance().IsInterReady() && percentV <= GameGlobal.GetInstance().Count_Video * 20 
			&& ShowADs.instance.AdReady())
		{
			int temp = Random.Range(0, 100);
			
			// When both ad types qualify, temp 0–50 (51 of 100 draws) shows the interstitial and
			// the rest offers the video button.
			if(temp <= 50)
			{
				AdsManager.instance().showADInter();
				GameGlobal.GetInstance().Count_Inter = 0;
			}
			else 
			{
				VideoButton.transform.parent.gameObject.SetActive(true);
				GameGlobal.GetInstance().Count_Video = 0;
			}
		}
		else if(percent <= GameGlobal.GetInstance().Count_Inter * 20 && AdsManager.instance().IsInterReady())
		{
			AdsManager.instance().showADInter();
			GameGlobal.GetInstance().Count_Inter = 0;
			if(AdsManager.instance().backdoorOpen)
				adLog.text = AdsManager.instance().InterLog();
		}
		else if(percentV <= GameGlobal.GetInstance().Count_Video * 20 && ShowADs.instance.AdReady())
		{
			VideoButton.transform.parent.gameObject.SetActive(true);
			GameGlobal.GetInstance().Count_Video = 0;
		}
		// Both counters rise after any reset above, so the ad just shown leaves its counter at 1.
		GameGlobal.GetInstance().Count_Inter ++;
		GameGlobal.GetInstance().Count_Video ++;
	}
	#endregion
	#region 
	/// <summary>
	/// Opens the revive window. It clears isResurrection so only BtnShowVideoADs can turn a later
	/// video into a revive. If no video is ready, an interstitial may show when percent is 0–25, 26
	/// draws in 100.
	/// </summary>
	void ReliveWinPop()
	{
		isResurrection = false;
		Resurrection.SetActive(true);
		if(ShowADs.instance.AdReady()) {}
		else 
		{
			int percent = Random.Range(0, 100);
			if(percent <= 25 && AdsManager.instance().IsInterReady())
				AdsManager.instance().showADInter();
		}
		GameObject R1 = GameObject.Find("R1Born");
		if(R1)
			Destroy(R1);
		GameObject R2 = GameObject.Find("R2Born");
		if(R2)
			Destroy(R2);
		
		if(role.childCount > 2)
		{
			hadR1.SetActive(false);
			hadR2.SetActive(false);
		}
	}
	
	/// <summary>
	/// The spinner hides after 5 s even if the video never reports back; RewardVideoEffect hides it
	/// sooner on success.
	/// </summary>
	void VideoAdWait()
	{
		Loading.SetActive(true);
		Timer WaitVideoAd = Timer.createTimer("DisableLoading");
		WaitVideoAd.startTiming(5f, DisableLoading, null, true, false, true);
	}
	
	public void DisableLoading()
	{
		Loading.SetActive(false);
	}
	
	private void CacheAds()
	{
		ShowADs.instance.SetVideoCanShowAgain();
		ShowADs.instance.CacheVideoAds();	
		
		AdsManager.instance().CacheADInter();
		
		// Resetting the counter lets BtnGameOverVideo play one video again in the new run.
		videoAdBtnClickTimes = 0;
	}
	
	/// <summary>
	/// Declines or skips the revive: it closes the window, shows the game-over screen, and runs the
	/// ad decision 0.3 s later.
	/// </summary>
	public void ResurrectionWinClose()
	{		
		VideoButton.transform.parent.gameObject.SetActive(false);
		ShowADs.instance.SetVideoCanShowAgain();
		videoAdBtnClickTimes = 0;
		
		Resurrection.SetActive(false);
		Heart.SetActive(false);
		GameOverUI();
		
		Timer gameOverPopDelay = Timer.createTimer("GameOverPopDelay");
		gameOverPopDelay.startTiming(0.3f, GameOverPopDelay, null, true, false, true);
	}
	
	/// <summary>
	/// A revive costs 50 coins; 70 coins leaves 20 and resumes the run, while 49 shows the
	/// not-enough message and keeps the revive window open.
	/// </summary>
	public void SpendCoinBackToGame()
	{
		Heart.SetActive(false);
		int Coin = PlayerPrefs.GetInt("CoinNum");
		if(Coin >= 50)
		{
			Coin = Coin - 50;
			PlayerPrefs.SetInt("CoinNum", Coin);
			CoinNumText.text = Coin.ToString();
			GameGlobal.GetInstance().coinNumText.text = Coin.ToString();	
			BackToGameAgain();
		}
		else
		{
			if(GameGlobal.GetInstance().isEnglish > 0)
				popText.text = "Not enough";
			else
				popText.text = "数量不足";
			popText.transform.parent.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Resumes the run keeping Score. ReliveTimes rises, which raises the next meter target and
	/// makes ObstacleBorn pass true. The characters are placed near their targets (x = ±1, or -2.5)
	/// instead of off-screen, and no followers are recreated.
	/// </summary>
	private void BackToGameAgain()
	{
		ReliveTimes ++;
		ReliveScore = 0;
		Resurrection.SetActive(false);
		Lv.fillAmount = 0f;
		Heart.SetActive(false);
		
		GameObject R1 = GameObject.Find("R1Born");
		if(R1)
			Destroy(R1);
		GameObject R2 = GameObject.Find("R2Born");
		if(R2)
			Destroy(R2);		
		
		ObstacleBorn();
		isBegin = true;
		GameOverObj.SetActive(false);
		titleScoreText.text = Score.ToString();
		titleScoreImg.gameObject.transform.parent.gameObject.SetActive(true);
		GameGlobal.GetInstance().GameOver = false;
		CleanScreen();
		
		int Role1ID = PlayerPrefs.GetInt("Role1_Using");
		int Role2ID = PlayerPrefs.GetInt("Role2_Using");
		Role1 = Instantiate(PrefabRole[Role1ID], role);
		Role2 = Instantiate(PrefabRole[Role2ID], role);	
		Role1.transform.SetParent(role);
		Role2.transform.SetParent(role);
		
		if(GameGlobal.GetInstance().GameMode > 0)
		{
			Physics2D.gravity = new Vector2(9.8f,0);
			Role1.transform.Rotate(new Vector3(0,0,90));
			Role1.transform.position = new Vector3(-1, -1.5f, 0);
			Role1.GetComponent<PlayerController>().SetRoleType(1, new Vector3(-0.75f, -1.5f, 0f));
			Role2.transform.Rotate(new Vector3(180,0,-90));
			Role2.transform.position = new Vector3(1, -1.5f, 0);
			Role2.GetComponent<PlayerController>().SetRoleType(2, new Vector3(0.75f, -1.5f, 0f));
		}
		else
		{
			Physics2D.gravity = new Vector3(0,-9.8f);
			Role1.transform.position = new Vector3(-2.5f, 3.75f, 0);
			Role1.GetComponent<PlayerController>().SetRoleType(1, new Vector3(-3f, 3.75f, 0f));
			Role2.transform.position = new Vector3(-2.5f, -3.45f, 0);
			Role2.GetComponent<PlayerController>().SetRoleType(2, new Vector3(-3f, -3.45f, 0f));
			Role1.transform.Rotate(new Vector3(0,0,0));
			Role2.transform.Rotate(new Vector3(0,0,0));
		}
	}
	
	/// <summary>
	/// Revive-window video button; setting isResurrection makes RewardVideoEffect revive instead of
	/// paying coins.
	/// </summary>
	public void BtnShowVideoADs()
	{
		if(ShowADs.instance.AdReady())
		{
			VideoAdWait();
			ShowADs.instance.ShowADVideo();
			GameGlobal.GetInstance().Count_Video = 0;
			isResurrection = true;
		}
		else
		{
			if(GameGlobal.GetInstance().isEnglish > 0)
				popText.text = "Temporarily No Video Resoures";
			else
				popText.text = "暂无视频资源";
			popText.transform.parent.gameObject.SetActive(true);
		}
		MusicBackground.Instance.PlaySound(3);
	}

	/// <summary>
	/// Counts game-over video plays since the last CacheAds or ResurrectionWinClose; one play is
	/// allowed.
	/// </summary>
	private int videoAdBtnClickTimes;
	
	/// <summary>
	/// Leaves isResurrection false, so this video pays the 15-coin reward.
	/// </summary>
	public void BtnGameOverVideo()
	{		
		if(ShowADs.instance.AdReady())
		{
			if(videoAdBtnClickTimes > 0)
				return;
			
			videoAdBtnClickTimes ++;
			VideoAdWait();
			ShowADs.instance.ShowADVideo();
			
			GameGlobal.GetInstance().Count_Video = 0;
		}
	}
	
	public void SetGameGuide()
	{
		// The guide shows on the first three runs only (stored counter 0, 1, 2); Time.timeScale 0
		// pauses the game until BtnCloseGameGuideWin sets it back to 1 and schedules obstacles.
		if(PlayerPrefs.GetInt("GameGuide") < 3)
		{
			GameGuide.transform.parent.gameObject.SetActive(true);
			int temp = PlayerPrefs.GetInt("GameGuide");
			temp = temp + 1;
			PlayerPrefs.SetInt("GameGuide", temp);
			Time.timeScale = 0;
		}
		else
		{
			Timer Born = Timer.createTimer("ObstacleBorn");
			Born.startTiming(0.5f, ObstacleBorn, null, true, false, true);
		}
	}
	
	public void BtnCloseGameGuideWin()
	{
		Time.timeScale = 1;
		GameGuide.transform.parent.gameObject.SetActive(false);
		Timer Born = Timer.createTimer("ObstacleBorn");
		Born.startTiming(0.5f, ObstacleBorn, null, true, false, true);
		MusicBackground.Instance.PlaySound(3);
	}
	#endregion
	
	void ObstacleBorn()
	{
		// Passes whether this run has been revived at least once.
		if(ReliveTimes > 0)
			ObstacleController.instance.ObstacleBorn(true);
		else
			ObstacleController.instance.ObstacleBorn(false);
	}
	
	public void BtnCompanyLogo()
	{
		
	}
	/// <summary>
	/// Only updates the UI; the AdRemoved key is not written here.
	/// </summary>
	public void RemoveAdsSuccess()
	{
		AdRemove.SetActive(false);
		AdButton.image.sprite = Resources.Load<Sprite>("Sprites/icon/gengduoyouxi");
	}
	
	/// <summary>
	/// clickTimes is never reset, so the sixth tap and every tap after it opens the build-date view
	/// and shows the banner.
	/// </summary>
	public void BtnShowBuildTime()
	{
		clickTimes ++;
		if(clickTimes > 5)
		{
			GameGlobal.GetInstance().backdoorOpen = true;
			BuildDate.instance.OnShow();
			AdsManager.instance().showADBanner();
		}
	}
}
