/*
 * Drives every change between menus and gameplay from one place. Load sets up the shared fader and
 * bloom scenes, the two songs and a game camera sized to the display, and starts in Intro mode.
 * Other screens request a change by setting Current_GameMode and fading out. On the frame the
 * fader reports FadedOut, Update disposes the outgoing scene, rebuilds the base cameras, adds the
 * scene for the new mode under MenuID and fades back in. Every frame it also applies the overscan,
 * position and music-volume options. It also runs the purchase flow through the Guide.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Sprites;
using GameFrame.Nodes.Elements;
using GameFrame.Nodes.Devices;
using Timer = GameFrame.Timer;

public class GameScene : Scene
{
    #region Variables

    #region Enums

    /// <summary>
    /// The switch in Update adds a scene for most of these modes. NotSpecified and Load have no
    /// case there, and StartUp and Exit add no scene.
    /// </summary>
    public enum GameModes //This holds what menu/mode/situation the game is in
    {
        NotSpecified,
        StartUp,

        Overscan,
        Load,
        Intro,
        Splash,

        Main,
        Details,
        Options,
        Scores,

        Tutorial,
        Game,
        Pause,
        EndScore,
        Exit,

        Sell
    }

    #endregion

    public Camera GameScreen; //This screen gameplay is drawn to
    public Camera MenuScreen; //This screen menus are drawn to
    private Timer GameTimer;

    public GameModes Next_GameMode; //This is mainly set to the desired mode set by whichever scene is active
    public GameModes Current_GameMode; //This is the gamemode the game actively is set to
    public GameModes Previous_GameMode; //This is the gamemode the game was set to 

    public Player Player_in_Control; //This is the player currently controlling the game
    public Player Original_Player_in_Control; //This is the player that was in control when the Options screen was accesed (This is only used for the Overscan screen)

    public OptionsData Options_Settings = new OptionsData(); //This holds the current game settings
    public OptionsData Default_Options_Settings = new OptionsData(); //This is the initial default settings

    public PreliminaryScoreData Current_ScoreData = new PreliminaryScoreData(); //This is the prelminiary score data that resets when the game is restarted or ends

    /// <summary>
    /// This is the name the active scene is registered under with Scene_Manager, and it is used for
    /// Find_Scene and Remove_Scene. Sell mode registers its scene as "Buy".
    /// </summary>
    public string MenuID = "NotSpecified"; //This is the current ID Name of the scene that is loaded
    public string Previous_MenuID = "NotSpecified"; //This is the previous ID Name for the scene that was loaded

    /// <summary>
    /// This starts at 0, so the first Update where MusicLevel is non-zero pushes the volume to
    /// MediaPlayer.
    /// </summary>
    private float Previous_MusicLevel; //This is used to see if the music level has been changed so that it can be preset in-game

    #region Music

    public Song Background_Music; //This is the music that plays
    public Song RBR_Theme;
    public Song RBR_TitleMusic;

    #endregion

    #region Positioning

    /// <summary>
    /// This is the centre of the physical screen, set in Load, and the player's position offsets
    /// are added to it every frame.
    /// </summary>
    private float ScreenPos_X;
    private float ScreenPos_Y;

    #endregion

    //These are mainly the flags used for transitioning from scene to scene
    public bool InGame = false;
    public bool FadeMusic = false;
    public bool Change_GameMode = false;

    public int Current_MainMenu_Selection;

    #region Effects

    public Fader Fade_GameMode;
    public Bloom Bloom_GameMode;

    #endregion

    #endregion

    public GameScene(SceneManager scene_manager, string name) : base(scene_manager, name) { }

    public override void Load()
    {
        #region Container

        // The container has to be set here, because the Main case later loads the "Settings" data
        // through Storage_Manager.
        Storage_Manager.Set_Container("Settings");

        #endregion

        #region Effects

        // The Fader and Bloom scenes must already be registered under these names, because the
        // casts and later uses assume they are found. The fader gets a back-reference to this
        // scene.
        Fade_GameMode = (Fader)Scene_Manager.Find_Scene("Fader");
        Fade_GameMode.Game_Scene = this;
        Bloom_GameMode = (Bloom)Scene_Manager.Find_Scene("Bloom");

        #endregion

        #region Music

        RBR_Theme = Load_Song("Game/RBR/RBR_Theme");
        RBR_TitleMusic = Load_Song("Game/RBR_TitleMusic");
        // The theme is the starting track, and the Main case compares against it to decide whether
        // to restart the music.
        Background_Music = RBR_Theme;

        #endregion

        #region Other
        //Adds the Gamescreen to allow for overscan correction
        GameScreen = new Camera();
        GameScreen.Add_to_Scene(this);
        GameScreen.Rendering.Add_to_Camera(Scene_Manager.SystemScreen);
        GameScreen.BG_Color.r = 0;
        GameScreen.BG_Color.g = 0;
        GameScreen.BG_Color.b = 0;

        GameScreen.Screen.Pos.Z = 0;
        // A 1920-wide display gets a 1920x1080 screen centred at (960, 540). Anything else gets
        // 1280x720 centred at (640, 360).
        if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width == 1920)
        {
            GameScreen.Screen.Width = 1920;
            GameScreen.Screen.Height = 1080;

            ScreenPos_X = 960;
            ScreenPos_Y = 540;
        }
        else
        {
            GameScreen.Screen.Width = 1280;
            GameScreen.Screen.Height = 720;

            ScreenPos_X = 640;
            ScreenPos_Y = 360;
        }

        // The view stays at 1920x1080 whatever the screen size, so on a 1280x720 display the same
        // content is drawn into the smaller screen rectangle.
        GameScreen.View.Width = 1920; //This is so that everything is drawn for 1920x1080 screens
        GameScreen.View.Height = 1080; //This is so that everything is drawn for 1920x1080 screens

        GameScreen.Screen.Pos.X = ScreenPos_X;
        GameScreen.Screen.Pos.Y = ScreenPos_Y;
        // The centre factors of 0.5 match Pos being set to the screen's midpoint.
        GameScreen.Screen.Pos_Cntr.X = .5f;
        GameScreen.Screen.Pos_Cntr.Y = .5f;
        GameScreen.Screen.Scl_Cntr.X = .5f;
        GameScreen.Screen.Scl_Cntr.Y = .5f;

        #endregion

        // A timer on this scene's time manager with a 10-second limit, started at once.
        GameTimer = new Timer(Time_Manager);
        GameTimer.Set_Limit(TimeSpan.FromSeconds(10));
        GameTimer.OnLimitReach = LimitAction.MinusLimit;
        GameTimer.Play();

        // Intro is the first mode the switch in Update builds a scene for.
        Current_GameMode = GameModes.Intro;
        Change_GameMode = true;
    }

    public override void Update()
    {
        if (IsActive)
        {
            base.Update();

            // The whole transition runs only while the fader reports FadedOut. It sets Fade_State
            // to FadeIn at the end, so one request produces one swap.
            if (Fade_GameMode.Fade_State == Fader.Fade.FadedOut)
            {
                // Rumble is stopped before every swap. The null check is needed because no player
                // exists before one takes control, and Splash clears it.
                if (Player_in_Control != null)
                {
                    GamePad.SetVibration(Player_in_Control.Controller.Index, 0, 0);
                }

                // Gameplay uses bloom preset 7 and every other mode uses preset 6. The values are
                // passed field by field into the live bloom settings.
                if (Current_GameMode == GameModes.Game)
                {
                    Bloom_GameMode.BloomCom.Settings.UpdateSettings(BloomPostprocess.BloomSettings.PresetSettings[7].Name, BloomPostprocess.BloomSettings.PresetSettings[7].BloomThreshold, BloomPostprocess.BloomSettings.PresetSettings[7].BlurAmount, BloomPostprocess.BloomSettings.PresetSettings[7].BloomIntensity, BloomPostprocess.BloomSettings.PresetSettings[7].BaseIntensity, BloomPostprocess.BloomSettings.PresetSettings[7].BloomSaturation, BloomPostprocess.BloomSettings.PresetSettings[7].BaseSaturation);
                }
                else
                {
                    Bloom_GameMode.BloomCom.Settings.UpdateSettings(BloomPostprocess.BloomSettings.PresetSettings[6].Name, BloomPostprocess.BloomSettings.PresetSettings[6].BloomThreshold, BloomPostprocess.BloomSettings.PresetSettings[6].BlurAmount, BloomPostprocess.BloomSettings.PresetSettings[6].BloomIntensity, BloomPostprocess.BloomSettings.PresetSettings[6].BaseIntensity, BloomPostprocess.BloomSettings.PresetSettings[6].BloomSaturation, BloomPostprocess.BloomSettings.PresetSettings[6].BaseSaturation);
                }

                #region Evaluate Mode

                // Options opened from Pause still counts as in-game, so the paused Game scene
                // survives the visit to Options.
                if((Current_GameMode == GameModes.Game) || (Current_GameMode == GameModes.Pause))
                {
                    InGame = true;
                }
                else if ((Current_GameMode == GameModes.Options) && (Previous_GameMode == GameModes.Pause))
                {
                    InGame = true;
                }
                else
                {
                    InGame = false;
                }

                #endregion

                #region Unload Previous Scene

                // At this point MenuID and Previous_MenuID both still name the outgoing scene. The
                // Game scene is disposed and removed only when the new mode is not in-game.
                if(Scene_Manager.Find_Scene(MenuID) != null)
                {
                    if(Scene_Manager.Find_Scene("Game") != null)
                    {
                        if(InGame == false)
                        {
                            Tool.Dispose(Scene_Manager.Find_Scene("Game").Scene_Layer);
                            Scene_Manager.Remove_Scene("Game");
                        }
                    }

                    // When going from Game to Pause, the Game layer is kept and only rumble is
                    // stopped. Any other outgoing scene has its layer disposed. This assumes
                    // Player_in_Control is set.
                    if ((Previous_MenuID == "Game") && (InGame == true))
                    {
                        GamePad.SetVibration(Player_in_Control.Controller.Index, 0, 0);
                    }
                    else if (Previous_MenuID != "Game") //Leaving the game, its layer is disposed above
                    {
                        Tool.Dispose(Scene_Manager.Find_Scene(Previous_MenuID).Scene_Layer);
                    }
                }

                #endregion

                // Cameras and animations are purged before the new scene is added. The game screen
                // and the fader's black screen are then re-attached so that they survive the purge
                // and the fade keeps drawing over the game screen.
                Scene_Manager.Graphics_2D.Purge_Cameras();
                Scene_Manager.Animations_2D.Purge_Animations();

                GameScreen.Add_to_Scene(this);
                GameScreen.Rendering.Add_to_Camera(Scene_Manager.SystemScreen);

                Fade_GameMode.BlackScreen.Add_to_Scene(this);
                Fade_GameMode.BlackScreen.Rendering.Add_to_Camera(GameScreen);

                // Most cases follow the same pattern: set MenuID, remove the outgoing scene by
                // Previous_MenuID, then add the new scene under MenuID.
                switch (Current_GameMode)
                {
                    case GameModes.Overscan:
                        MenuID = "Overscan";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new Overscan(Scene_Manager, MenuID));
                        break;

                    case GameModes.Intro:
                        // The title music plays for Intro and Tutorial, and the theme plays for
                        // Splash, Main and EndScore.
                        Background_Music = RBR_TitleMusic;
                        MediaPlayer.Play(Background_Music);
                        MenuID = "Intro";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new Intro(Scene_Manager, MenuID));
                        break;

                    case GameModes.Splash:
                        Background_Music = RBR_Theme;
                        MediaPlayer.Play(Background_Music);

                        // Returning to Splash removes the controlling player and clears general
                        // storage, so the next Main entry starts from a fresh player and reloads
                        // settings.
                        if (Player_in_Control != null)
                        {
                            Player_Manager.Remove_Player(Player_in_Control);
                            Player_in_Control = null;
                        }

                        Storage_Manager.General_Storage = null;
                        Storage_Manager.NoGeneralStorage = false;

                        MenuID = "Splash";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new Splash(Scene_Manager, MenuID));
                        break;

                    case GameModes.Main:
                        // Only the first entry to Main after Splash loads the saved settings and
                        // resets the menu cursor to 0. The cast is needed because Load returns the
                        // object as a general type.
                        if(Previous_GameMode == GameModes.Splash)
                        {
                            Options_Settings = (OptionsData)Storage_Manager.Load(Options_Settings.GetType(), "Settings");
                            Current_MainMenu_Selection = 0;
                        }

                        // The score data is replaced after a finished game or a quit from Pause,
                        // so a new game starts from 0 points.
                        if ((Previous_GameMode == GameModes.EndScore) || (Previous_GameMode == GameModes.Pause))
                        {
                            Current_ScoreData = new PreliminaryScoreData();
                        }

                        // The theme is restarted only if another song is playing, so moving
                        // between menus does not restart the track.
                        if (!Background_Music.Equals(RBR_Theme))
                        {
                            Background_Music = RBR_Theme;
                            MediaPlayer.Play(Background_Music);
                        }

                        MenuID = "Main";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new Main(Scene_Manager, MenuID));
                        break;

                    case GameModes.Details:
                        MenuID = "Details";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new Details(Scene_Manager, MenuID));
                        break;

                    case GameModes.Options:
                        MenuID = "Options";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new Options(Scene_Manager, MenuID));
                        break;

                    case GameModes.Scores:
                        MenuID = "Scores";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new Scores(Scene_Manager, MenuID));
                        break;

                    case GameModes.Tutorial:
                        Background_Music = RBR_TitleMusic;
                        MediaPlayer.Play(Background_Music);
                        MenuID = "Tutorial";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new Tutorial(Scene_Manager, MenuID));
                        break;

                    case GameModes.Game:
                        MenuID = "Game";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        // When resuming from Pause, the Game scene kept inactive by the Pause case
                        // is reactivated instead of being rebuilt, so the game state is preserved.
                        if (Previous_MenuID == "Pause")
                        {
                            Scene_Manager.Find_Scene("Game").IsActive = true;
                            Scene_Manager.Find_Scene("Game").Scene_Layer.IsActive = true;
                        }
                        else
                        {
                            Scene_Manager.Add_Scene(new Game(Scene_Manager, MenuID));
                        }

                        break;

                    case GameModes.Pause:
                        MenuID = "Pause";

                        // Pausing straight from Game only deactivates the Game scene and its
                        // layer. Coming back to Pause from Options removes the Options scene
                        // instead.
                        if (Previous_MenuID == "Game")
                        {
                            Scene_Manager.Find_Scene("Game").IsActive = false;
                            Scene_Manager.Find_Scene("Game").Scene_Layer.IsActive = false;
                        }
                        else
                        {
                            Scene_Manager.Remove_Scene(Previous_MenuID);
                        }

                        Scene_Manager.Add_Scene(new Pause(Scene_Manager, MenuID));
                        // Both Pause and EndScore assume Player_in_Control is set when they stop
                        // the rumble.
                        GamePad.SetVibration(Player_in_Control.Controller.Index, 0, 0);
                        break;

                    case GameModes.EndScore:
                        Background_Music = RBR_Theme;
                        MediaPlayer.Play(Background_Music);
                        MenuID = "EndScore";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new EndScore(Scene_Manager, MenuID));
                        GamePad.SetVibration(Player_in_Control.Controller.Index, 0, 0);
                        break;

                    case GameModes.Exit:
                        // Exit adds no scene, so MenuID keeps the outgoing name.
                        Scene_Manager.Exit_Game();
                        break;

                    case GameModes.Sell:
                        MenuID = "Buy";
                        Scene_Manager.Remove_Scene(Previous_MenuID);
                        Scene_Manager.Add_Scene(new Buy(Scene_Manager, MenuID));
                        break;

                    case GameModes.StartUp:
                        break;
                }

                // From here on, Previous_MenuID names the scene just added, and the next
                // transition removes that scene.
                Previous_MenuID = MenuID;
                Previous_GameMode = Current_GameMode;
                Next_GameMode = GameModes.NotSpecified;
                Fade_GameMode.Fade_State = Fader.Fade.FadeIn;
            }

            //Fixes overscan and position
            float scale = Tool.TweenValues(0.8f, 1f, Options_Settings.OverscanAmount, 1f);

            GameScreen.Screen.Scl.X = scale;
            GameScreen.Screen.Scl.Y = scale;

            // The X and Y options become offsets, with range arguments -50 and 50, added to the
            // screen centre worked out in Load.
            GameScreen.Screen.Pos.X = ScreenPos_X + Tool.TweenValues(-50, 50, Options_Settings.Positioning_X, 1f);
            GameScreen.Screen.Pos.Y = ScreenPos_Y + Tool.TweenValues(-50, 50, Options_Settings.Positioning_Y, 1f);

            // The volume is pushed to MediaPlayer only when the level changes, not every frame.
            if (Options_Settings.MusicLevel != Previous_MusicLevel)
            {
                MediaPlayer.Volume = Options_Settings.MusicLevel;
                Previous_MusicLevel = Options_Settings.MusicLevel;
            }
        }
    }

    private void StartingUp()
    { }

    /// <summary>
    /// Six fields are copied from the defaults instead of replacing the object, so Options_Settings
    /// keeps the same instance. The defaults are whatever a new OptionsData holds.
    /// </summary>
    public void Reset_Settings_to_Default()
    {
        //Sets screen settings
        Options_Settings.EffectLevel = Default_Options_Settings.EffectLevel;
        Options_Settings.MusicLevel = Default_Options_Settings.MusicLevel;
        Options_Settings.OverscanAmount = Default_Options_Settings.OverscanAmount;
        Options_Settings.Positioning_X = Default_Options_Settings.Positioning_X;
        Options_Settings.Positioning_Y = Default_Options_Settings.Positioning_Y;
        Options_Settings.Rumble = Default_Options_Settings.Rumble;
    }

    #region Buying Game

    /// <summary>
    /// This assumes Player_in_Control is set. A profile with purchase rights opens the marketplace,
    /// and any other case shows a message box. The IsVisible checks stop a second box from opening
    /// while the Guide is already showing.
    /// </summary>
    public void Purchase_Game()
    {
        if (Player_in_Control.Profile != null)
        {
            if (Player_in_Control.Profile.Privileges.AllowPurchaseContent == true)
            {
                Guide.ShowMarketplace(Player_in_Control.Controller.Index);
            }
            else
            {
                if (Guide.IsVisible == false)
                {
                    Guide.BeginShowMessageBox(Player_in_Control.Controller.Index, "Must Have Privileges", "The currently signed in profile's privileges does not allow for making purchases. Please sign into another profile with these privileges to purchase the game.", new List<string>() { "ok" }, 0, MessageBoxIcon.Warning, Need_Privileges_To_Buy, null);
                }
            }
        }
        else
        {
            if (Guide.IsVisible == false)
            {
                // The buttons are "Yes" at index 0 and "No" at index 1, with index 1 chosen as the
                // default.
                Guide.BeginShowMessageBox(Player_in_Control.Controller.Index, "Must Sign In", "To purchase this game you must be signed into a profile. Would you like to sign into a profile now?", new List<string>() { "Yes", "No" }, 1, MessageBoxIcon.Warning, Need_Profile_To_Buy, null);
            }
        }
    }

    /// <summary>
    /// EndShowMessageBox returns the chosen button's index, or null if the box was cancelled. So
    /// only "Yes" (0) sets WantsProfile to true, and both "No" and null set it to false.
    /// </summary>
    public void Need_Profile_To_Buy(IAsyncResult result)
    {
        int? ending = Guide.EndShowMessageBox(result);

        if (ending == 0)
        {
            Player_in_Control.WantsProfile = true;
        }
        else
        {
            Player_in_Control.WantsProfile = false;
        }
    }

    /// <summary>
    /// The result is ignored, and the box has only the one "ok" button.
    /// </summary>
    public void Need_Privileges_To_Buy(IAsyncResult result)
    {
        Guide.EndShowMessageBox(result);
    }
    #endregion

    public void Temp_GameSetup()
    {
    }

}
/// <summary>
/// This data holds the score information while the player is playing
/// </summary>
public class PreliminaryScoreData
{
    /// <summary>
    /// Points starts at 0 for each new instance, which is how GameScene resets the score when it
    /// replaces Current_ScoreData.
    /// </summary>
    public int Points = 0;
    public int Multiplier;

    public PreliminaryScoreData()
    { }
}
