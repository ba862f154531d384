/*
 * Shows a details screen made of a background image and a description image whose opacity is
 * re-rolled every frame. The B button sends the game back to the main menu. It does this by
 * setting the mode on the shared GameScene and starting a fade-out, and GameScene swaps the
 * screens once the fader reports FadedOut.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Nodes.Sprites;
using GameFrame.Nodes.Devices;

internal class Details : Menu
{
    #region Variables

    private Image BG;
    private Image Description;

    #endregion

    public Details(SceneManager scene_manager, string name) : base(scene_manager, name) { }

    public override void Load()
    {
        base.Load();

        BG = Add_Image("Menu/BG", 0, 0);
        Description = Add_Image("Details/Description", 0, 0);
    }

    public override void Update()
    {
        if (IsActive)
        {
            // Init is only true on the first active frame, so the scene timer starts once.
            if (Init)
            {
                Scene_Timer.Play();
                Init = false;
            }

            // A random value from 75 to 100 is scaled by 0.01, so 82 gives 0.82 opacity, which
            // makes the description flicker.
            Description.Opacity = (Tool.Get_RandomNum(75, 100) * .01f);

            base.Update();
        }
    }

    #region Controls
    protected override void Input()
    {
        base.Input();

        if (AllowForInput)
        {
            if (Game_Scene.Player_in_Control.Controller.B_Down())
            {
                // The mode is set before the fade starts, because GameScene reads Current_GameMode
                // on the frame the fade reaches FadedOut.
                Game_Scene.Current_GameMode = GameScene.GameModes.Main;
                Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;
                Sound_Backward.Play(Game_Scene.Options_Settings.EffectLevel);
                Delay_Timer.Play();
            }
        }
    }
    #endregion
}
