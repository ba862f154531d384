/*
 * Plays the game end to end through a disposable Harness. Each test makes a shell, goes to the
 * gameplay scene with Go_To_Game, then drives it with simulated pad input, button presses and
 * frame steps, and waits for game modes. Private fields are reached by giving Harness.Field their
 * names. The tests check reticle steering and clamping, scoring, malicious runs filling the girl
 * until the game ends, the trial timer ending play, pause keeping state, and the saved score list.
 */
using System;
using System.IO;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Services;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Modes = GameScene.GameModes;

public class GameTests
{
    /// <summary>
    /// Reaches a reticle field by name and returns its frame, so positions can be checked directly.
    /// </summary>
    static Frame Body(Game game, string reticle)
    {
        return Harness.Field<Reticle>(game, reticle).Body;
    }

    [Fact]
    public void Sticks_Steer_The_Reticles_Within_View_And_Memory_Hits_Score()
    {
        using Harness shell = new Harness();
        Game game = shell.Go_To_Game();
        Frame memory = Body(game, "Reticle_Mem"), malicious = Body(game, "Reticle_Mal");

        shell.Steer(Vector2.Zero, new Vector2(1, 1));
        // Full right-up deflection pins the malicious reticle at the top-right bound: 960 - 129/2
        // = 895.5 and -540 + 129/2 = -475.5, which Check_Borders_for_Reticle gives for a
        // Get_Radius of 129.
        Assert.Equal(960 - 129 / 2f, malicious.Pos.X);
        Assert.Equal(-540 + 129 / 2f, malicious.Pos.Y);

        // The memory reticle chases a memory datum until it catches one.
        ScoreKeeper score = Harness.Field<ScoreKeeper>(game, "Score_Keeper");
        MemoryData data = Harness.Field<MemoryData[]>(game, "Memory_Data")[0];
        // Gives up after 600 steps; the loop ends as soon as any score is earned.
        for (int a = 0; a < 600 && score.Get_Score() == 0; a++)
        {
            Vector3 to = data.Body.Pos - memory.Pos;
            // The stick Y sign is flipped because Input subtracts stick Y, so a datum above the
            // reticle (negative to.Y) needs a positive stick Y.
            shell.Pad.Simulated = new GamePadState(new Vector2(Math.Sign(to.X), -Math.Sign(to.Y)), Vector2.Zero, 0, 0, new Buttons[0]);
            shell.Step();
        }
        Assert.True(score.Get_Score() > 0);
    }

    [Fact]
    public void Malicious_Runs_That_End_Build_Up_The_Girl_Until_The_Game_Ends()
    {
        using Harness shell = new Harness();
        Game game = shell.Go_To_Game();
        Girl girl = Harness.Field<Girl>(game, "Girl_in_Danger");

        shell.Step(600);
        Assert.True(girl.Get_DataBuildup() > 0);
        Assert.False(girl.System_Has_Shutdown());
        // 600 is the Data_Speed each MaliciousData is built with, so a lower value means the speed
        // has changed since loading.
        Assert.True(Harness.Field<MaliciousData[]>(game, "Malicious_Data")[0].Get_DataSpeed() < 600);

        // Twenty data runs of three seconds at the least fill her in no less than fifteen seconds.
        shell.Wait_For(Modes.EndScore, 6000);
        Assert.True(girl.System_Has_Shutdown());
        Assert.True(shell.Game_Scene.Current_ScoreData.Multiplier > 1);
        Assert.Null(shell.Scenes.Find_Scene("Game"));

        shell.Press(Buttons.Start);
        shell.Wait_For(Modes.Main);
    }

    [Fact]
    public void Trial_Time_Running_Out_Ends_The_Game()
    {
        using Harness shell = new Harness();
        Game game = shell.Go_To_Game();

        Harness.Field<Timer>(game, "Trial_Timer").Set_Time(TimeSpan.FromSeconds(1));
        shell.Step(30);
        // One second left still leaves the mode at Game after 30 steps, so the end is not
        // immediate.
        Assert.Equal(Modes.Game, shell.Game_Scene.Current_GameMode);
        shell.Wait_For(Modes.EndScore, 200);
    }

    [Fact]
    public void Pause_Freezes_The_Game_Which_Resumes_Where_It_Stood_And_Options_Return_To_Pause()
    {
        using Harness shell = new Harness();
        Game game = shell.Go_To_Game();
        Timer trial = Harness.Field<Timer>(game, "Trial_Timer");

        shell.Press(Buttons.Start);
        shell.Wait_For(Modes.Pause);
        // The trial time is taken once paused; it must not change through Options and back.
        TimeSpan left = trial.Get_Time();
        Assert.Equal(3, Harness.Field<Button[]>(shell.Scenes.Find_Scene("Pause"), "Buttons").Length);

        shell.Press(Buttons.A);
        shell.Wait_For(Modes.Options);
        shell.Press(Buttons.B);
        shell.Wait_For(Modes.Pause);
        Assert.Equal(left, trial.Get_Time());

        shell.Press(Buttons.Start);
        shell.Wait_For(Modes.Game);
        Assert.Same(game, shell.Scenes.Find_Scene("Game"));
        shell.Step(60);
        Assert.True(trial.Get_Time() < left - TimeSpan.FromSeconds(.9));

        shell.Press(Buttons.Start);
        shell.Wait_For(Modes.Pause);
        shell.Press(Buttons.DPadDown);
        // DPadDown moves past the first of the three pause buttons, and A on it returns to Main
        // and removes the Game scene.
        shell.Press(Buttons.A);
        shell.Wait_For(Modes.Main);
        Assert.Null(shell.Scenes.Find_Scene("Game"));
    }

    [Fact]
    public void EndScore_Keeps_The_Best_Score_Of_Each_Gamertag_And_Only_Fifteen()
    {
        using Harness shell = new Harness(paid: true);
        StorageManager scores = Harness.Storage("Scores");
        // Seeds sixteen files: Tester at -1, Other1 to Other15 at -2 to -16. After the game,
        // Tester's score of at least 0 replaces its -1, and only fifteen files may stay, so
        // Other15, the lowest at -16, is dropped.
        scores.Save(new ScoreData { GamerTag = "Tester", Points = -1 }, typeof(ScoreData), "Tester");
        for (int a = 1; a <= 15; a++)
            scores.Save(new ScoreData { GamerTag = "Other" + a, Points = -1 - a }, typeof(ScoreData), "Other" + a);

        Game game = shell.Go_To_Game();
        // The profile is set after loading, and the score file is then read back under that
        // gamertag.
        shell.Game_Scene.Player_in_Control.Profile = new SignedInGamer { Gamertag = "Tester" };
        Assert.False(Harness.Field<Text>(game, "Time_Text").Body.IsActive);
        shell.Wait_For(Modes.EndScore, 6000);

        ScoreData saved = (ScoreData)scores.Load(typeof(ScoreData), "Tester");
        Assert.Equal(shell.Game_Scene.Current_ScoreData.Points, saved.Points);
        Assert.True(saved.Points >= 0);
        Assert.Equal(15, scores.Get_Files().Length);
        Assert.False(scores.File_Exists("Other15"));
    }
}
