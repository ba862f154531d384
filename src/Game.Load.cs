/*
 * The rest of the gameplay scene: Load builds the girl, the data, both reticles, the sounds and
 * the timers; Input steers the reticles and pauses; Check_Borders_for_Reticle keeps a reticle in
 * view.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;

partial class Game
{
    /// <summary>
    /// View units a reticle moves per Input call at full stick deflection.
    /// </summary>
    const float Reticle_Speed = 6;

    public override void Load()
    {
        base.Load();

        BG_1 = Add_Image("Game/InGame/BG_1", 0, 0);
        BG_2 = Add_Image("Game/InGame/BG_2", 0, 0);
        Facial_Expression = Add_Image("Game/InGame/Facial_Expression", 0, -300);
        BG_3 = Add_Image("Game/InGame/BG_3", 0, 0);

        Score_Keeper = new ScoreKeeper(this, Scene_Layer, "Game/InGame/Score");
        Girl_in_Danger = new Girl(this, Scene_Layer);

        // Fills every slot up to Memory_Data_Amount, so each array must hold at least that many
        // entries or the loop throws IndexOutOfRangeException.
        for (int i = 0; i < Memory_Data_Amount; i++)
            Memory_Data[i] = new MemoryData(this, Scene_Layer, Time_Manager);

        for (int i = 0; i < Malicious_Data_Amount; i++)
            Malicious_Data[i] = new MaliciousData(this, Scene_Layer, Time_Manager);

        Reticle_Mem = new MemoryReticle(this, Scene_Layer);
        // The two reticles start mirrored about the centre, memory on the left and malicious on
        // the right, matching the left and right sticks that steer them.
        Reticle_Mem.Body.Pos.X = -300;
        Reticle_Mal = new MaliciousReticle(this, Scene_Layer);
        Reticle_Mal.Body.Pos.X = 300;

        Time_Text = new Text("", 40);
        // With the view 1080 tall and centred on 0, y = -480 sits 60 units below the top edge.
        Time_Text.Body.Pos.Y = -480;
        Time_Text.Body.Add_to_Layer(Scene_Layer);

        Sound_HeartBeat = Load_SoundEffect("Game/InGame/Sound_HeartBeat");
        Sound_Mem_Hit_1 = Load_SoundEffect("Game/InGame/Sound_Mem_Hit_1");
        Sound_Mem_Hit_2 = Load_SoundEffect("Game/InGame/Sound_Mem_Hit_2");
        Sound_Mem_Hit_3 = Load_SoundEffect("Game/InGame/Sound_Mem_Hit_3");
        Sound_Mal_Hit_1 = Load_SoundEffect("Game/InGame/Sound_Mal_Hit_1");
        Sound_Mal_Hit_2 = Load_SoundEffect("Game/InGame/Sound_Mal_Hit_2");
        Sound_Mal_Hit_3 = Load_SoundEffect("Game/InGame/Sound_Mal_Hit_3");

        Multiplier_Timer = new Timer(Time_Manager);
        Multiplier_Timer.Set_Limit(TimeSpan.FromSeconds(10));

        DataSpeed_Delay = new Timer(Time_Manager);
        DataSpeed_Delay.Set_Limit(TimeSpan.FromSeconds(1));
        DataSpeed_Delay.TimeStep = TimerAction.Down;
        // A one-second countdown that repeats when it runs out, rather than stopping.
        DataSpeed_Delay.OnLimitReach = LimitAction.Repeat;

        HeartBeat_Delay = new Timer(Time_Manager);
        HeartBeat_Delay.TimeStep = TimerAction.Down;

        Trial_Timer = new Timer(Time_Manager);
        Trial_Timer.Set_Limit(TimeSpan.FromMinutes(3));
        // The trial's three-minute countdown.
        Trial_Timer.TimeStep = TimerAction.Down;
    }

    protected override void Input()
    {
        base.Input();

        // Steering and pausing both wait on AllowForInput.
        if (AllowForInput)
        {
            Vector2 left = Game_Scene.Player_in_Control.Controller.Get_LeftThumbstick();
            Vector2 right = Game_Scene.Player_in_Control.Controller.Get_RightThumbstick();

            // Stick Y is positive when pushed up, while view Y grows downwards, hence the
            // subtraction. For example, a left stick of (0.5, 1) moves the memory reticle +3 in X
            // and -6 in Y. Nothing here keeps the reticles in view; Check_Borders_for_Reticle does
            // that.
            Reticle_Mem.Body.Pos.X += left.X * Reticle_Speed;
            Reticle_Mem.Body.Pos.Y -= left.Y * Reticle_Speed;
            Reticle_Mal.Body.Pos.X += right.X * Reticle_Speed;
            Reticle_Mal.Body.Pos.Y -= right.Y * Reticle_Speed;

            // Start switches the mode to Pause, starts the game-mode fade-out, plays the forward
            // sound at the effects level and starts Delay_Timer.
            if (Game_Scene.Player_in_Control.Controller.Start_Down())
            {
                Game_Scene.Current_GameMode = GameScene.GameModes.Pause;
                Game_Scene.Fade_GameMode.Fade_State = Fader.Fade.FadeOut;
                Sound_Forward.Play(Game_Scene.Options_Settings.EffectLevel);
                Delay_Timer.Play();
            }
        }
    }

    void Check_Borders_for_Reticle(Reticle reticle)
    {
        // The margin is half of Get_Radius. For a Get_Radius of 129 it is 64.5, which keeps X
        // within -895.5..895.5 and Y within -475.5..475.5 of the 1920x1080 view centred on 0.
        float edge = reticle.Get_Radius() / 2;

        reticle.Body.Pos.X = MathHelper.Clamp(reticle.Body.Pos.X, -960 + edge, 960 - edge);
        reticle.Body.Pos.Y = MathHelper.Clamp(reticle.Body.Pos.Y, -540 + edge, 540 - edge);
    }
}
