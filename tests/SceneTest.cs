using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: static state reloaded, the scene built by the example and its first frame run.
public abstract class SceneTest
{
    protected StringWriter output = new StringWriter();

    protected GameUIController ui { get { return GameUIController.instance; } }

    protected SceneTest()
    {
        Engine.Reset(typeof(GameUIController).Assembly);
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        UnityEngine.Random.InitState(1);
        Console.SetOut(output);
    }

    protected void Start()
    {
        Scene.Build();
        Engine.Frame(Program.FrameTime);
    }

    protected void Run(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
        Assert.DoesNotContain("error: ", output.ToString());
    }

    protected int Pref(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    protected System.Collections.Generic.List<PlayerController> Roles()
    {
        var roles = new System.Collections.Generic.List<PlayerController>();
        for (int i = 0; i < ui.role.childCount; i++)
            if (ui.role.GetChild(i).GetComponent<PlayerController>() is PlayerController role && role)
                roles.Add(role);
        return roles;
    }

    // Runs frames; with jumps, taps a role's half of the screen as an obstacle in its lane comes within 2 units.
    protected void Play(float seconds, bool jump = true)
    {
        bool leftRight = GameGlobal.GetInstance().GameMode > 0;
        Transform obstacles = GameObject.Find("ObstacleObj").transform;
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            for (int i = 0; i < obstacles.childCount && jump; i++)
                foreach (PlayerController role in Roles())
                {
                    Vector3 offset = obstacles.GetChild(i).position - role.ground;
                    float lane = leftRight ? offset.x : offset.y, ahead = leftRight ? offset.y : offset.x;
                    if (Math.Abs(lane) < 0.01f && ahead > 1.5f && ahead < 2f && role.height == 0)
                        Engine.Tap(leftRight ? (role.type == 1 ? 180 : 540) : 360, leftRight ? 640 : (role.type == 1 ? 960 : 320));
                }
            Engine.Frame(Program.FrameTime);
        }
    }

    // Runs frames without taps until an obstacle ends the round.
    protected void PlayUntilCrash()
    {
        for (int frame = 0; frame < 720 && !GameGlobal.GetInstance().GameOver; frame++)
            Engine.Frame(Program.FrameTime);
        Assert.True(GameGlobal.GetInstance().GameOver);
    }
}
