using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

// One test a job of ../shared/JOBS.md, run through the example's scene and commands.
public class JobTests : SceneTest
{
    /// <summary>
    /// Rate and Share both expect this page as Application.lastURL.
    /// </summary>
    const string StorePage = "https://play.google.com/store/apps/details?id=com.zenbetix.doublejump";

    /// <summary>
    /// GameGuide is set to 3 only after the round has been started, before PlayUntilCrash carries
    /// the game to its end.
    /// </summary>
    void Crash()
    {
        Run("BtnStartGame");
        PlayerPrefs.SetInt("GameGuide", 3);
        PlayUntilCrash();
    }

    /// <summary>
    /// The 2.6 seconds are just past the point where StartRound sees the two roles appear. Then
    /// UpdateScore is called 30 times directly on ui, before a 10-second play that must end with
    /// the revive window showing.
    /// </summary>
    void CrashWithFullBar()
    {
        Run("BtnStartGame");
        PlayerPrefs.SetInt("GameGuide", 3);
        Play(2.6f);
        for (int i = 0; i < 30; i++)
            ui.UpdateScore();
        Play(10f, false);
        Assert.True(ui.Resurrection.activeSelf);
    }

    [Fact]
    public void MainMenu()
    {
        // Mode 1 with a best of 7 and 42 coins; the checks read the sprites, texts and leaderboard
        // line for that mode.
        PlayerPrefs.SetInt("GameMode", 1);
        PlayerPrefs.SetInt("LeftRightScore", 7);
        PlayerPrefs.SetInt("CoinNum", 42);
        PlayerPrefs.SetInt("Sound", 1);
        Start();
        ResourcesManager resources = ResourcesManager.GetInstance();
        Assert.Same(resources.BestScoreSprites[1], ui.GameUISprites[0].GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Same(resources.GameModeSprites[1, 1], ui.ModeSprites.GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Equal("7", ui.BestScoreText.text);
        Assert.Equal("42", ui.CoinNumText.text);
        Assert.Equal("Sprites/icon/guanyinyue", ui.soundButton.image.sprite.name);
        Assert.Equal("Sprites/icon/quguanggao", ui.AdButton.image.sprite.name);
        Color colour = ui.bgL.color;
        int[,] table = GameGlobal.GetInstance().background_RGB;
        // Only the first 7 rows are compared, and only red and blue, within 1e-4. For example, a
        // row of 51, any, 102 matches a colour with r 0.2 and b 0.4.
        Assert.Contains(System.Linq.Enumerable.Range(0, 7), i => Math.Abs(table[i, 0] / 255f - colour.r) < 1e-4 && Math.Abs(table[i, 2] / 255f - colour.b) < 1e-4);
        // With AdRemoved unset, the default banner is listed; RemoveAds_Paid and BuildDateBackdoor
        // check the empty case.
        Assert.Equal(new[] { "defaultBanner" }, admob.Admob.Instance().banners);
        // Music is not playing on the menu even with Sound at 1; the Sound test sees it playing
        // once a round is under way.
        Assert.False(MusicBackground.Instance.music.isPlaying);
        Run("BtnLeaderboards");
        Assert.Contains("LEADERBOARD_ID_LEFTRIGHT 7", output.ToString());
    }

    [Fact]
    public void GameMode()
    {
        PlayerPrefs.SetInt("LeftRightScore", 9);
        Start();
        // From a fresh start, one press stores GameMode 1 and shows the best of 9 kept under
        // LeftRightScore.
        Run("BtnGameMode");
        Assert.Equal(1, Pref("GameMode"));
        Assert.Equal("9", ui.BestScoreText.text);
        Assert.Equal("Sprites/en/GameMode1", ui.ModeSprites.GetComponent<UnityEngine.UI.Image>().sprite.name);
        // Pressing the mode button after the round has started still leaves GameMode at 1.
        Run("BtnStartGame", "BtnGameMode");
        Assert.Equal(1, Pref("GameMode"));
    }

    [Fact]
    public void Sound()
    {
        Start();
        Run("BtnSoundCtrl");
        Assert.Equal(1, Pref("Sound"));
        Assert.Equal("Sprites/icon/guanyinyue", ui.soundButton.image.sprite.name);
        Run("BtnStartGame", "wait 3");
        Assert.True(MusicBackground.Instance.music.isPlaying);
        Assert.False(MusicBackground.Instance.music.mute);
        // Changing the pref mid-round, with no button press, mutes the music within 0.1 seconds.
        PlayerPrefs.SetInt("Sound", 0);
        Run("wait 0.1");
        Assert.True(MusicBackground.Instance.music.mute);
    }

    [Fact]
    public void StartRound()
    {
        Start();
        Run("BtnStartGame");
        Assert.True(ui.Mode1.activeSelf);
        Assert.NotSame(ui.BG_USprite.sprite, ui.BG_DSprite.sprite);
        // Roles appear between 2.4 and 2.6 seconds after the start press. The guide follows by 4.6
        // seconds, with time scale 0 and GameGuide stored as 1.
        Run("wait 2.4");
        Assert.Empty(Roles());
        Run("wait 0.2");
        Assert.Equal(2, Roles().Count);
        Assert.Equal(4, ui.role.childCount);
        Assert.True(MusicBackground.Instance.music.isPlaying);
        Run("wait 2");
        Assert.True(ui.GameGuide.activeInHierarchy);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, Pref("GameGuide"));
    }

    [Fact]
    public void CloseGuide()
    {
        Start();
        // 4.6 seconds is when StartRound finds the guide up. Closing it restores time scale 1, and
        // the two obstacles appear between 1.4 and 1.6 seconds later.
        Run("BtnStartGame", "wait 4.6", "BtnCloseGameGuideWin");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(ui.GameGuide.activeInHierarchy);
        Run("wait 1.4");
        Assert.Equal(0, GameObject.Find("ObstacleObj").transform.childCount);
        Run("wait 0.2");
        Assert.Equal(2, GameObject.Find("ObstacleObj").transform.childCount);
    }

    [Fact]
    public void PlayAndScore()
    {
        // Set to 3 before Start, whereas StartRound's fresh run shows the guide and stores 1.
        PlayerPrefs.SetInt("GameGuide", 3);
        Start();
        Run("BtnStartGame");
        Play(30f);
        int score = int.Parse(ui.titleScoreText.text);
        Assert.False(GameGlobal.GetInstance().GameOver);
        Assert.True(score >= 10);
        Assert.Equal(score, Pref("UpDownScore"));
        // Coins follow the score by integer division, both in the pref and in the text: a score of
        // 14 gives 2 coins.
        Assert.Equal(score / 5, Pref("CoinNum"));
        Assert.Equal((score / 5).ToString(), ui.CoinNumText.text);
        Assert.True(ui.Lv.fillAmount > 0f);
        Assert.True(ui.goldParticle.GetComponent<ParticleSystem>().isPlaying);
        Assert.Same(MusicBackground.Instance.sounds[4], MusicBackground.Instance.sound.clip);
    }

    [Fact]
    public void Crash_ShowsGameOver()
    {
        PlayerPrefs.SetInt("UpDownScore", 4);
        Start();
        Crash();
        Assert.True(ui.GameOverObj.activeSelf);
        // The round scored 0 while the stored best of 4 is shown. Count_Inter goes from 0 to 1
        // within 0.3 seconds of the game over.
        Assert.Equal("0", ui.GO_ScoreText.text);
        Assert.Equal("4", ui.GO_BestScoreText.text);
        Assert.Equal(0, GameGlobal.GetInstance().Count_Inter);
        Run("wait 0.3");
        Assert.Equal(1, GameGlobal.GetInstance().Count_Inter);
    }

    [Fact]
    public void ReviveForCoins()
    {
        PlayerPrefs.SetInt("CoinNum", 60);
        Start();
        CrashWithFullBar();
        Run("SpendCoinBackToGame");
        // Starting from 60 coins, the balance after the revive must be 16. A second attempt
        // straight away, with that balance, pops "Not enough".
        Assert.Equal(10 + 6, Pref("CoinNum"));
        Assert.False(ui.Resurrection.activeSelf);
        Assert.False(GameGlobal.GetInstance().GameOver);
        // 2.1 seconds after the revive, both roles and both obstacles are back.
        Run("wait 2.1");
        Assert.Equal(2, Roles().Count);
        Assert.Equal(2, GameObject.Find("ObstacleObj").transform.childCount);
        Run("SpendCoinBackToGame");
        Assert.Equal("Not enough", ui.popText.text);
        Assert.True(ui.popText.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void ReviveByVideo()
    {
        // Set before Start; the checks at 5.1 and 6.1 seconds fall either side of these 6.
        UnityEngine.Advertisements.Advertisement.videoSeconds = 6;
        Start();
        CrashWithFullBar();
        UnityEngine.Random.InitState(2);
        Run("BtnShowVideoADs");
        Assert.Contains("Unity Ads shows", output.ToString());
        Assert.True(ui.Loading.activeSelf);
        Run("wait 5.1");
        Assert.False(ui.Loading.activeSelf);
        Assert.True(ui.Resurrection.activeSelf);
        Run("wait 1");
        Assert.False(ui.Resurrection.activeSelf);
        Assert.False(GameGlobal.GetInstance().GameOver);
        Assert.Equal(2, Roles().Count);
    }

    [Fact]
    public void ReviveByVideo_NoVideo()
    {
        // With isSupported false, asking for a video after the game over pops the no-video text.
        UnityEngine.Advertisements.Advertisement.isSupported = false;
        Start();
        Crash();
        Run("BtnGameOverVideo", "wait 0.1", "BtnShowVideoADs");
        Assert.Equal("Temporarily No Video Resoures", ui.popText.text);
    }

    [Fact]
    public void DeclineRevive()
    {
        Start();
        CrashWithFullBar();
        // Declining the revive leads straight to the game over screen.
        Run("ResurrectionWinClose");
        Assert.False(ui.Resurrection.activeSelf);
        Assert.True(ui.GameOverObj.activeSelf);
    }

    [Fact]
    public void VideoForCoins()
    {
        PlayerPrefs.SetInt("CoinNum", 3);
        Start();
        Crash();
        // 3 saved coins plus 15 gives 18, and VideoButton then holds 15 children. A second video
        // leaves the balance at 18 and clears the children. The button hides between 1.8 and 2.0
        // seconds.
        Run("on VideoPanel", "BtnGameOverVideo", "wait 0.1");
        Assert.Equal(18, Pref("CoinNum"));
        Assert.Equal(15, ui.VideoButton.transform.childCount);
        Run("BtnGameOverVideo", "ShowADVideo", "wait 1.8");
        Assert.Equal(18, Pref("CoinNum"));
        Assert.Equal("18", ui.CoinNumText.text);
        Assert.Equal(0, ui.VideoButton.transform.childCount);
        Assert.True(ui.VideoButton.activeSelf);
        Run("wait 0.2");
        Assert.False(ui.VideoButton.activeSelf);
    }

    [Fact]
    public void GameOverAds()
    {
        UnityEngine.Random.InitState(2);
        Start();
        Run("wait 0.1");
        // Count_Inter at 5 makes this game over log an interstitial and bring the count back to 1.
        // Count_Video at 5 then makes the next game over show VideoButton's parent.
        GameGlobal.GetInstance().Count_Inter = 5;
        Crash();
        Run("LoadingActive", "wait 0.35");
        Assert.Contains("Chartboost shows an interstitial", output.ToString());
        Assert.False(ui.Loading.activeSelf);
        Assert.Equal(1, GameGlobal.GetInstance().Count_Inter);
        GameGlobal.GetInstance().Count_Video = 5;
        Run("BtnRetry");
        PlayUntilCrash();
        Run("wait 0.3");
        Assert.True(ui.VideoButton.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void Retry()
    {
        Start();
        Crash();
        Run("BtnRetry");
        Assert.False(ui.GameOverObj.activeSelf);
        // Mode1 holds 4 children right after the retry and 2 after 1.4 seconds. BG_USprite ends up
        // as the sprite the third child had at 0.02 seconds.
        Assert.Equal(4, ui.Mode1.transform.childCount);
        Run("wait 0.02");
        Assert.Equal(0, GameObject.Find("ObstacleObj").transform.childCount);
        Assert.Empty(Roles());
        Sprite target = ui.Mode1.transform.GetChild(2).GetComponent<SpriteRenderer>().sprite;
        Run("wait 1.4");
        Assert.Same(target, ui.BG_USprite.sprite);
        Assert.Equal(2, ui.Mode1.transform.childCount);
        Assert.Equal(2, Roles().Count);
    }

    [Fact]
    public void BackToMenu()
    {
        PlayerPrefs.SetInt("UpDownScore", 5);
        Start();
        Crash();
        Run("BtnGameOverToMain");
        Assert.True(ui.GameStartUI.activeSelf);
        Assert.False(ui.GameUI.activeSelf);
        // Going back to the menu shows the stored best of 5.
        Assert.Equal("5", ui.BestScoreText.text);
    }

    [Fact]
    public void Leaderboard()
    {
        PlayerPrefs.SetInt("UpDownScore", 12);
        PlayerPrefs.SetInt("LeftRightScore", 8);
        Start();
        // Both leaderboards are reported with their stored scores.
        Run("BtnLeaderboards");
        Assert.Contains("LEADERBOARD_ID_UPDOWN 12", output.ToString());
        Assert.Contains("LEADERBOARD_ID_LEFTRIGHT 8", output.ToString());
    }

    [Fact]
    public void Rate()
    {
        Start();
        Run("BtnGameComments");
        Assert.Equal(StorePage, Application.lastURL);
    }

    [Fact]
    public void Share()
    {
        Start();
        Run("BtnGameShare");
        Assert.Equal(StorePage, Application.lastURL);
    }

    [Fact]
    public void Store()
    {
        PlayerPrefs.SetInt("CoinNum", 42);
        Start();
        Run("BtnToStore");
        Assert.True(ui.Store.activeSelf);
        Assert.False(ui.GameStartUI.activeSelf);
        Assert.Equal("42", GameStoreController.instance.CoinNumText.text);
    }

    [Fact]
    public void RemoveAds_Unpaid()
    {
        Start();
        // With IAPButton.paid unset, the purchase pops "Fail!", AdRemoved stays 0 and the panel
        // closes on BtnMain.
        Run("BtnAdRemove", "PurchaseProduct", "wait 0.1");
        Assert.Equal("Fail!", ui.popText.text);
        Assert.Equal(0, Pref("AdRemoved"));
        Run("BtnMain");
        Assert.False(ui.AdRemove.activeSelf);
    }

    [Fact]
    public void RemoveAds_Paid()
    {
        // Set before Start, so the purchase succeeds, the banner list empties and the icon
        // changes.
        IAPButton.paid = true;
        Start();
        Run("BtnAdRemove", "PurchaseProduct", "wait 0.1");
        Assert.Equal("Success!", ui.popText.text);
        Assert.Empty(admob.Admob.Instance().banners);
        Assert.Equal(1, Pref("AdRemoved"));
        Assert.False(ui.AdRemove.activeSelf);
        Assert.Equal("Sprites/icon/gengduoyouxi", ui.AdButton.image.sprite.name);
        // Once ads are removed, the same button opens a different store page.
        Run("BtnAdRemove");
        Assert.Equal("https://play.google.com/store/apps/details?id=com.zenbetix.speedbasketball", Application.lastURL);
    }

    [Fact]
    public void BuildDateBackdoor()
    {
        PlayerPrefs.SetInt("AdRemoved", 1);
        Start();
        Assert.Empty(admob.Admob.Instance().banners);
        // Five presses leave the build date text empty. The sixth fills it with BuildDate.Date()
        // in the "g" format, which must lie within a day of now, and brings back the default
        // banner despite AdRemoved 1.
        for (int i = 0; i < 5; i++)
            Run("BtnShowBuildTime");
        Assert.Equal("", GameObject.Find("BuildDate").GetComponent<UnityEngine.UI.Text>().text);
        Run("BtnShowBuildTime");
        DateTime built = BuildDate.Date();
        Assert.True(Math.Abs((DateTime.Now - built).TotalDays) < 1);
        Assert.Equal(built.ToString("g"), GameObject.Find("BuildDate").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal(new[] { "defaultBanner" }, admob.Admob.Instance().banners);
        GameGlobal.GetInstance().Count_Inter = 5;
        Crash();
        Run("wait 0.3");
        Assert.NotEqual("", ui.adLog.text);
    }

    [Fact]
    public void SceneLoading()
    {
        Start();
        // "Value 45" gives fillAmount 0.45, checked to 3 decimals; "Value" alone ends the output
        // with 45.
        Run("Value 45", "Value");
        Assert.Equal(0.45f, GameObject.Find("Canvas").GetComponent<CommonUI>().loadImage.fillAmount, 3);
        Assert.EndsWith("45" + Environment.NewLine, output.ToString());
        // Loading shows at once, but the scene only counts as loaded after the next wait.
        Run("LoadNextScene Main");
        Assert.True(ui.Loading.activeSelf);
        Assert.Null(SceneManager.loadedScene);
        Run("wait 0.05");
        Assert.Equal("Main", SceneManager.loadedScene);
        Run("LoadingInactive");
        Assert.False(ui.Loading.activeSelf);
    }
}
