/*
 * Purchase pitch screen that flickers the pitch image each frame. A calls Purchase_Game and fades
 * to Splash, and B fades to Exit.
 */
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

class Buy : Menu
{
    private Image
        BG,
        Pitch;

    public Buy(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {

    }

    public override void Load()
    {
        base.Load();

        this.BG = this.Add_Image("Menu/BG", 0, 0);
        this.Pitch = this.Add_Image("Buy/Pitch", 0, 0);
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

            // Opacity is a random 75 to 100 times .01, about 0.75 to 1.0, picked again each frame.
            this.Pitch.Opacity = Tool.Get_RandomNum(75, 100) * .01f;
        }
    }

    protected override void Input()
    {
        base.Input();

        if (this.AllowForInput)
        {
            // The mode change to Splash follows the Purchase_Game call straight away. Neither
            // branch here plays a sound; both only start Delay_Timer.
            if (this.Game_Scene.Player_in_Control.Controller.A_Down())
            {
                    this.Game_Scene.Purchase_Game();

                    this.Game_Scene.Current_GameMode = GameScene.GameModes.Splash;

                    this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                this.Delay_Timer.Play();
            }

            if (this.Game_Scene.Player_in_Control.Controller.B_Down())
            {
                this.Game_Scene.Current_GameMode = GameScene.GameModes.Exit;

                this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                this.Delay_Timer.Play();
            }
        }
    }
}
