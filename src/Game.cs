/*
 * Runs one round of gameplay. Each active frame it advances the timers, checks reticle collisions,
 * scores, respawns and moves memory and malicious data, then colours the background and face from
 * the girl's data buildup. When the girl's system shuts down, or the trial clock reaches zero, it
 * stores the score and multiplier on the game scene and fades to the end-score mode. The Exiting
 * flag makes sure that hand-off happens only once.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using GameFrame;
using GameFrame.Controllers;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Services;

partial class Game : Menu
{
    // Constants
    const int Memory_Data_Amount = 3;
    const int Malicious_Data_Amount = 20;

    ScoreKeeper Score_Keeper;
    Text Time_Text;

    Image BG_1, BG_2, BG_3, Facial_Expression;
    public SoundEffect Sound_HeartBeat;
    public SoundEffect Sound_Mem_Hit_1, Sound_Mem_Hit_2, Sound_Mem_Hit_3;
    public SoundEffect Sound_Mal_Hit_1, Sound_Mal_Hit_2, Sound_Mal_Hit_3;

    Girl Girl_in_Danger;
    MemoryData[] Memory_Data = new MemoryData[Memory_Data_Amount];
    MaliciousData[] Malicious_Data = new MaliciousData[Malicious_Data_Amount];
    int Data_TopSpeed = 300;
    MemoryReticle Reticle_Mem;
    MaliciousReticle Reticle_Mal;

    Timer Multiplier_Timer;
    Timer DataSpeed_Delay;
    Timer HeartBeat_Delay;
    Timer Trial_Timer;

    bool Exiting = false;

    public Game(SceneManager scene_manager, string name)
        : base(scene_manager, name)
    { }

    public override void Update()
    {
        if (IsActive)
        {
            base.Update();

            // On the first active frame, the scene, speed-up and multiplier timers are started;
            // the trial timer starts only in trial mode.
            if (Init)
            {
                Scene_Timer.Play();
                DataSpeed_Delay.Play();
                Multiplier_Timer.Play();

                if (Guide.IsTrialMode)
                    Trial_Timer.Play();

                Init = false;
            }

            // When the multiplier timer reaches its limit, it is replayed and the score multiplier
            // goes up, so the multiplier grows once per timer period.
            if (Multiplier_Timer.Get_Time() == Multiplier_Timer.Get_Limit())
            {
                Multiplier_Timer.Play();
                Score_Keeper.Increase_Multiplier();
            }

            Input();
            Collision();
            Data();

            Reticle_Mem.Update();
            Reticle_Mal.Update();
            Girl_in_Danger.Update(Game_Scene.Options_Settings.Rumble);

            Score_Keeper.Update();

            Game_Scene.GameScreen.BG_Color.r = Girl_in_Danger.Get_Color_R();
            Game_Scene.GameScreen.BG_Color.g = Girl_in_Danger.Get_Color_G();
            Game_Scene.GameScreen.BG_Color.b = Girl_in_Danger.Get_Color_B();

            BG_2.Color.r = Girl_in_Danger.Get_Color_R();
            BG_2.Color.g = Girl_in_Danger.Get_Color_G();
            BG_2.Color.b = Girl_in_Danger.Get_Color_B();

            // The red channel stays at 1 while green and blue move from 1 toward 0.85 as buildup
            // nears its limit, tinting the face and the first background red.
            Facial_Expression.Color.r = Tool.TweenValues(1, 1, Girl_in_Danger.Get_DataBuildup(), Girl_in_Danger.Get_DataLimit());
            Facial_Expression.Color.g = Tool.TweenValues(1, 0.85f, Girl_in_Danger.Get_DataBuildup(), Girl_in_Danger.Get_DataLimit());
            Facial_Expression.Color.b = Tool.TweenValues(1, 0.85f, Girl_in_Danger.Get_DataBuildup(), Girl_in_Danger.Get_DataLimit());

            BG_1.Color.r = Tool.TweenValues(1, 1, Girl_in_Danger.Get_DataBuildup(), Girl_in_Danger.Get_DataLimit());
            BG_1.Color.g = Tool.TweenValues(1, 0.85f, Girl_in_Danger.Get_DataBuildup(), Girl_in_Danger.Get_DataLimit());
            BG_1.Color.b = Tool.TweenValues(1, 0.85f, Girl_in_Danger.Get_DataBuildup(), Girl_in_Danger.Get_DataLimit());

            // Opacity follows the momentary buildup on a 0 to 100 scale, fading the face and the
            // third background in.
            Facial_Expression.Opacity = Tool.TweenValues(0, 1, Girl_in_Danger.Get_MomentaryDataBuildup(), 100);
            BG_3.Opacity = Tool.TweenValues(0, 1, Girl_in_Danger.Get_MomentaryDataBuildup(), 100);

            // Exiting stops later frames from overwriting the score data or restarting the fade
            // after the first exit.
            if (Exiting == false && Girl_in_Danger.System_Has_Shutdown())
            {
                Game_Scene.Current_GameMode = GameScene.GameModes.EndScore;
                Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                Game_Scene.Current_ScoreData.Points = Score_Keeper.Get_Score();
                Game_Scene.Current_ScoreData.Multiplier = Score_Keeper.Get_Multiplier();

                Exiting = true;
            }

            if (Guide.IsTrialMode)
            {
                if (Exiting == false && Trial_Timer.Get_Time() == TimeSpan.FromSeconds(0))
                {
                    Game_Scene.Current_GameMode = GameScene.GameModes.EndScore;
                    Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;

                    Game_Scene.Current_ScoreData.Points = Score_Keeper.Get_Score();
                    Game_Scene.Current_ScoreData.Multiplier = Score_Keeper.Get_Multiplier();

                    Exiting = true;
                }

                if (Exiting == false)
                {
                    // Seconds below 10 get a leading zero, so 1 minute 5 seconds shows as "1:05".
                    if (Trial_Timer.Get_Time().Seconds < 10)
                        Time_Text.Set_Text("Trial Time Left - " + Trial_Timer.Get_Time().Minutes + ":0" + Trial_Timer.Get_Time().Seconds);
                    else
                        Time_Text.Set_Text("Trial Time Left - " + Trial_Timer.Get_Time().Minutes + ":" + Trial_Timer.Get_Time().Seconds);
                }
            }
            else
            {
                Time_Text.Body.IsActive = false;
            }

            // Each time the heartbeat delay reads zero, the sound plays again and the next
            // interval is recomputed. The interval shrinks from 3 seconds with no buildup to 0.5
            // seconds at the buildup limit, so the heartbeat quickens as the danger rises.
            if (HeartBeat_Delay.Get_Time() == TimeSpan.FromSeconds(0))
            {
                float heart_limit = Tool.TweenValues(3, 0.5f, Girl_in_Danger.Get_DataBuildup(), Girl_in_Danger.Get_DataLimit());
                HeartBeat_Delay.Set_Limit(TimeSpan.FromSeconds(heart_limit));
                HeartBeat_Delay.Play();
                Sound_HeartBeat.Play(Game_Scene.Options_Settings.EffectLevel);
            }
        }
    }

    void Collision()
    {
        // The border and reticle checks run twice each frame. Each kind of reticle only tests the
        // data of its own kind.
        for (int i = 0; i < 2; i++)
        {
            Check_Borders_for_Reticle(Reticle_Mem);
            Check_Borders_for_Reticle(Reticle_Mal);

            for (int j = 0; j < Malicious_Data_Amount; j++)
            Malicious_Data[j].Check_For_Reticle(Reticle_Mal);

            for (int j = 0; j < Memory_Data_Amount; j++)
                Memory_Data[j].Check_For_Reticle(Reticle_Mem);
        }
    }

    void Data()
    {
        // Only the first malicious cluster is compared with the top speed, because every malicious
        // cluster is decremented together. They all stop once that one equals Data_TopSpeed.
        if (DataSpeed_Delay.Get_Time() == TimeSpan.FromSeconds(0) && Malicious_Data[0].Get_DataSpeed() != Data_TopSpeed)
            for (int i = 0; i < Malicious_Data_Amount; i++)
                Malicious_Data[i].Increase_Data_Speed();

        for (int i = 0; i < Memory_Data_Amount; i++)
        {
            if (Memory_Data[i].Is_Hit() == true)
            {
                // Memory hits add their point value to the score and respawn the cluster. One of
                // three hit sounds plays at a quarter of the effect level.
                Score_Keeper.Increase_Score(Memory_Data[i].Destroy());
                switch (Tool.Get_RandomNum(0, 2))
                {
                    case 0:
                        Sound_Mem_Hit_1.Play(Game_Scene.Options_Settings.EffectLevel * 0.25f);
                        break;
                    case 1:
                        Sound_Mem_Hit_2.Play(Game_Scene.Options_Settings.EffectLevel * 0.25f);
                        break;
                    case 2:
                        Sound_Mem_Hit_3.Play(Game_Scene.Options_Settings.EffectLevel * 0.25f);
                        break;
                }
            }

            Memory_Data[i].Move();
        }

        for (int i = 0; i < Malicious_Data_Amount; i++)
        {
            if (Malicious_Data[i].Is_Hit() == true)
            {
                // Malicious hits respawn the cluster, but the returned points are discarded, so
                // they add nothing to the score.
                Malicious_Data[i].Destroy();
                switch (Tool.Get_RandomNum(0, 2))
                {
                    case 0:
                        Sound_Mal_Hit_1.Play(Game_Scene.Options_Settings.EffectLevel * 0.25f);
                        break;
                    case 1:
                        Sound_Mal_Hit_2.Play(Game_Scene.Options_Settings.EffectLevel * 0.25f);
                        break;
                    case 2:
                        Sound_Mal_Hit_3.Play(Game_Scene.Options_Settings.EffectLevel * 0.25f);
                        break;
                }
            }

            // Malicious data moves with the girl passed in, unlike memory data.
            Malicious_Data[i].Move(Girl_in_Danger);
        }
    }
}
