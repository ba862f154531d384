/*
 * High-score screen showing up to 15 saved ScoreData entries as three pages of five, picked with
 * three buttons. Load reads the entries from the Scores storage container or fills defaults, then
 * sorts them highest first. It then builds one frame per page holding rank, gamertag and points
 * rows. Update shows only the selected page; Input moves the selection and returns to Main on B.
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

class Scores : Menu
{
    /*frames*/
    Frame ScoreFrame = new Frame();
    Frame[] ScoreLists = new Frame[3];
    Frame[,] ScoreInfo = new Frame[3,5];
    Image BG;

    /*text boxes*/
    Text[,] Rank = new Text[3,5];
    Text[,] GamerTag = new Text[3,5];
    Text[,] Points = new Text[3,5];

    /*variables*/
    int Selected_Button = 0;

    /// <summary>
    /// Load_Scores fills every slot before Sort_Scores reads Points, so no entry is null when the
    /// rows are built.
    /// </summary>
    ScoreData[] Score_Data = new ScoreData[15];

    Button[] Buttons = new Button[3];

    public Scores(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    {  
    }

    public override void Load()
    {
        base.Load();

        BG = Add_Image("Menu/BG", 0, 0);
        ScoreFrame.Pos.X = 250;
        ScoreFrame.Add_to_Layer(Scene_Layer);

        string[] captions = { "Scores/Button_1to5", "Scores/Button_6to10", "Scores/Button_11to15" };
        for (int a = 0; a < 3; a++)
            Buttons[a] = new Button(this, Scene_Layer, captions[a], -550, -150 + a * 150);

        Load_Scores();
        Sort_Scores();

        // Three lists of five, each row showing rank, gamertag and points.
        for (int a = 0; a < 3; a++)
        {
            ScoreLists[a] = new Frame();
            ScoreLists[a].Add_to_Frame(ScoreFrame);

            for (int b = 0; b < 5; b++)
            {
                // Slot a * 5 + b maps page and row into the sorted array: page 1, row 2 is slot 7,
                // shown as rank 8.
                ScoreData score = Score_Data[a * 5 + b];

                ScoreInfo[a, b] = new Frame();
                // Rows run from y -300 to 300, 150 apart. Rank sits at x -350 and points at x 350
                // inside each row.
                ScoreInfo[a, b].Pos.Y = -300 + b * 150;
                ScoreInfo[a, b].Add_to_Frame(ScoreLists[a]);

                Rank[a, b] = new Text((a * 5 + b + 1).ToString(), 50);
                Rank[a, b].Body.Pos.X = -350;
                GamerTag[a, b] = new Text(score.GamerTag, 50);
                Points[a, b] = new Text(score.Points.ToString(), 50);
                Points[a, b].Body.Pos.X = 350;

                Rank[a, b].Body.Add_to_Frame(ScoreInfo[a, b]);
                GamerTag[a, b].Body.Add_to_Frame(ScoreInfo[a, b]);
                Points[a, b].Body.Add_to_Frame(ScoreInfo[a, b]);
            }
        }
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

            for (int a = 0; a < 3; a++)
            {
                Buttons[a].Update();

                if (a == Selected_Button)
                {
                    Buttons[a].Select();
                    // Only the selected page's list is active, so one page of five shows at a
                    // time.
                    ScoreLists[a].IsActive = true;
                }
                else
                {
                    Buttons[a].Deselect();
                    ScoreLists[a].IsActive = false;
                }                

                ScoreLists[a].Opacity = Tool.Get_RandomNum(75, 100) * 0.01f;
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
                Selected_Button --;
                if (Selected_Button >= 0)
                    Sound_MoveUp.Play(Game_Scene.Options_Settings.EffectLevel);
                Delay_Timer.Play();
            }

            if (Game_Scene.Player_in_Control.Controller.DPadDown_Down() ||
                Game_Scene.Player_in_Control.Controller.LeftThumbstickDown_Down())
            {
                Selected_Button ++;
                // Same range rule as the clamps below: the sound plays only when the new index is
                // still 0 to 2.
                if (Selected_Button <= 2)
                    Sound_MoveDown.Play(Game_Scene.Options_Settings.EffectLevel);

                Delay_Timer.Play();
            }

            if (Selected_Button < 0)
                Selected_Button = 0;

            if (Selected_Button > 2)
                Selected_Button = 2;

            if (Game_Scene.Player_in_Control.Controller.B_Down())
            {
                Game_Scene.Current_GameMode = GameScene.GameModes.Main;
                Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;
                Sound_Backward.Play(Game_Scene.Options_Settings.EffectLevel);
                Delay_Timer.Play();
            }
        }
    }

    void Load_Scores()
    {
        // Defaults fill every slot unless storage is present and connected and the Scores
        // container holds files.
        if (Storage_Manager.General_Storage != null)
        {
            if (Storage_Manager.General_Storage.IsConnected == true)
            {
                Storage_Manager.Set_Container("Scores");
                string[] file_names = Storage_Manager.Get_Files();

                if (file_names.Length > 0)
                {
                    object[] scores = Storage_Manager.Load(typeof(ScoreData), file_names);

                    // Only the first 15 objects are kept, in the order Load returns them. Missing
                    // slots become NoData with 0 points, and sorting happens afterwards.
                    for (int a = 0; a < 15; a++)
                    {
                        if (a < scores.Length)
                            Score_Data[a] = (ScoreData)scores[a];
                        else
                            Load_Default_Score(a);
                    }
                }
                else
                    Load_Default_Scores();
            }
            else
                Load_Default_Scores();
        }
        else
            Load_Default_Scores();
    }
    public void Load_Default_Score(int element)
    {
        Score_Data[element] = new ScoreData();
        Score_Data[element].GamerTag = "NoData";
        Score_Data[element].Points = 0;
    }
    public void Load_Default_Scores()
    {
        for (int a = 0; a < 15; a++)
        {
            Score_Data[a] = new ScoreData();
            Score_Data[a].GamerTag = "NoData";
            Score_Data[a].Points = 0;
        }
    }
    public void Sort_Scores()
    {
        // Selection sort, highest Points first. For each slot a, the largest remaining entry is
        // found and, when the scan reaches the last slot, swapped into a. With points 3, 7, 5 this
        // gives 7, 3, 5 after slot 0 and 7, 5, 3 after slot 1.
        for (int a = 0; a < Score_Data.Length; a++)
        {
            int Max = a;

            for (int b = a; b < Score_Data.Length; b++)
            {
                // Strict > keeps the first of equal scores as Max, so equal entries are not
                // swapped with each other.
                if (Score_Data[b].Points > Score_Data[Max].Points)
                    Max = b;

                if (b == Score_Data.Length - 1)
                {
                    if (a != Max)
                    {
                        ScoreData Temp = Score_Data[a];
                        Score_Data[a] = Score_Data[Max];
                        Score_Data[Max] = Temp;
                    }
                }
            }
        }
    }
}
