/*
 * Main menu with five entries, moved through with up and down and confirmed with A: tutorial,
 * options, scores, details, and a last entry. That last entry leads to the purchase pitch in trial
 * mode and to exit otherwise. B backs out to Splash, and Y starts the purchase flow directly. Each
 * accepted action plays a sound and starts Delay_Timer, so the next input waits.
 */
using System;

using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

class Main : Menu
{
    private Image
        Backdrop,
        BG,
        Logo,
        Title,
        PurchaseGame,
        NotAvailable;

    private Timer 
        Backdrop_Timer_X,
        Backdrop_Timer_Y,
        NotAvailable_Timer;
    
    private GuidedPoint[]
        Fade_Path,
        Backdrop_X_Path,
        Backdrop_Y_Path;

    /// <summary>
    /// Index of the highlighted entry, kept in 0..4 to match the five-entry Pulse, Buttons and
    /// Descriptions arrays.
    /// </summary>
    private int Selected_Button;

    private Image[]
        Pulse = new Image[5];

    private Button[]
        Buttons = new Button[5];

    private Image[]
        Descriptions = new Image[5];

    public Main(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {

    }

    public override void Load()
    {
        base.Load();

        this.Backdrop = this.Add_Image("Menu/Backdrop", 0, 0);
        this.BG = this.Add_Image("Menu/BG", 0, 0);
        this.Logo = this.Add_Image("Menu/Logo", -560, -380);
        this.Title = this.Add_Image("Menu/Title", 240, -380);

        string[] names = { "Tutorial", "Options", "Scores", "Details", "Exit" };

        for (int a = 0; a < 5; a++)
        {
            this.Pulse[a] = this.Add_Image("Main/Pulse", -400, -200 + a * 120);
            this.Buttons[a] = new Button(this, this.Scene_Layer, "Main/Button_" + names[a], -400, -200 + a * 120);
            this.Descriptions[a] = this.Add_Image("Main/Description_" + names[a], 450, 100);
        }

        // Entry 4 reads Buy over its Exit caption in the trial, and Scores is marked not available.
        this.PurchaseGame = new Image(this.Load_Texture2D("Main/PurchaseGame"));
        this.PurchaseGame.Add_to_Frame(this.Buttons[4].Body);
        this.NotAvailable = new Image(this.Load_Texture2D("Main/NotAvailable"));
        this.NotAvailable.Add_to_Frame(this.Buttons[2].Body);

        this.Backdrop_Timer_X = this.Looping_Timer(20);
        this.Backdrop_Timer_Y = this.Looping_Timer(14);
        this.NotAvailable_Timer = this.Looping_Timer(1);

        this.Backdrop_X_Path = Drift_Path(40);
        this.Backdrop_Y_Path = Drift_Path(25);
        this.Fade_Path = Drift_Path(1);

        this.Selected_Button = this.Game_Scene.Current_MainMenu_Selection;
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

            Drift(this.Backdrop, this.Backdrop_Timer_X, this.Backdrop_Timer_Y, this.Backdrop_X_Path, this.Backdrop_Y_Path);

            // As in Options, each button is updated and told whether it is the highlighted one;
            // only the highlighted entry shows its pulse and description.
            for (int a = 0; a < 5; a++)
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

                this.Pulse[a].IsActive = a == this.Selected_Button;
                this.Pulse[a].Opacity = Tool.Get_RandomNum(75, 100) * .01f;
                this.Descriptions[a].IsActive = a == this.Selected_Button;
            }

            this.PurchaseGame.IsActive = Guide.IsTrialMode;
            this.NotAvailable.IsActive = Guide.IsTrialMode;
            this.NotAvailable.Opacity = Tool.Path(Progress(this.NotAvailable_Timer), this.Fade_Path);

            this.Game_Scene.Current_MainMenu_Selection = this.Selected_Button;
        }
    }

    protected override void Input()
    {
        base.Input();

        if (this.AllowForInput)
        {
            if (this.Game_Scene.Player_in_Control.Controller.DPadDown_Down() || this.Game_Scene.Player_in_Control.Controller.LeftThumbstickDown_Down())
            {
                // A move past either end is undone by the clamp below. The sound plays only when
                // the move stays in range, so pressing down on entry 4 is silent.
                this.Selected_Button += 1;

                if (this.Selected_Button <= 4)
                {
                    this.Sound_MoveDown.Play(this.Game_Scene.Options_Settings.EffectLevel);
                }

                this.Delay_Timer.Play();
            }

            if (this.Game_Scene.Player_in_Control.Controller.DPadUp_Down() || this.Game_Scene.Player_in_Control.Controller.LeftThumbstickUp_Down())
            {
                this.Selected_Button -= 1;

                if (this.Selected_Button >= 0)
                {
                    this.Sound_MoveUp.Play(this.Game_Scene.Options_Settings.EffectLevel);
                }

                this.Delay_Timer.Play();
            }

            if (this.Selected_Button < 0)
            {
                this.Selected_Button = 0;
            }

            if (this.Selected_Button > 4)
            {
                this.Selected_Button = 4;
            }

            if (this.Game_Scene.Player_in_Control.Controller.A_Down())
            {
                // Entry index to mode: 0 Tutorial, 1 Options, 2 Scores, 3 Details, 4 Sell or Exit.
                switch (this.Selected_Button)
                {
                    case 0:
                        
                        this.Game_Scene.Current_GameMode = GameScene.GameModes.Tutorial;
                        this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                        break;

                    case 1:

                        this.Game_Scene.Current_GameMode = GameScene.GameModes.Options;
                        this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                        break;

                    case 2:

                        // Scores cannot be opened in trial mode. The press still plays the forward
                        // sound and starts Delay_Timer below, but no mode change or fade happens.
                        if (Guide.IsTrialMode == false)
                        {
                            this.Game_Scene.Current_GameMode = GameScene.GameModes.Scores;
                            this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;
                        }

                        break;

                    case 3:

                        this.Game_Scene.Current_GameMode = GameScene.GameModes.Details;
                        this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                        break;

                    case 4:

                        // Entry 4 depends on trial status: a trial goes to the Sell mode, a full
                        // game to Exit.
                        if (Guide.IsTrialMode)
                        {
                            this.Game_Scene.Current_GameMode = GameScene.GameModes.Sell;
                        }
                        else
                        {
                            this.Game_Scene.Current_GameMode = GameScene.GameModes.Exit;
                        }

                        this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                        break;
                }

                this.Sound_Forward.Play(this.Game_Scene.Options_Settings.EffectLevel);

                this.Delay_Timer.Play();
            }

            if (this.Game_Scene.Player_in_Control.Controller.B_Down())
            {
                this.Game_Scene.Current_GameMode = GameScene.GameModes.Splash;

                this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                this.Sound_Backward.Play(this.Game_Scene.Options_Settings.EffectLevel);

                this.Delay_Timer.Play();
            }

            if (this.Game_Scene.Player_in_Control.Controller.Y_Down())
            {
                // Y calls Purchase_Game without changing the mode, so the menu stays up.
                this.Game_Scene.Purchase_Game();

                this.Sound_Forward.Play(this.Game_Scene.Options_Settings.EffectLevel);

                this.Delay_Timer.Play();
            }
        }
    }
}
