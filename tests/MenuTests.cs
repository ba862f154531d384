/*
 * Drives the real game through its menus with simulated pad presses and checks scene state, saved
 * files and console output. Each test builds its own Harness, which points storage at a fresh
 * temporary folder and sets trial mode unless paid, so saved data never carries between tests.
 * Tests call Wait_For before pressing, since input is taken only once a mode has faded in.
 */
using GameFrame;
using GameFrame.Nodes;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;
using Modes = GameScene.GameModes;

public class MenuTests
{
    /// <summary>
    /// Reads the settings back through a separate StorageManager, so the check sees what reached
    /// disk rather than the game's in-memory copy; it needs the storage root that the current
    /// Harness set.
    /// </summary>
    static OptionsData Saved_Settings()
    {
        return (OptionsData)Harness.Storage("Settings").Load(typeof(OptionsData), "Settings");
    }

    [Fact]
    public void First_Start_Sets_Overscan_Which_Start_Saves_Before_Main()
    {
        using Harness game = new Harness();
        game.Start_From_Splash();

        // With no settings saved, Start on Splash gives control to pad 1 and leads on to Overscan.
        Assert.Same(game.Pad, game.Game_Scene.Player_in_Control.Controller);
        game.Wait_For(Modes.Overscan);
        game.Press(Buttons.DPadLeft);
        // One DPadLeft press gives .95, a step of .05, the same step the music slider shows in the
        // Options test.
        Assert.Equal(.95f, game.Game_Scene.Options_Settings.OverscanAmount, 3);

        game.Press(Buttons.Start);
        game.Wait_For(Modes.Main);
        Assert.Equal(.95f, Saved_Settings().OverscanAmount, 3);
    }

    [Fact]
    public void Saved_Settings_Send_Splash_Straight_To_Main_And_Are_Loaded()
    {
        using Harness game = new Harness();
        // The Harness constructor has already set the storage root and Splash is not yet reached,
        // so the game finds these settings and skips Overscan.
        Harness.Storage("Settings").Save(new OptionsData { MusicLevel = .3f }, typeof(OptionsData), "Settings");

        game.Go_To_Main();

        Assert.Equal(.3f, game.Game_Scene.Options_Settings.MusicLevel, 3);
        Assert.Null(game.Scenes.Find_Scene("Overscan"));
    }

    [Fact]
    public void B_Goes_Back_From_Splash_To_Intro_And_From_Overscan_To_Splash()
    {
        using Harness game = new Harness();
        game.Wait_For(Modes.Intro);
        game.Press(Buttons.Start);
        game.Wait_For(Modes.Splash);
        game.Press(Buttons.B);
        game.Wait_For(Modes.Intro);

        game.Start_From_Splash();
        game.Wait_For(Modes.Overscan);
        game.Press(Buttons.B);
        game.Wait_For(Modes.Splash);
        // Backing out of Overscan also lets go of pad 1, leaving no player in control.
        Assert.Null(game.Game_Scene.Player_in_Control);
    }

    [Fact]
    public void Holding_A_Direction_Steps_The_Slider_Faster_Only_Until_Released()
    {
        using Harness game = new Harness();
        game.Start_From_Splash();
        game.Wait_For(Modes.Overscan);

        // Steps every .3 seconds for the first second, then every .03: 2 seconds empty it.
        game.Pad.Simulated = new GamePadState(default, default, 0, 0, Buttons.DPadLeft);
        // 120 frames are two seconds of game time at the Harness's 60 a second, enough to drive
        // the slider down to 0.
        game.Step(120);
        Assert.Equal(0, game.Game_Scene.Options_Settings.OverscanAmount, 3);

        game.Pad.Simulated = new GamePadState();
        game.Step(5);
        game.Pad.Simulated = new GamePadState(default, default, 0, 0, Buttons.DPadRight);
        game.Step(30);
        // Half a second at the slow rate gives two steps of .05, making .1; had the fast rate
        // carried over, the slider would have moved much further.
        Assert.Equal(.1f, game.Game_Scene.Options_Settings.OverscanAmount, 3);
    }

    [Fact]
    public void Main_Entries_Open_Their_Screens_And_B_Comes_Back()
    {
        using Harness game = new Harness();
        game.Go_To_Main();

        game.Press(Buttons.A);
        game.Wait_For(Modes.Tutorial);
        game.Press(Buttons.B);
        game.Wait_For(Modes.Main);

        game.Press(Buttons.DPadDown);
        game.Press(Buttons.A);
        game.Wait_For(Modes.Options);
        game.Press(Buttons.B);
        game.Wait_For(Modes.Main);

        // Scores stays shut in the trial.
        game.Press(Buttons.DPadDown);
        game.Press(Buttons.A);
        game.Step(120);
        Assert.Equal(Modes.Main, game.Game_Scene.Current_GameMode);

        game.Press(Buttons.DPadDown);
        game.Press(Buttons.A);
        game.Wait_For(Modes.Details);
        game.Press(Buttons.B);
        game.Wait_For(Modes.Main);

        game.Press(Buttons.DPadDown);
        game.Press(Buttons.DPadDown);
        game.Press(Buttons.A);
        game.Wait_For(Modes.Sell);

        // On Sell, A with no profile signed in logs the sign-in message and sends the game back to
        // Splash.
        game.Press(Buttons.A);
        game.Wait_For(Modes.Splash);
        Assert.Contains("Must Sign In", game.Console_Out.ToString());

        game.Press(Buttons.Start);
        game.Wait_For(Modes.Main);
        game.Press(Buttons.B);
        game.Wait_For(Modes.Splash);
    }

    [Fact]
    public void Options_Start_From_The_Settings_Apply_At_Once_And_B_Saves_Them()
    {
        using Harness game = new Harness();
        game.Go_To_Main();
        game.Game_Scene.Options_Settings.MusicLevel = .5f;
        game.Press(Buttons.DPadDown);
        game.Press(Buttons.A);
        game.Wait_For(Modes.Options);

        game.Press(Buttons.DPadDown);
        // The second row is the music slider; one DPadRight raises it by .05, from .5 to .55, and
        // the change shows at once.
        game.Press(Buttons.DPadRight);
        Assert.Equal(.55f, game.Game_Scene.Options_Settings.MusicLevel, 3);

        game.Press(Buttons.B);
        game.Wait_For(Modes.Main);
        Assert.Equal(.55f, Saved_Settings().MusicLevel, 3);
    }

    [Fact]
    public void Scores_Show_The_Saved_Scores_Best_First_In_Lists_Of_Five()
    {
        using Harness game = new Harness(paid: true);
        // Six scores are saved as separate files named P0 to P5; the paid game is needed because
        // Scores stays shut in the trial.
        int[] points = { 300, 900, 500, 100, 700, 200 };
        for (int a = 0; a < points.Length; a++)
            Harness.Storage("Scores").Save(new ScoreData { GamerTag = "P" + a, Points = points[a] }, typeof(ScoreData), "P" + a);

        game.Go_To_Main();
        game.Press(Buttons.DPadDown);
        game.Press(Buttons.DPadDown);
        game.Press(Buttons.A);
        game.Wait_For(Modes.Scores);

        Scene scores = game.Scenes.Find_Scene("Scores");
        ScoreData[] shown = Harness.Field<ScoreData[]>(scores, "Score_Data");
        // Sorted best first, 900 down to 100, then padded with zero-point entries; a filler at
        // index 14 means there are at least fifteen slots.
        Assert.Equal(new[] { 900, 700, 500, 300, 200, 100, 0, 0 }, System.Array.ConvertAll(shown, s => s.Points)[..8]);
        Assert.Equal("P1", shown[0].GamerTag);
        Assert.Equal("NoData", shown[14].GamerTag);

        // Only one list is active at a time, and DPadDown moves from the first list to the next.
        Frame[] lists = Harness.Field<Frame[]>(scores, "ScoreLists");
        Assert.True(lists[0].IsActive);
        game.Press(Buttons.DPadDown);
        Assert.True(lists[1].IsActive && !lists[0].IsActive);

        game.Press(Buttons.B);
        game.Wait_For(Modes.Main);
    }

    [Fact]
    public void Exit_Ends_The_Program_From_Main_In_The_Full_Game_And_B_From_Buy()
    {
        // Four DPadDown presses reach the fifth Main entry, which ends the program in the full
        // game and opens Sell in the trial.
        using (Harness game = new Harness(paid: true))
        {
            game.Go_To_Main();
            for (int a = 0; a < 4; a++)
                game.Press(Buttons.DPadDown);
            game.Press(Buttons.A);
            game.Step(120);
            // Step only calls Update and Draw, so one Tick of the real loop runs before Exited,
            // set by the Exiting handler, is checked.
            game.Tick();
            Assert.True(game.Exited);
        }

        using (Harness game = new Harness())
        {
            game.Go_To_Main();
            for (int a = 0; a < 4; a++)
                game.Press(Buttons.DPadDown);
            game.Press(Buttons.A);
            game.Wait_For(Modes.Sell);
            game.Press(Buttons.B);
            game.Step(120);
            game.Tick();
            Assert.True(game.Exited);
        }
    }

    [Fact]
    public void Purchase_Asks_To_Sign_In_Then_Tells_Of_Privileges_Then_Opens_The_Marketplace()
    {
        using Harness game = new Harness();
        game.Go_To_Main();

        // With no profile, Y only logs the sign-in message and does not mark the player as wanting
        // one.
        game.Press(Buttons.Y);
        Assert.Contains("Must Sign In", game.Console_Out.ToString());
        Assert.False(game.Game_Scene.Player_in_Control.WantsProfile);

        game.Game_Scene.Player_in_Control.Profile = new SignedInGamer { Gamertag = "Tester" };
        game.Press(Buttons.Y);
        Assert.Contains("Must Have Privileges", game.Console_Out.ToString());

        game.Game_Scene.Player_in_Control.Profile.Privileges.AllowPurchaseContent = true;
        game.Press(Buttons.Y);
        Assert.Contains("Marketplace", game.Console_Out.ToString());
        // The marketplace is only reported on the console, so the game stays in trial mode.
        Assert.True(Guide.IsTrialMode);
    }
}
