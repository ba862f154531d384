// Starts the real GameShell under X (Xvfb in CI) and steps its frames at 60 a second of game
// time; buttons are held on pad 1 through the pad stand-in.
using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using GameFrame;
using GameFrame.Services;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

class Harness : GameShell
{
    static readonly TimeSpan Frame = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
    TimeSpan Total;

    public SceneManager Scenes;
    public bool Exited;
    public StringWriter Console_Out = new StringWriter();

    public Harness(bool paid = false)
    {
        Guide.SimulateTrialMode = !paid;
        StorageManager.Root = Path.Combine(Path.GetTempPath(), "GameShellTests", Guid.NewGuid().ToString());
        Scenes = (SceneManager)typeof(GameShell).GetField("Scene_Manager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);
        Exiting += (sender, args) => Exited = true;
        Console.SetOut(Console_Out);
        Scenes.Graphics.SynchronizeWithVerticalRetrace = false;
        RunOneFrame();
    }

    /// <summary>The game's storage as a second StorageManager sees it, in the container named.</summary>
    public static StorageManager Storage(string container)
    {
        StorageManager storage = new StorageManager();
        storage.Get_General_Storage();
        storage.Set_Container(container);
        return storage;
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    public GameScene Game_Scene { get { return (GameScene)Scenes.Find_Scene("GameScene"); } }

    public Controller Pad { get { return Scenes.Controller_Manager.Controllers[0]; } }

    public void Step(int frames = 1)
    {
        for (int a = 0; a < frames; a++)
        {
            Total += Frame;
            GameTime time = new GameTime(Total, Frame);
            Update(time);

            // Every tenth frame is drawn and shown, so the renderer runs on every screen.
            if (Total.Ticks / Frame.Ticks % 10 == 0 && BeginDraw())
            {
                Draw(time);
                EndDraw();
            }
        }
    }

    /// <summary>Holds the buttons (and sticks) for one frame, then lets go.</summary>
    public void Press(params Buttons[] buttons)
    {
        Pad.Simulated = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, buttons);
        Step();
        Pad.Simulated = new GamePadState();
        Step(20);
    }

    /// <summary>Steps until the mode's screen is up and takes input.</summary>
    public void Wait_For(GameScene.GameModes mode, int frames = 600)
    {
        for (int a = 0; a < frames; a++)
        {
            if (Game_Scene != null && Game_Scene.Previous_GameMode == mode && Game_Scene.Fade_GameMode.Fade_State == Fader.Fade.FadedIn)
                return;
            Step();
        }
        Assert.Fail("never reached " + mode + "; at " + Game_Scene?.Previous_GameMode);
    }

    public T Scene<T>(string name) where T : Scene
    {
        return (T)Scenes.Find_Scene(name);
    }

    /// <summary>From the start through Intro to Splash, where Start takes pad 1.</summary>
    public void Start_From_Splash()
    {
        Wait_For(GameScene.GameModes.Intro);
        Press(Buttons.Start);
        Wait_For(GameScene.GameModes.Splash);
        Press(Buttons.Start);
    }

    /// <summary>From the start through Intro and Splash (and Overscan, with no settings saved) to Main.</summary>
    public void Go_To_Main()
    {
        Start_From_Splash();
        for (int a = 0; a < 600 && Game_Scene.Previous_GameMode == GameScene.GameModes.Splash; a++)
            Step();
        if (Game_Scene.Previous_GameMode == GameScene.GameModes.Overscan)
        {
            Wait_For(GameScene.GameModes.Overscan);
            Press(Buttons.Start);
        }
        Wait_For(GameScene.GameModes.Main);
    }

    /// <summary>From the start through Main and Tutorial into the game.</summary>
    public Game Go_To_Game()
    {
        Go_To_Main();
        Press(Buttons.A);
        Wait_For(GameScene.GameModes.Tutorial);
        Press(Buttons.Start);
        Wait_For(GameScene.GameModes.Game);
        return (Game)Scenes.Find_Scene("Game");
    }

    /// <summary>Holds the sticks for ten seconds.</summary>
    public void Steer(Vector2 left, Vector2 right)
    {
        Pad.Simulated = new GamePadState(left, right, 0, 0, new Buttons[0]);
        Step(600);
        Pad.Simulated = new GamePadState();
    }
}
