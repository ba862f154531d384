/*
 * Base class for the menu screens. While the scene is active, each frame runs the scene update and
 * then the virtual Input. Subclasses call this base Input first to learn whether input is allowed.
 * They change screens by setting Current_GameMode, starting a fade out and playing Delay_Timer.
 */
using System;

using GameFrame;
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
}
