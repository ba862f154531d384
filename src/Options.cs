/*
 * Options screen with six slider buttons: up and down move between rows, and left and right change
 * the selected value. Update first runs Menu.Update, which calls Input. It then drives the select
 * animations and copies every slider value into the shared Options_Settings each frame, so changes
 * take effect at once. Pressing B saves Options_Settings to the Settings container and fades back
 * to the main menu or the pause screen. Left and right repeat at a pace set by Step_Timer, whose
 * interval shortens once DelayLimit_Timer shows the direction has been held long enough.
 */
using System;
using System.Linq;

using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

class Options : Menu
{
    private Image BG;
    private ScaleButton[] Buttons = new ScaleButton[6];

    private int Selected_Button;
    /// <summary>
    /// Seconds between repeated slider steps. Update sets this to .3 or .03 every frame before it
    /// is applied to Step_Timer.
    /// </summary>
    private float Delay_Limit = .25f;

    /// <summary>
    /// Step_Timer paces the slider steps; DelayLimit_Timer measures how long left or right has
    /// been held.
    /// </summary>
    private Timer 
        Step_Timer,
        DelayLimit_Timer;

    public Options(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {

    }

    public override void Load()
    {
        base.Load();

        this.BG = this.Add_Image("Menu/BG", 0, 0);

        string[] captions = { "Options/Button_Effects", "Options/Button_Music", "Options/Button_Overscan", "Options/Button_Position_X", "Options/Button_Position_Y", "Options/Button_Rumble" };
        float[] values =
        {
            this.Game_Scene.Options_Settings.EffectLevel,
            this.Game_Scene.Options_Settings.MusicLevel,
            this.Game_Scene.Options_Settings.OverscanAmount,
            this.Game_Scene.Options_Settings.Positioning_X,
            this.Game_Scene.Options_Settings.Positioning_Y,
            this.Game_Scene.Options_Settings.Rumble
        };

        for (int a = 0; a < 6; a++)
        {
            this.Buttons[a] = new ScaleButton(this, this.Scene_Layer, captions[a], -200, -375 + a * 150);
            this.Buttons[a].Set_Scale_Value(values[a]);
        }

        this.Step_Timer = new Timer(this.Time_Manager);
        this.Step_Timer.TimeStep = TimerAction.Down;

        this.DelayLimit_Timer = new Timer(this.Time_Manager);
        this.DelayLimit_Timer.Set_Limit(TimeSpan.FromSeconds(1));
    }

    public override void Update()
    {
        if (this.IsActive)
        {
            base.Update();

            if (this.Init)
            {
                this.Scene_Timer.Play();
                this.Init = false;
            }

            // Acceleration: once the hold has run DelayLimit_Timer to its limit, steps repeat
            // every .03 seconds instead of every .3. Holding right, for example, steps once, then
            // every .3 seconds, then every .03 seconds after the limit is reached.
            if (this.DelayLimit_Timer.Get_Time() == this.DelayLimit_Timer.Get_Limit())
            {
                this.Delay_Limit = .03f;
                this.Step_Timer.Set_Limit(TimeSpan.FromSeconds(this.Delay_Limit));
            }
            else
            {
                this.Delay_Limit = .3f;
                this.Step_Timer.Set_Limit(TimeSpan.FromSeconds(this.Delay_Limit));
            }

            // The hold timer is started only from zero, so it keeps counting while a direction is
            // held. It is stopped and set back to zero as soon as no horizontal direction is held.
            if (
                this.Game_Scene.Player_in_Control.Controller.DPadLeft_Down() ||
                this.Game_Scene.Player_in_Control.Controller.DPadRight_Down() ||
                this.Game_Scene.Player_in_Control.Controller.LeftThumbstickLeft_Down() ||
                this.Game_Scene.Player_in_Control.Controller.LeftThumbstickRight_Down())
            {
                if (this.DelayLimit_Timer.Get_Time() == TimeSpan.FromSeconds(0))
                {
                    this.DelayLimit_Timer.Play();
                }
            }
            else
            {
                this.DelayLimit_Timer.Stop();
                this.DelayLimit_Timer.Set_Time(TimeSpan.Zero);
            }

            // Each button is updated and then told whether it is the selected one. Select and
            // Deselect can be called every frame because they only restart the animation on a
            // state change.
            for (int a = 0; a < 6; a++)
            {
                this.Buttons[a].Update();

                if (a == this.Selected_Button)
                {
                    this.Buttons[a].Select();
                }
                else
                {
                    this.Buttons[a].Deselect();
                }
            }

            // Button order fixes the setting: 0 effects volume, 1 music volume, 2 overscan, 3 X
            // position, 4 Y position, 5 rumble.
            this.Game_Scene.Options_Settings.EffectLevel = this.Buttons[0].Get_Scale_Value();
            this.Game_Scene.Options_Settings.MusicLevel = this.Buttons[1].Get_Scale_Value();
            this.Game_Scene.Options_Settings.OverscanAmount = this.Buttons[2].Get_Scale_Value();
            this.Game_Scene.Options_Settings.Positioning_X = this.Buttons[3].Get_Scale_Value();
            this.Game_Scene.Options_Settings.Positioning_Y = this.Buttons[4].Get_Scale_Value();
            this.Game_Scene.Options_Settings.Rumble = this.Buttons[5].Get_Scale_Value();
        }
    }

    protected override void Input()
    {
        base.Input();

        if (this.AllowForInput)
        {
            if (this.Game_Scene.Player_in_Control.Controller.DPadUp_Down() || this.Game_Scene.Player_in_Control.Controller.LeftThumbstickUp_Down())
            {
                // The sound plays only when the move stays in range, and the index is clamped to
                // 0..5 below. So pressing up on the first row is silent and changes nothing.
                this.Selected_Button -= 1;

                if (this.Selected_Button >= 0)
                {
                    this.Sound_MoveUp.Play(this.Game_Scene.Options_Settings.EffectLevel);
                }

                // Changing rows cancels the held-direction acceleration. It also starts
                // Delay_Timer, which blocks all input until the timer reads zero again.
                this.DelayLimit_Timer.Stop();
                this.Delay_Timer.Play();
            }

            if (this.Game_Scene.Player_in_Control.Controller.DPadDown_Down() || this.Game_Scene.Player_in_Control.Controller.LeftThumbstickDown_Down())
            {
                this.Selected_Button += 1;

                if (this.Selected_Button <= 5)
                {
                    this.Sound_MoveDown.Play(this.Game_Scene.Options_Settings.EffectLevel);
                }

                this.DelayLimit_Timer.Stop();
                this.Delay_Timer.Play();
            }

            if (this.Selected_Button < 0)
            {
                this.Selected_Button = 0;
            }

            if (this.Selected_Button > 5)
            {
                this.Selected_Button = 5;
            }

            if (this.Game_Scene.Player_in_Control.Controller.B_Down())
            {
                // Settings are saved to the Settings container before leaving. InGame decides
                // whether B returns to the pause screen or to the main menu.
                this.Storage_Manager.Set_Container("Settings");
                this.Storage_Manager.Save(this.Game_Scene.Options_Settings, this.Game_Scene.Options_Settings.GetType(), "Settings");

                if (this.Game_Scene.InGame == false)
                {
                    this.Game_Scene.Current_GameMode = GameScene.GameModes.Main;
                }
                else
                {
                    this.Game_Scene.Current_GameMode = GameScene.GameModes.Pause;
                }

                this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                this.Sound_Backward.Play(this.Game_Scene.Options_Settings.EffectLevel);

                this.Delay_Timer.Play();
            }

            // Slider steps are gated by Step_Timer, not Delay_Timer, so they repeat while held
            // without starting the timer that blocks row changes.
            if (this.Step_Timer.Get_Time() == TimeSpan.FromSeconds(0))
            {
                if (this.Game_Scene.Player_in_Control.Controller.DPadLeft_Down() || this.Game_Scene.Player_in_Control.Controller.LeftThumbstickLeft_Down())
                {
                    this.Buttons[this.Selected_Button].Decrement_Scale();

                    // No sound plays when the slider sits at zero after the step, so pressing left
                    // at the bottom is silent. The right branch likewise stays silent at the scale
                    // limit.
                    if (this.Buttons[this.Selected_Button].Get_Scale_Value() != 0)
                    {
                        this.Sound_MoveUp.Play(this.Game_Scene.Options_Settings.EffectLevel);
                    }

                    this.Step_Timer.Play();
                }

                if ((this.Game_Scene.Player_in_Control.Controller.DPadRight_Down() || this.Game_Scene.Player_in_Control.Controller.LeftThumbstickRight_Down()))
                {
                    this.Buttons[this.Selected_Button].Increment_Scale();

                    if (this.Buttons[this.Selected_Button].Get_Scale_Value() != this.Buttons[this.Selected_Button].Get_Scale_Limit())
                    {
                        this.Sound_MoveDown.Play(this.Game_Scene.Options_Settings.EffectLevel);
                    }

                    this.Step_Timer.Play();
                }
            }
        }
    }
}
