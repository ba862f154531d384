/*
 * Opening logo scene. It waits half a second, then drives the logo's opacity along Fade_Path over
 * Logo_Timer's two seconds. It then removes itself, adds GameScene, and sets the view size to the
 * screen size with a black background.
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

class StartUp : Scene
{
    /*images and frames*/
    Image Logo;

    /*timers*/
    Timer Scene_Timer;
    Timer Logo_Timer;
    GuidedPoint[] Fade_Path;
    bool Init = true;

    public StartUp(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {
       
    }

    public override void Load()
    {
        Logo = new Image(Load_Texture2D("StartUp/Logo"));
        Logo.Opacity = 0;
        // Hidden and transparent until the first half-second has passed.
        Logo.IsActive = false;
        Logo.Add_to_Layer(Scene_Layer);

        Scene_Timer = new Timer(Time_Manager);
        Scene_Timer.Set_Limit(TimeSpan.FromSeconds(.5f));

        Logo_Timer = new Timer(Time_Manager);
        Logo_Timer.Set_Limit(TimeSpan.FromSeconds(2));

        Fade_Path = new GuidedPoint[3]
        {
            new GuidedPoint(0, 0, 0, 0),
            new GuidedPoint(1, 40, 0, 0),
            new GuidedPoint(1, 60, 0, 0)
        };
    }

    public override void Update()
    {
        if (IsActive)
        {
            base.Update();

            if (Init == true)
            {
                // Scene_Timer starts on the first active Update rather than in Load.
                Scene_Timer.Play();
                Init = false;
            }
            

            // Fires when Scene_Timer reads exactly 0.5 s. Raising both its limit and time to 2 s
            // keeps the test from matching again.
            if (Scene_Timer.Get_Time() == TimeSpan.FromSeconds(.5f))
            {
                Logo_Timer.Play();
                Logo.IsActive = true;
                Scene_Timer.Set_Limit(TimeSpan.FromSeconds(2));
                Scene_Timer.Set_Time(TimeSpan.FromSeconds(2));
            }

            float Opacity = Tool.TweenValues(0, 1f, Tool.GetMilliseconds(Logo_Timer.Get_Time()), Tool.GetMilliseconds(Logo_Timer.Get_Limit()));

            Logo.Opacity = Tool.Path(Opacity, Fade_Path);

            // Opacity here is Logo_Timer's progress, not the logo's. Reaching 1 after the two
            // seconds ends the scene.
            if (Opacity >= 1f)
            {
                Scene_Manager.Remove_Scene("StartUp");
                Scene_Manager.Add_Scene(new GameScene(Scene_Manager, "GameScene"));

                // View is set to the screen size here, 1920x1080 or 1280x720 by display width,
                // replacing the 1920x1080 that GameShell set for both.
                if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width == 1920)
                {
                    Scene_Manager.SystemScreen.View.Width = 1920;
                    Scene_Manager.SystemScreen.View.Height = 1080;
                }
                else
                {
                    Scene_Manager.SystemScreen.View.Width = 1280;
                    Scene_Manager.SystemScreen.View.Height = 720;
                }

                SystemScreen.BG_Color.r = 0;
                SystemScreen.BG_Color.g = 0;
                SystemScreen.BG_Color.b = 0;
            }
        }
    }
}
