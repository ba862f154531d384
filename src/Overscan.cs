/*
 * Menu screen where the player sets the overscan amount on a ScaleButton, with hold-to-repeat
 * stepping. Input moves the scale no more often than Step_Timer allows. DelayLimit_Timer measures
 * how long left or right has been held. Update picks the step delay from that and copies the
 * button's value into Options_Settings every frame. Start saves the settings and goes to Main; B
 * goes back to Splash.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Nodes.Devices;

class Overscan : Menu
{
    /*images and frames*/
    Image BG;
    Image Description;
    ScaleButton Overscan_Button;
    Image Continue;

    Timer Step_Timer;
    Timer DelayLimit_Timer;
    float Delay_Limit = .25f;

    public Overscan(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {
        
    }

    public override void Load()
    {
        base.Load();

        BG = Add_Image("Menu/BG", 0, 0);
        Description = Add_Image("Overscan/Description", 0, -200);
        Overscan_Button = new ScaleButton(this, Scene_Layer, "Overscan/Button_Overscan", -200, 100);
        // The button starts from the stored amount, so the screen opens showing the current
        // setting.
        Overscan_Button.Set_Scale_Value(Game_Scene.Options_Settings.OverscanAmount);
        Continue = Add_Image("Menu/Continue", 0, 400);

        Step_Timer = new Timer(Time_Manager);
        // Input allows a step only when this timer reads zero, so each step waits out the current
        // limit.
        Step_Timer.TimeStep = TimerAction.Down;

        DelayLimit_Timer = new Timer(Time_Manager);
        DelayLimit_Timer.Set_Limit(TimeSpan.FromSeconds(1));
    }

    public override void Update()
    {
        if (IsActive)
        {
            base.Update();

            if (Init == true)
            {
                Scene_Timer.Play();
                Init = false;
            }

            // Holding left or right for the full second drops the step delay from 0.3 s to 0.03 s.
            // A 20-step sweep across the scale then takes about 0.6 s instead of 6 s.
            if (DelayLimit_Timer.Get_Time() == DelayLimit_Timer.Get_Limit())
            {
                Delay_Limit = .03f;
                Step_Timer.Set_Limit(TimeSpan.FromSeconds(Delay_Limit));
            }
            else
            {
                Delay_Limit = .3f;
                Step_Timer.Set_Limit(TimeSpan.FromSeconds(Delay_Limit));
            }

            Description.Opacity = Tool.Get_RandomNum(75, 100) * 0.01f;
            Continue.Opacity = Tool.Get_RandomNum(75, 100) * 0.01f;

            Overscan_Button.Update();
            Overscan_Button.Select();

            // Written back every frame, so Options_Settings holds the shown value even when B
            // leaves without saving.
            Game_Scene.Options_Settings.OverscanAmount = Overscan_Button.Get_Scale_Value();
        }
    }

    protected override void Input()
    {
        base.Input();
        if (AllowForInput == true)
        { 
            if (Game_Scene.Player_in_Control.Controller.DPadLeft_Down() ||
                Game_Scene.Player_in_Control.Controller.DPadRight_Down() ||
                Game_Scene.Player_in_Control.Controller.LeftThumbstickLeft_Down() || 
                Game_Scene.Player_in_Control.Controller.LeftThumbstickRight_Down())
            {
                // Started only from zero and zeroed again on release, so each new hold restarts
                // the one-second wait before fast stepping.
                if (DelayLimit_Timer.Get_Time() == TimeSpan.FromSeconds(0))
                    DelayLimit_Timer.Play();
            }
            else
            {
                DelayLimit_Timer.Stop();
                DelayLimit_Timer.Set_Time(TimeSpan.Zero);
            }

            if (Game_Scene.Player_in_Control.Controller.Start_Down())
            {
                // Only Start writes Options_Settings to storage, as file Settings in container
                // Settings. Splash checks for that file to choose Main over this screen.
                Storage_Manager.Set_Container("Settings");
                Storage_Manager.Save(Game_Scene.Options_Settings, Game_Scene.Options_Settings.GetType(), "Settings");
                Game_Scene.Current_GameMode = GameScene.GameModes.Main;
                Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;
                Delay_Timer.Play();
            }

            if (Game_Scene.Player_in_Control.Controller.B_Down())
            {
                Game_Scene.Current_GameMode = GameScene.GameModes.Splash;
                Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;
                Delay_Timer.Play();
            }

            if (Step_Timer.Get_Time() == TimeSpan.FromSeconds(0))
            { 
                if (Game_Scene.Player_in_Control.Controller.DPadLeft_Down() ||
                Game_Scene.Player_in_Control.Controller.LeftThumbstickLeft_Down())
                {
                    Overscan_Button.Decrement_Scale();

                    // No sound when the step lands on the bottom of the scale. Increment applies
                    // the same rule at the top.
                    if (Overscan_Button.Get_Scale_Value() != 0)
                        Sound_MoveUp.Play(Game_Scene.Options_Settings.EffectLevel);

                    Step_Timer.Play();
                }

                if (Game_Scene.Player_in_Control.Controller.DPadRight_Down() ||
                    Game_Scene.Player_in_Control.Controller.LeftThumbstickRight_Down())
                {
                    Overscan_Button.Increment_Scale();

                    if (Overscan_Button.Get_Scale_Value() != Overscan_Button.Get_Scale_Limit())
                        Sound_MoveDown.Play(Game_Scene.Options_Settings.EffectLevel);

                    Step_Timer.Play();
                }
            }
        }
    }
}
