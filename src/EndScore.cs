/*
 * Score summary screen. Each frame it flickers the three score areas, their values and the
 * continue prompt, and Start returns to the main menu. Save_Data keeps the player's best score in
 * a file named after the gamertag in the Scores container. It then loads every file there, sorts
 * them by points and deletes all but the top fifteen.
 */
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

class EndScore : Menu
{
    private Image 
        BG,
        Continue;

    private Image[]
        Areas = new Image[3];

    private Text[]
        Values = new Text[3];

    private ScoreData[]
        Score_Data;

    public EndScore(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {

    }

    public override void Load()
    {
        base.Load();

        this.BG = this.Add_Image("Menu/BG", 0, 0);
        this.Continue = this.Add_Image("Menu/Continue", 0, 400);

        int points = this.Game_Scene.Current_ScoreData.Points;
        int multiplier = this.Game_Scene.Current_ScoreData.Multiplier;
        string[] names = { "Points", "Multiplier", "Total" };
        int[] values = { points, multiplier, points * multiplier };

        for (int a = 0; a < 3; a++)
        {
            this.Areas[a] = this.Add_Image("EndScore/Area_" + names[a], -250, -250 + a * 200);

            this.Values[a] = new Text(values[a].ToString(), 60);
            this.Values[a].Body.Pos = new Vector3(350, -250 + a * 200, 0);
            this.Values[a].Body.Add_to_Layer(this.Scene_Layer);
        }

        this.Save_Data();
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

            for (int a = 0; a < 3; a++)
            {
                // A random 75 to 100 scaled by .01 gives an opacity of about 0.75 to 1.0, redrawn
                // every frame to make a flicker.
                this.Areas[a].Opacity = Tool.Get_RandomNum(75, 100) * .01f;
                this.Values[a].Body.Opacity = Tool.Get_RandomNum(75, 100) * .01f;
            }

            this.Continue.Opacity = Tool.Get_RandomNum(75, 100) * .01f;
        }
    }

    protected override void Input()
    {
        base.Input();

        if (this.AllowForInput && this.Game_Scene.Player_in_Control.Controller.Start_Down())
        {
            this.Game_Scene.Current_GameMode = GameScene.GameModes.Main;

            this.Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

            this.Sound_Forward.Play(this.Game_Scene.Options_Settings.EffectLevel);

            this.Delay_Timer.Play();
        }
    }

    /// <summary>
    /// Does nothing in trial mode, without a connected storage device, or when the controlling
    /// player has no profile.
    /// </summary>
    public void Save_Data()
    {
        if (Guide.IsTrialMode == false)
        {
            if (this.Storage_Manager.General_Storage != null && this.Storage_Manager.General_Storage.IsConnected)
            {
                if (this.Game_Scene.Player_in_Control.Profile != null)
                {
                    this.Game_Scene.Storage_Manager.Set_Container("Scores");

                    // The multiplier is applied in place, so from here on Current_ScoreData.Points
                    // holds the final score, and that product is what gets saved. For example,
                    // 1200 points with multiplier 3 becomes 3600.
                    this.Game_Scene.Current_ScoreData.Points = this.Game_Scene.Current_ScoreData.Points * this.Game_Scene.Current_ScoreData.Multiplier;

                    ScoreData player_data = new ScoreData();

                    player_data.GamerTag = this.Game_Scene.Player_in_Control.Profile.Gamertag;

                    player_data.Points = this.Game_Scene.Current_ScoreData.Points;

                    // Each player has one file named after the gamertag. An existing file is
                    // replaced only by a strictly higher score, so with 500 stored, a new 500 or
                    // 400 leaves the file unchanged. The old file is deleted before the new one is
                    // saved.
                    if (this.Game_Scene.Storage_Manager.File_Exists(this.Game_Scene.Player_in_Control.Profile.Gamertag))
                    {
                        ScoreData old_data = (ScoreData)this.Game_Scene.Storage_Manager.Load(player_data.GetType(), this.Game_Scene.Player_in_Control.Profile.Gamertag);

                        if (old_data.Points < player_data.Points)
                        {
                            this.Game_Scene.Storage_Manager.Delete_SaveFile(this.Game_Scene.Player_in_Control.Profile.Gamertag);

                            this.Game_Scene.Storage_Manager.Save(player_data, player_data.GetType(), this.Game_Scene.Player_in_Control.Profile.Gamertag);
                        }
                    }
                    else
                    {
                        this.Game_Scene.Storage_Manager.Save(player_data, player_data.GetType(), this.Game_Scene.Player_in_Control.Profile.Gamertag);
                    }

                    // The whole leaderboard is rebuilt from every file in the container, so the
                    // trim below sees all players.
                    string[] files = this.Storage_Manager.Get_Files();

                    if (files.Length > 0)
                    {
                        this.Score_Data = new ScoreData[files.Length];

                        object[] load_data = this.Storage_Manager.Load(typeof(ScoreData), files);

                        for (int a = 0; a < load_data.Length; a++)
                        {
                            this.Score_Data[a] = (ScoreData)load_data[a];
                        }

                        // Selection sort, highest first. For each position a, b scans to the end
                        // tracking the largest Points, and at the last index that entry is swapped
                        // into a. Example: 300, 900, 500 becomes 900, 300, 500 after a = 0, then
                        // 900, 500, 300.
                        for (int a = 0; a < files.Length; a++)
                        {
                            int max_index = a;

                            for (int b = a; b < files.Length; b++)
                            {
                                if (this.Score_Data[b].Points > this.Score_Data[max_index].Points)
                                {
                                    max_index = b;
                                }

                                if (b == this.Score_Data.Length - 1)
                                {
                                    if (a != max_index)
                                    {
                                        ScoreData temp = this.Score_Data[a];

                                        this.Score_Data[a] = this.Score_Data[max_index];

                                        this.Score_Data[max_index] = temp;
                                    }
                                }
                            }
                        }

                        // Only the top fifteen are kept. With 17 files, sorted entries 15 and 16
                        // lose their save files, which are deleted by the gamertag stored in each
                        // entry.
                        for (int a = 0; a < files.Length; a++)
                        {
                            if (a >= 15)
                            {
                                this.Game_Scene.Storage_Manager.Delete_SaveFile(this.Score_Data[a].GamerTag);
                            }
                        }
                    }
                }
            }
        }
    }
}
