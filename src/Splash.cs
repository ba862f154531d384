/*
 * Title screen that animates the backdrop, pulse rings and prompts, and waits for a controller to
 * press Start. The first controller pressing Start becomes player 1 and starts Continue_Timer.
 * When that one-second timer reaches its limit, Update opens storage once. It fades to Main if a
 * Settings file exists, or to Overscan if not.
 */
using System;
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

class Splash : Menu
{
    /*images and frames*/
    Image Backdrop;
    Image BG;
    Image Logo;
    Image Title;
    Image[] Pulse = new Image[5];
    Image PressStart;

    /*timers*/
    Timer[] Pulse_Timer = new Timer[5];
    Timer Backdrop_Timer_X;
    Timer Backdrop_Timer_Y;
    GuidedPoint[] Fade_Path;
    GuidedPoint[] Scale_Path;
    GuidedPoint[] Backdrop_X_Path;
    GuidedPoint[] Backdrop_Y_Path;
    Timer Continue_Timer;

    /*variables*/
    bool Check_for_Save = true;

    public Splash(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {
        
    }

    public override void Load()
    {
        base.Load();

        Backdrop = Add_Image("Menu/Backdrop", 0, 0);
        BG = Add_Image("Menu/BG", 0, 0);

        // Both paths map the timer's progress to a value: opacity falls from 1 to 0 and scale
        // grows from 1 to 2.5 over the same span.
        Fade_Path = new GuidedPoint[2]
        {
            new GuidedPoint(1, 0, 0, 0),
            new GuidedPoint(0, 100, 0, 0)
        };

        Scale_Path = new GuidedPoint[2]
        {
            new GuidedPoint(1, 0, 0, 0),
            new GuidedPoint(2.5f, 100, 0, 0)
        };

        for (int a = 0; a < 5; a++)
        {
            Pulse[a] = Add_Image("Splash/Pulse", 0, -120);
            Pulse_Timer[a] = Looping_Timer(5);
            // The five copies share one loop length but start 0 to 4 seconds apart, so the rings
            // come out staggered, each growing and fading in turn.
            Pulse_Timer[a].Set_Time(TimeSpan.FromSeconds(a));
        }

        Logo = Add_Image("Menu/Logo", 0, -120);
        Title = Add_Image("Menu/Title", 0, 120);
        PressStart = Add_Image("Splash/PressStart", 0, 380);

        Backdrop_Timer_X = Looping_Timer(20);
        Backdrop_Timer_Y = Looping_Timer(14);
        Backdrop_X_Path = Drift_Path(40);
        Backdrop_Y_Path = Drift_Path(25);

        Continue_Timer = new Timer(Time_Manager);
        Continue_Timer.Set_Limit(TimeSpan.FromSeconds(1));
    }

    public override void Update()
    {
        if (IsActive)
        {
            base.Update();

            Drift(Backdrop, Backdrop_Timer_X, Backdrop_Timer_Y, Backdrop_X_Path, Backdrop_Y_Path);

            for (int a = 0; a < 5; a++)
            {
                Pulse[a].Scl = Vector2.One * Tool.Path(Progress(Pulse_Timer[a]), Scale_Path);
                Pulse[a].Opacity = Tool.Path(Progress(Pulse_Timer[a]), Fade_Path);
            }

            PressStart.Opacity = Tool.Get_RandomNum(75, 100) * 0.01f;

            // Once the player has pressed Start and Continue_Timer has run out, the storage is
            // taken: with no settings saved yet the player sets the overscan first.
            if (Check_for_Save && Continue_Timer.Get_Time() == Continue_Timer.Get_Limit())
            {
                Check_for_Save = false;

                Storage_Manager.Get_General_Storage();
                Storage_Manager.Set_Container("Settings");

                if (Storage_Manager.File_Exists("Settings"))
                    Game_Scene.Current_GameMode = GameScene.GameModes.Main;
                else
                    Game_Scene.Current_GameMode = GameScene.GameModes.Overscan;

                Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;
                Delay_Timer.Play();
            }
        }
    }

    protected override void Input()
    {
        base.Input();
        if (AllowForInput == true)
        {
            // Only while no player is in control, so after the first Start, further Start presses
            // are ignored and Continue_Timer is played once.
            if (Game_Scene.Player_in_Control == null)
            {
                if (Controller_Manager.Pressed_Start() != null)
                {
                    Player_Manager.Add_Player(Controller_Manager.Pressed_Start());
                    Game_Scene.Player_in_Control = Player_Manager.Player_1;
                    Sound_Forward.Play(Game_Scene.Options_Settings.EffectLevel);
                        
                    Continue_Timer.Play();                    
                }
            }

            // Not limited to the controlling player: any controller's B leaves for Intro, even
            // after Start.
            if (Controller_Manager.Pressed_B() != null)
            {
                Game_Scene.Current_GameMode = GameScene.GameModes.Intro;
                Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;
                Sound_Backward.Play(Game_Scene.Options_Settings.EffectLevel);
                Delay_Timer.Play();
            }
        }
    }
}
