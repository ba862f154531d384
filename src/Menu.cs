/*
 * Base class for the menu screens. While the scene is active, each frame runs the scene update and
 * then the virtual Input. Subclasses call this base Input first to learn whether input is allowed.
 * They change screens by setting Current_GameMode, starting a fade out and playing Delay_Timer.
 */
using System;

using GameFrame;
using GameFrame.Nodes.Elements;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

class Menu : Scene
{
    protected GameScene Game_Scene;

    public SoundEffect Sound_Forward;
    public SoundEffect Sound_Backward;
    public SoundEffect Sound_MoveDown;
    public SoundEffect Sound_MoveUp;

    protected Timer Scene_Timer;
    protected Timer Delay_Timer;

    protected bool Init = true;
    protected bool AllowForInput;

    public Menu(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {

    }

    public override void Load()
    {
        this.Game_Scene = (GameScene)this.Scene_Manager.Find_Scene("GameScene");

        this.Sound_Forward = this.Load_SoundEffect("Menu/Sound_Forward");
        this.Sound_Backward = this.Load_SoundEffect("Menu/Sound_Backward");
        this.Sound_MoveDown = this.Load_SoundEffect("Menu/Sound_MoveDown");
        this.Sound_MoveUp = this.Load_SoundEffect("Menu/Sound_MoveUp");

        this.Scene_Timer = new Timer(this.Time_Manager);
        this.Scene_Timer.Set_Limit(TimeSpan.FromSeconds(1));

        // Delay_Timer counts down from its limit, and input waits until it reads zero.
        this.Delay_Timer = new Timer(this.Time_Manager);
        this.Delay_Timer.Set_Limit(TimeSpan.FromSeconds(.25f));
        this.Delay_Timer.TimeStep = TimerAction.Down;
    }

    public override void Update()
    {
        if (this.IsActive)
        {
            base.Update();
            this.Input();
        }
    }

    protected virtual void Input()
    {
        // Input is blocked by default. It opens only when the mode fader is fully faded in or out
        // and Delay_Timer reads zero, so presses during a fade are ignored and starting
        // Delay_Timer after an action holds off repeats.
        this.AllowForInput = false;

        if (this.Game_Scene.Fade_GameMode.Fade_State == Fader.Fade.FadedIn || this.Game_Scene.Fade_GameMode.Fade_State == Fader.Fade.FadedOut)
        {
            if (this.Delay_Timer.Get_Time() == TimeSpan.FromSeconds(0))
            {
                this.AllowForInput = true;
            }
        }
    }

    /// <summary>Adds an image of the named texture to the scene's layer at x, y (view units, centre 0, 0).</summary>
    protected Image Add_Image(string name, float x, float y)
    {
        Image image = new Image(this.Load_Texture2D(name));
        image.Pos = new Vector3(x, y, 0);
        image.Add_to_Layer(this.Scene_Layer);
        return image;
    }

    protected Timer Looping_Timer(float seconds)
    {
        Timer timer = new Timer(this.Time_Manager);
        timer.Set_Limit(TimeSpan.FromSeconds(seconds));
        timer.OnLimitReach = LimitAction.Loop;
        timer.Play();
        return timer;
    }

    /// <summary>How far the timer has run, 0 to 1.</summary>
    protected static float Progress(Timer timer)
    {
        return Tool.GetPercent(Tool.GetMilliseconds(timer.Get_Time()), Tool.GetMilliseconds(timer.Get_Limit()));
    }

    /// <summary>A path from 0 out to the amount and back, for a backdrop drifting to and fro.</summary>
    protected static GuidedPoint[] Drift_Path(float amount)
    {
        return new GuidedPoint[] { new GuidedPoint(0, 0, 0, 0), new GuidedPoint(amount, 50, 0, 0), new GuidedPoint(0, 50, 0, 0) };
    }

    protected static void Drift(Image backdrop, Timer timer_x, Timer timer_y, GuidedPoint[] path_x, GuidedPoint[] path_y)
    {
        backdrop.Pos.X = Tool.Path(Progress(timer_x), path_x);
        backdrop.Pos.Y = Tool.Path(Progress(timer_y), path_y);
    }
}
