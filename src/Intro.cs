/*
 * Intro screen that waits for Start, then fades out to the Splash mode and plays the forward
 * sound.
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
