/*
 * Tutorial screen that flickers its description and continue prompt each frame. Start fades into
 * gameplay and B fades back to the main menu, each with its own sound.
 */
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

class Tutorial : Menu
{
    private Image
        BG,
        Description,
        Continue;

    public Tutorial(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {

    }

    public override void Load()
    {
        base.Load();

        this.BG = this.Add_Image("Menu/BG", 0, 0);
        this.Description = this.Add_Image("Tutorial/Description", 0, -60);
        this.Continue = this.Add_Image("Menu/Continue", 0, 400);
    }

    public override void Update()
    {
        if (this.IsActive)
        {
            base.Update();

            // Init makes Scene_Timer start once, on the first active frame, rather than on every
            // update.
            if (this.Init)
            {
                this.Scene_Timer.Play();
                this.Init = false;
            }

            this.Description.Opacity = Tool.Get_RandomNum(75, 100) * .01f;
            this.Continue.Opacity = Tool.Get_RandomNum(75, 100) * .01f;
        }
    }

    protected override void Input()
    {
        base.Input();

        if (this.AllowForInput)
        {
            // Both buttons are checked in the same frame. If Start and B are pressed together, the
            // later B branch sets Main last and wins, and both sounds play.
            if (this.Game_Scene.Player_in_Control.Controller.Start_Down())
            {
                this.Game_Scene.Current_GameMode = GameScene.GameModes.Game;

                this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                this.Sound_Forward.Play(this.Game_Scene.Options_Settings.EffectLevel);

                this.Delay_Timer.Play();
            }

            if (this.Game_Scene.Player_in_Control.Controller.B_Down())
            {
                this.Game_Scene.Current_GameMode = GameScene.GameModes.Main;

                this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                this.Sound_Backward.Play(this.Game_Scene.Options_Settings.EffectLevel);

                this.Delay_Timer.Play();
            }
        }
    }
}
