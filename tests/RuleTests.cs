/*
 * Checks the game's rules end to end on top of SceneTest. Each test sets PlayerPrefs or the UI
 * culture, calls Start to build the scene, drives it with Run commands, Play or PlayUntilCrash,
 * and then checks UI, role and PlayerPrefs state.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on: language, taps, scoring, the heart bar and left-right mode.
public class RuleTests : SceneTest
{
    [Fact]
    public void ChineseSystemLanguage_PicksChineseSpritesAndTexts()
    {
        // Overrides the en-US culture that the base constructor sets, before Start builds the
        // scene.
        CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
        Start();
        Assert.Same(ResourcesManager.GetInstance().BestScoreSprites[0], ui.GameUISprites[0].GetComponent<UnityEngine.UI.Image>().sprite);
        Run("SpendCoinBackToGame");
        Assert.Equal("数量不足", ui.popText.text);
        Run("BtnAdRemove", "PurchaseProduct", "wait 0.1");
        Assert.Equal("失败！", ui.popText.text);
    }

    [Fact]
    public void Tap_JumpsOnlyTheRoleOfThatHalf_AndNotAfterACrash()
    {
        PlayerPrefs.SetInt("GameGuide", 3);
        Start();
        // A tap at y 1000 lands in the half that Play taps at y 960 for role type 1, so only the
        // first role should jump.
        Run("BtnStartGame", "wait 3.5", "tap 360 1000");
        Assert.True(Roles()[0].height > 0);
        Assert.Equal(0f, Roles()[1].height);
        PlayUntilCrash();
        // A tap at y 200 lands in the other half, where Play taps at y 320, and after the crash it
        // must not lift the second role.
        Run("wait 2", "tap 360 200");
        Assert.Equal(0f, Roles()[1].height);
    }

    [Fact]
    public void LeftRightMode_RolesJumpOutwardAndScore()
    {
        PlayerPrefs.SetInt("GameMode", 1);
        PlayerPrefs.SetInt("GameGuide", 3);
        Start();
        Run("BtnStartGame", "wait 3.5", "tap 600 640", "wait 0.1");
        PlayerController right = Roles()[1];
        Assert.True(right.transform.position.x > right.ground.x);
        Assert.Equal(0f, Roles()[0].height);
        // Twenty seconds is 1200 frames of automatic jumps.
        Play(20f);
        Assert.False(GameGlobal.GetInstance().GameOver);
        Assert.True(PlayerPrefs.GetInt("LeftRightScore") > 0);
        Assert.Equal(0, PlayerPrefs.GetInt("UpDownScore"));
    }

    [Fact]
    public void PassingObstacle_ScoresOnce()
    {
        PlayerPrefs.SetInt("GameGuide", 3);
        Start();
        Run("BtnStartGame");
        Play(9.2f);
        Transform obstacles = GameObject.Find("ObstacleObj").transform;
        int passed = 0;
        // An obstacle counts as passed once it is more than 0.5 units left of the first role's
        // ground, and the title score must equal that count.
        for (int i = 0; i < obstacles.childCount; i++)
            if (obstacles.GetChild(i).position.x < Roles()[0].ground.x - 0.5f)
                passed++;
        Assert.True(passed > 0);
        Assert.Equal(passed.ToString(), ui.titleScoreText.text);
    }

    [Fact]
    public void HeartBar_FillsTowardTheThresholdThatGrowsWithEachRevive()
    {
        PlayerPrefs.SetInt("CoinNum", 50);
        PlayerPrefs.SetInt("GameGuide", 3);
        Start();
        Run("BtnStartGame", "wait 3");
        for (int i = 0; i < 29; i++)
            ui.UpdateScore();
        Run("wait 0.6");
        Assert.Equal(29f / 30, ui.Lv.fillAmount, 3);
        Assert.False(ui.Heart.activeSelf);
        ui.UpdateScore();
        Run("wait 0.6");
        Assert.True(ui.Heart.activeSelf);
        Assert.Equal(1f, ui.Lv.fillAmount, 3);
        PlayUntilCrash();
        Run("wait 1", "SpendCoinBackToGame");
        // After the revive the threshold is 60, so 45 scores give 45 / 60 = 0.75, and the heart
        // stays hidden.
        for (int i = 0; i < 45; i++)
            ui.UpdateScore();
        Run("wait 0.6");
        Assert.Equal(0.75f, ui.Lv.fillAmount, 3);
        Assert.False(ui.Heart.activeSelf);
    }
}
