/*
 * Pause menu offering Options and Main, plus Buy while the game runs as a trial. Load sizes the
 * button list from Guide.IsTrialMode, and Update watches for the trial ending and drops Buy. Input
 * moves and clamps the selection and acts on A or Start.
 */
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

class Pause : Menu
{
    /*images and frames*/
    Image BG;
    Image Continue;
    Button[] Buttons;

    /*variables*/
    int Selected_Button = 0;
    int ButtonAmount;
    /// <summary>
    /// Holds the trial state seen at Load, so Update can catch the change to a bought game one
    /// time.
    /// </summary>
    bool WasInTrialMode = false;

    public Pause(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {

    }

    public override void Load()
    {
        base.Load();

        BG = Add_Image("Menu/BG", 0, 0);
        Continue = Add_Image("Menu/Continue", 0, 400);

        // Buy is offered only while the game is a trial.
        WasInTrialMode = Guide.IsTrialMode;
        ButtonAmount = WasInTrialMode ? 3 : 2;

        string[] captions = { "Pause/Button_Options", "Pause/Button_Main", "Pause/Button_Buy" };
        Buttons = new Button[ButtonAmount];
        for (int a = 0; a < ButtonAmount; a++)
            Buttons[a] = new Button(this, Scene_Layer, captions[a], 0, -150 + a * 150);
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

            for (int a = 0; a < ButtonAmount; a++)
            {
                Buttons[a].Update();

                if (a == Selected_Button)
                    Buttons[a].Select();
                else
                    Buttons[a].Deselect();
            }

            Continue.Opacity = Tool.Get_RandomNum(75, 100) * 0.01f;

            // When the game is bought during the pause, ButtonAmount falls to 2 and Buy is hidden.
            // The array keeps its third entry, so the loops go by ButtonAmount rather than
            // Buttons.Length.
            if (Guide.IsTrialMode == false && WasInTrialMode == true)
            {
                WasInTrialMode = false;
                ButtonAmount = 2;
                Buttons[2].Body.IsActive = false;
            }
        }
    }

    protected override void Input()
    {
        base.Input();
        if (AllowForInput == true)
        {
            if (Game_Scene.Player_in_Control.Controller.DPadUp_Down() ||
                Game_Scene.Player_in_Control.Controller.LeftThumbstickUp_Down())
            {
                // The sound plays only if the move stays in range: at the top, Up makes -1, stays
                // silent, and is clamped back to 0 below.
                Selected_Button --;
                if (Selected_Button >= 0)
                    Sound_MoveUp.Play(Game_Scene.Options_Settings.EffectLevel);
                Delay_Timer.Play();
            }

            if (Game_Scene.Player_in_Control.Controller.DPadDown_Down() ||
                Game_Scene.Player_in_Control.Controller.LeftThumbstickDown_Down())
            {
                Selected_Button ++;
                if (Selected_Button <= ButtonAmount - 1)
                    Sound_MoveDown.Play(Game_Scene.Options_Settings.EffectLevel);

                Delay_Timer.Play();
            }

            // Clamping runs on every Input call, so a selection left on Buy is pulled back to the
            // last button when ButtonAmount drops to 2.
            if (Selected_Button < 0)
                Selected_Button = 0;

            if (Selected_Button > ButtonAmount - 1)
                Selected_Button = ButtonAmount - 1;

            if (Game_Scene.Player_in_Control.Controller.A_Down())
            {
                // Options and Main fade out to their modes, while Buy calls Purchase_Game and
                // leaves the pause screen up. Sound_Forward plays for every choice.
                switch (Selected_Button)
                {
                    case 0:
                        Game_Scene.Current_GameMode = GameScene.GameModes.Options;
                        Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;                        
                        break;
                    case 1:
                        Game_Scene.Current_GameMode = GameScene.GameModes.Main;
                        Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;                        
                        break;
                    case 2:
                        Game_Scene.Purchase_Game();
                        break;
                }
                Sound_Forward.Play(Game_Scene.Options_Settings.EffectLevel);
                Delay_Timer.Play();
            }

            if (Game_Scene.Player_in_Control.Controller.Start_Down())
            {
                // Start resumes the game whatever is selected.
                Game_Scene.Current_GameMode = GameScene.GameModes.Game;
                Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;
                Sound_Forward.Play(Game_Scene.Options_Settings.EffectLevel);
                Delay_Timer.Play();
            }
        }
    }
}
