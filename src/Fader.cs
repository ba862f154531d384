/*
 * Drives screen-wide fade transitions and the matching music fade. Other scenes ask for a fade by
 * writing FadeIn or FadeOut into Fade_State. Update turns the request into FadingIn or FadingOut
 * and runs Fade_Timer. It counts up to its one-second limit or down to zero, then settles on
 * FadedIn or FadedOut. The timer's position is the one value behind both effects: it sets the
 * BlackScreen camera's opacity and, on chosen GameScene mode changes, MediaPlayer.Volume scaled by
 * the music setting.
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

public class Fader : Scene
{
    public Camera BlackScreen;
    /// <summary>
    /// FadeIn and FadeOut are requests. FadingIn and FadingOut mean the timer is running. FadedIn
    /// and FadedOut mean it has reached its limit or zero.
    /// </summary>
    public enum Fade
    {
        FadeIn, FadeOut, FadingIn, FadingOut, FadedIn, FadedOut
    }

    public Fade Fade_State;
    bool Init = true;
    public GameScene Game_Scene;
    public bool Faded_Out;
    public Timer Fade_Timer;

    public Fader(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {

    }

    public override void Load()
    {
        // The lookup happens only here. If GameScene is not found, Game_Scene stays null and
        // Update skips the music section.
        Game_Scene = (GameScene)Scene_Manager.Find_Scene("GameScene");

        SystemScreen.BG_Color.r = 0;
        SystemScreen.BG_Color.g = 0;
        SystemScreen.BG_Color.b = 0;

        BlackScreen = new Camera();
        BlackScreen.BG_Color.r = 1f;
        BlackScreen.BG_Color.g = 1f;
        BlackScreen.BG_Color.b = 1f;
        // The overlay covers 1920x1080 either way: on other displays it is 1280x720 drawn at scale
        // 1.5, since 1280 × 1.5 = 1920 and 720 × 1.5 = 1080.
        if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width == 1920)
        {
            BlackScreen.Screen.Width = 1920;
            BlackScreen.Screen.Height = 1080;
        }
        else
        {
            BlackScreen.Screen.Width = 1280;
            BlackScreen.Screen.Height = 720;
            BlackScreen.Screen.Scl.X = 1.5f;
            BlackScreen.Screen.Scl.Y = 1.5f;
        }
        BlackScreen.View.Width = 10;
        BlackScreen.View.Height = 10;
        BlackScreen.Screen.Pos.Z = 100f;
        BlackScreen.Rendering.Opacity = 0;

        // (960, 540) is the middle of a 1920x1080 area.
        BlackScreen.Screen.Pos.X = 960;
        BlackScreen.Screen.Pos.Y = 540;
        BlackScreen.Screen.Pos_Cntr.X = 0.5f;
        BlackScreen.Screen.Pos_Cntr.Y = 0.5f;

        BlackScreen.Screen.Scl_Cntr.X = 0.5f;
        BlackScreen.Screen.Scl_Cntr.Y = 0.5f;

        Fade_Timer = new Timer(Time_Manager);
        Fade_Timer.Set_Limit(TimeSpan.FromSeconds(1));

        // The state checks below compare the timer with its limit and with zero. The timer must
        // come to rest at those ends rather than wrap.
        Fade_Timer.OnLimitReach = GameFrame.LimitAction.Stop;
        Fade_State = Fade.FadedOut;
    }

    public override void Update()
    {
        if (IsActive)
        {
            base.Update();

            if (Init == true)
            {
                Init = false;

            }

            // Each request is consumed the frame it is seen, so Play and the count direction are
            // set once per request: up toward the limit for FadeIn, down toward zero for FadeOut.
            if (Fade_State == Fade.FadeIn)
            {
                Fade_State = Fade.FadingIn;
                Fade_Timer.TimeStep = GameFrame.TimerAction.Increment;
                Fade_Timer.Play();
            }

            if (Fade_State == Fade.FadeOut)
            {
                Fade_State = Fade.FadingOut;
                Fade_Timer.TimeStep = GameFrame.TimerAction.Decrement;
                Fade_Timer.Play();
            }

            if (Fade_State == Fade.FadingIn && Fade_Timer.Get_Time() == Fade_Timer.Get_Limit())
            {
                Fade_State = Fade.FadedIn;
                Fade_Timer.Stop();
            }

            if (Fade_State == Fade.FadingOut && Fade_Timer.Get_Time() == TimeSpan.FromSeconds(0))
            {
                Fade_State = Fade.FadedOut;
                Fade_Timer.Stop();
            }

            if (Game_Scene != null)
            {
                // FadeMusic is raised only for the listed Current/Previous mode pairs. Other mode
                // changes leave the music volume alone.
                if ((Game_Scene.Current_GameMode == GameScene.GameModes.Intro && Game_Scene.Previous_GameMode == GameScene.GameModes.Splash)
                 || (Game_Scene.Current_GameMode == GameScene.GameModes.Splash && (Game_Scene.Previous_GameMode == GameScene.GameModes.Intro || Game_Scene.Previous_GameMode == GameScene.GameModes.Main))
                 || (Game_Scene.Current_GameMode == GameScene.GameModes.Main && (Game_Scene.Previous_GameMode == GameScene.GameModes.Tutorial || Game_Scene.Previous_GameMode == GameScene.GameModes.Pause))
                 || (Game_Scene.Current_GameMode == GameScene.GameModes.Tutorial && Game_Scene.Previous_GameMode == GameScene.GameModes.Main)
                 || (Game_Scene.Current_GameMode == GameScene.GameModes.EndScore && Game_Scene.Previous_GameMode == GameScene.GameModes.Game)
                 || (Game_Scene.Current_GameMode == GameScene.GameModes.Exit && Game_Scene.Previous_GameMode == GameScene.GameModes.Main)
                 || (Game_Scene.Current_GameMode == GameScene.GameModes.Splash && Game_Scene.Previous_GameMode == GameScene.GameModes.Sell))
                    Game_Scene.FadeMusic = true;

                if (Game_Scene.FadeMusic == true)
                {
                    // volume follows the timer, rising toward 1 while fading in and falling toward
                    // 0 while fading out, and is multiplied by MusicLevel. Reaching 1 ends the
                    // music fade.
                    float volume = Tool.TweenValues(0f, 1f, Tool.GetMilliseconds(Fade_Timer.Get_Time()), Tool.GetMilliseconds(Fade_Timer.Get_Limit()));
                    if (Game_Scene != null)
                        MediaPlayer.Volume = Game_Scene.Options_Settings.MusicLevel * volume;
                    if (volume == 1)
                        Game_Scene.FadeMusic = false;
                }
            }

            // Opacity runs opposite to volume, from 1 at timer zero to 0 at the limit. It is not
            // recomputed while FadedOut, so the overlay keeps the opacity it last had.
            if (Fade_State != Fade.FadedOut)
                BlackScreen.Rendering.Opacity = Tool.TweenValues(1f, 0f, Tool.GetMilliseconds(Fade_Timer.Get_Time()), Tool.GetMilliseconds(Fade_Timer.Get_Limit()));
        }
    }
}
