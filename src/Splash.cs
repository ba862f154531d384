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

    protected override void Input()
    {
        base.Input();
        if (AllowForInput == true)
        {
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
