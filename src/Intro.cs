/*
 * Intro screen that waits for Start, then fades out to the Splash mode and plays the forward
 * sound. The backdrop drifts behind the story, and the continue prompt pulses.
 */
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

class Intro : Menu
{
    private Frame Setup = new Frame();

    private Image
        BG,
        Backdrop,
        Story,
        Continue;

    private Timer 
        Backdrop_Timer_X,
        Backdrop_Timer_Y,
        Fade_Timer;

    private GuidedPoint[]
        Fade_Path,
        Backdrop_X_Path,
        Backdrop_Y_Path;

    public Intro(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {

    }

    public override void Load()
    {
        base.Load();

        this.Backdrop = this.Add_Image("Menu/Backdrop", 0, 0);
        this.BG = this.Add_Image("Menu/BG", 0, 0);

        this.Setup.Add_to_Layer(this.Scene_Layer);
        this.Story = new Image(this.Load_Texture2D("Intro/Story"));
        this.Story.Pos.Y = -80;
        this.Story.Add_to_Frame(this.Setup);
        this.Continue = new Image(this.Load_Texture2D("Menu/Continue"));
        this.Continue.Pos.Y = 400;
        this.Continue.Add_to_Frame(this.Setup);

        this.Backdrop_Timer_X = this.Looping_Timer(20);
        this.Backdrop_Timer_Y = this.Looping_Timer(14);
        this.Fade_Timer = this.Looping_Timer(2);

        this.Backdrop_X_Path = Drift_Path(40);
        this.Backdrop_Y_Path = Drift_Path(25);
        this.Fade_Path = Drift_Path(1);
    }

    public override void Update()
    {
        if (this.IsActive)
        {
            base.Update();

            Drift(this.Backdrop, this.Backdrop_Timer_X, this.Backdrop_Timer_Y, this.Backdrop_X_Path, this.Backdrop_Y_Path);

            this.Continue.Opacity = .25f + .75f * Tool.Path(Progress(this.Fade_Timer), this.Fade_Path);
        }
    }

    protected override void Input()
    {
        base.Input();

        if (this.AllowForInput)
        {
            // Start is read through Controller_Manager rather than Player_in_Control, so a press
            // from any pad is accepted; any non-null result counts as a press.
            if (Controller_Manager.Pressed_Start() != null)
            {
                this.Game_Scene.Current_GameMode = GameScene.GameModes.Splash;

                this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                this.Sound_Forward.Play(this.Game_Scene.Options_Settings.EffectLevel);

                this.Delay_Timer.Play();
            }
        }
    }
}
