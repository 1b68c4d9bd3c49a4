// The host's part: builds the main scene as the scene file would, with blank placeholder art, then activates it.
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// A null parent leaves the node at the root; its own active flag is set, but it stays hidden
    /// while any parent is inactive.
    /// </summary>
    static GameObject Node(string name, GameObject parent, bool active = true)
    {
        GameObject node = new GameObject(name);
        node.transform.SetParent(parent?.transform);
        node.SetActive(active);
        return node;
    }

    /// <summary>
    /// Returns the new node's component rather than the node, reachable through gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent, bool active = true) where T : Component, new()
    {
        return Node(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Resources.Load gives null when Sprites/&lt;name&gt; is missing, leaving the renderer without
    /// a sprite.
    /// </summary>
    static SpriteRenderer Sprite(string name, GameObject parent)
    {
        SpriteRenderer renderer = Add<SpriteRenderer>(name, parent);
        renderer.sprite = Resources.Load<Sprite>("Sprites/" + name);
        return renderer;
    }

    /// <summary>
    /// A template for copies: a sprite node with script T under the given holder, which the scene
    /// keeps inactive.
    /// </summary>
    static GameObject Prefab<T>(string name, GameObject holder) where T : MonoBehaviour, new()
    {
        GameObject prefab = Sprite(name, holder).gameObject;
        prefab.AddComponent<T>();
        return prefab;
    }

    public static void Build()
    {
        // The root starts inactive so every component is added and every field wired before any
        // script's Awake runs; activation waits until the end.
        GameObject scene = Node("Scene", null, false);
        GameObject canvas = Node("Canvas", scene);
        GameUIController ui = canvas.AddComponent<GameUIController>();
        ShowADs ads = canvas.AddComponent<ShowADs>();
        BuyCallBack buy = canvas.AddComponent<BuyCallBack>();
        CommonUI common = canvas.AddComponent<CommonUI>();

        GameObject background = Node("Background", canvas);
        ui.bgL = Add<Image>("BgL", background);
        ui.bgR = Add<Image>("BgR", background);
        ui.bgLTiao = Add<Image>("BgLTiao", background);
        ui.bgRTiao = Add<Image>("BgRTiao", background);

        ui.GameStartUI = Node("GameStartUI", canvas);
        ui.GameStartUI.AddComponent<Animator>();
        string[] menuSprites = { "BestScore", "BtnLeaderboards", "BtnGameComments", "BtnGameShare", "BtnGameMode", "BtnStartGame" };
        // Follows menuSprites order; entries 0 and 4 become parents of BestScoreText and
        // ModeSprite below, so reordering the names moves those children.
        ui.GameUISprites = new GameObject[menuSprites.Length];
        for (int i = 0; i < menuSprites.Length; i++)
            ui.GameUISprites[i] = Add<Image>(menuSprites[i], ui.GameStartUI).gameObject;
        ui.BestScoreText = Add<Text>("BestScoreText", ui.GameUISprites[0]);
        ui.ModeSprites = Add<Image>("ModeSprite", ui.GameUISprites[4]).gameObject;
        ui.soundButton = Add<Button>("BtnSoundCtrl", ui.GameStartUI);
        // A Button's image is the Image on its own object, so each button gets one.
        ui.soundButton.gameObject.AddComponent<Image>();
        ui.AdButton = Add<Button>("BtnAdRemove", ui.GameStartUI);
        ui.AdButton.gameObject.AddComponent<Image>();
        Add<Image>("BtnToStore", ui.GameStartUI);
        ui.coinImg = Add<Image>("CoinIcon", canvas);
        ui.coinImg.transform.position = new Vector3(-2.5f, 5f, 0f);
        ui.CoinNumText = Add<Text>("CoinNum", canvas);

        ui.GameUI = Node("GameUI", canvas);
        ui.titleScoreImg = Add<Image>("TitleScore", Node("Title", ui.GameUI));
        ui.titleScoreText = Add<Text>("TitleScoreText", ui.titleScoreImg.transform.parent.gameObject);
        ui.Heart = Node("Heart", ui.GameUI);
        ui.Lv = Add<Image>("Lv", ui.Heart);
        ui.goldParticle = Add<ParticleSystem>("GoldParticle", ui.GameUI).gameObject;
        ui.goldParticle2 = Add<ParticleSystem>("GoldParticle2", ui.GameUI).gameObject;
        ui.R1 = Add<Button>("R1", ui.GameUI);
        ui.R2 = Add<Button>("R2", ui.GameUI);
        ui.GameGuide = Add<Image>("GameGuide", Node("GameGuideWin", ui.GameUI)).gameObject;

        // GameOver starts hidden, and VideoPanel inside it is also inactive, so the video button
        // shows only once both are active.
        ui.GameOverObj = Node("GameOver", ui.GameUI, false);
        ui.GO_GameOverSprite = Add<Image>("GO_GameOver", ui.GameOverObj).gameObject;
        ui.GO_ScoreSprite = Add<Image>("GO_Score", ui.GameOverObj).gameObject;
        ui.GO_ScoreText = Add<Text>("GO_ScoreText", ui.GO_ScoreSprite);
        ui.GO_BestScoreSprite = Add<Image>("GO_BestScore", ui.GameOverObj).gameObject;
        ui.GO_BestScoreText = Add<Text>("GO_BestScoreText", ui.GO_BestScoreSprite);
        ui.GO_RetrySprite = Add<Image>("BtnRetry", ui.GameOverObj).gameObject;
        Add<Image>("BtnGameOverToMain", ui.GameOverObj);
        ui.VideoButton = Add<Image>("BtnGameOverVideo", Node("VideoPanel", ui.GameOverObj, false)).gameObject;
        ui.VideoButton.transform.position = new Vector3(0f, -2f, 0f);
        ui.coinSpawnLocation = ui.VideoButton.transform;

        ui.Resurrection = Node("Resurrection", ui.GameUI, false);
        ui.ReliveContinueImg = Add<Image>("SpendCoinBackToGame", ui.Resurrection);
        ui.ReliveFreeImg = Add<Image>("BtnShowVideoADs", ui.Resurrection);
        ui.ReliveExitImg = Add<Image>("ResurrectionWinClose", ui.Resurrection);

        ui.Store = Node("Store", canvas);
        ui.Store.AddComponent<GameStoreController>().CoinNumText = Add<Text>("StoreCoinNum", ui.Store);
        ui.AdRemove = Node("AdRemove", canvas);
        ui.AdRemove.AddComponent<AdRemoveControler>();
        // The button's completed and failed events go to the two BuyCallBack handlers.
        IAPButton buyButton = Add<IAPButton>("BuyButton", ui.AdRemove);
        buyButton.productId = "remove_ads";
        buyButton.onPurchaseComplete.AddListener(buy.remove_ads_success);
        buyButton.onPurchaseFailed.AddListener(buy.remove_ads_fail);

        // One Loading object is shared by GameUIController, BuyCallBack and CommonUI, so any of
        // them showing or hiding it affects the others; it starts hidden.
        ui.Loading = buy.Loading = common.Loading = Node("Loading", canvas, false);
        common.loadImage = Add<Image>("LoadingBar", ui.Loading);
        // Likewise one PopText is shared by the UI, ads and purchase scripts; its PopUp parent
        // starts inactive.
        ui.popText = ads.popUp = buy.popUp = Add<Text>("PopText", Node("PopUp", canvas, false));
        ui.adLog = Add<Text>("AdLog", canvas);
        Add<Text>("BuildDate", canvas).gameObject.AddComponent<BuildDate>();

        ui.animatorMode1 = Resources.Load<RuntimeAnimatorController>("Animations/Mode1");
        ui.animatorMode2 = Resources.Load<RuntimeAnimatorController>("Animations/Mode2");
        ui.animatorGameStart = Resources.Load<RuntimeAnimatorController>("Animations/GameStart");
        ads.gameUICtrl = ui;
        ads.AndroidAdmobBannerID = "admob-banner";
        ads.AndroidAdmobInterID = "admob-interstitial";
        ads.AndroidU3DGameID = "unity-ads-game";

        GameObject game = Node("Game", scene);
        ui.Mode1 = Node("Mode1", game);
        ui.BG_USprite = Sprite("BG_U", ui.Mode1);
        ui.BG_DSprite = Sprite("BG_D", ui.Mode1);
        ChangeGameBg changeBg = ui.Mode1.AddComponent<ChangeGameBg>();
        changeBg.mode = ui.Mode1.transform;
        changeBg.Bg1 = ui.BG_USprite.gameObject;
        changeBg.Bg2 = ui.BG_DSprite.gameObject;
        ui.Mode2 = Node("Mode2", game);
        ui.BG_LSprite = Sprite("BG_L", ui.Mode2);
        ui.BG_RSprite = Sprite("BG_R", ui.Mode2);
        // ObstacleController reads the PlayerController on each direct child of this transform, so
        // roles must sit directly under Roles to get obstacles.
        ui.role = Node("Roles", game).transform;
        // Obstacles it spawns become children of this object.
        ObstacleController obstacles = Add<ObstacleController>("ObstacleObj", game);

        MusicBackground music = Add<MusicBackground>("MusicBackground", scene);
        // Separate sources let an effect replace only the previous effect, never the looping
        // music.
        music.music = music.gameObject.AddComponent<AudioSource>();
        music.music.clip = Resources.Load<AudioClip>("Sounds/Music");
        music.sound = music.gameObject.AddComponent<AudioSource>();
        // PlaySound indexes this array, so index i plays Sounds/Sound<i>, 0 to 4.
        music.sounds = new AudioClip[5];
        for (int i = 0; i < music.sounds.Length; i++)
            music.sounds[i] = Resources.Load<AudioClip>("Sounds/Sound" + i);

        // The holder is inactive but each template keeps its own flag on, so templates never
        // update while copies under an active parent start active.
        GameObject prefabs = Node("Prefabs", scene, false);
        ui.PrefabRole = new[] { Prefab<PlayerController>("Role", prefabs) };
        ui.PrefabsMode1R1R2 = new[] { Prefab<HadFollow>("HadUp1", prefabs), Prefab<HadFollow>("HadUp2", prefabs) };
        ui.PrefabsMode2R1R2 = new[] { Prefab<HadFollow>("HadLeft1", prefabs), Prefab<HadFollow>("HadLeft2", prefabs) };
        ui.coinPrefabs = Add<Image>("Coin", prefabs).gameObject;
        ui.coinPrefabs.AddComponent<FlyProgress>();
        obstacles.obstaclePrefab = Sprite("Obstacle", prefabs).gameObject;

        // Activating last lets the scripts start up with every reference assigned.
        scene.SetActive(true);
    }
}
