/*
 * Tracks a build-up counter that rises with each Add_to_DataBuildup call, plus the controller
 * rumble and colour that follow it. Update is called with a rumble scale. It lets the short-term
 * counter decay and latches SystemShutdown once DataBuildup reaches DataLimit. It then sets the
 * gamepad motors from a path driven by Rumble_Timer.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameFrame;
using GameFrame.Nodes;

class Girl
{

    int DataBuildup;
    int Momentary_DataBuildup;
    int DataLimit = 100;
    bool SystemShutdown;

    Frame Body = new Frame();

    Timer DataDisipator_Timer;
    Timer Rumble_Timer;

    Color ColorState = new Color(0, 0, 255);

    Controller PlayerController;

    GuidedPoint[] Rumble_Path;

    public Girl(Scene scene, Layer scene_layer)
    {
        PlayerController = scene.Player_Manager.Player_1.Controller;

        Rumble_Path = new GuidedPoint[]
        {
            new GuidedPoint(
                0 , //y
                0 , //x * from point
                0 , //y * from point
                0) , //z degrees

            new GuidedPoint(
                1 , //y
                50 , //x * from point
                30 , //y * from point
                20) , //z degrees

            new GuidedPoint(
                0 , //y
                50 , //x * from point
                0 , //y * from point
                0) , //z degrees
        };

        DataDisipator_Timer = new Timer(scene.Time_Manager);
        DataDisipator_Timer.Set_Limit(TimeSpan.FromSeconds(1));
        DataDisipator_Timer.OnLimitReach = GameFrame.LimitAction.Repeat;
        DataDisipator_Timer.Play();

        Rumble_Timer = new Timer(scene.Time_Manager);
        Rumble_Timer.Set_Limit(TimeSpan.FromSeconds(.25));
        Rumble_Timer.OnLimitReach = GameFrame.LimitAction.Reverse;
    }

    public void Update(float rumble)
    {
        // Each hit adds 30 here and Update takes 1 away per call, so one hit lasts 30 Updates. The
        // value never goes below 0.
        Momentary_DataBuildup --;

        if (Momentary_DataBuildup < 0)
            Momentary_DataBuildup = 0;

        // Shutdown is latched: nothing in this class clears it, and DataBuildup is then held at
        // DataLimit.
        if (DataBuildup >= DataLimit)
            SystemShutdown = true;

        if (DataBuildup > DataLimit)
        {
            DataBuildup = DataLimit;
        }

        float Rumble_Progress = Tool.TweenValues(0f, 1f, Tool.GetMilliseconds(Rumble_Timer.Get_Time()), Tool.GetMilliseconds(Rumble_Timer.Get_Limit()));

        // The two values split the pulse by build-up. One uses the share of headroom left, the
        // other the share used: at DataBuildup 25 of 100, Left gets the 75 share and Right the 25
        // share. Both are then scaled by rumble.
        float Vibration_Left = Tool.Path(Rumble_Progress, Rumble_Path) * Tool.GetPercent(DataLimit - DataBuildup, DataLimit);
        float Vibration_Right = Tool.Path(Rumble_Progress, Rumble_Path) * Tool.GetPercent(DataBuildup, DataLimit);

        GamePad.SetVibration(PlayerController.Index, Vibration_Right * rumble, Vibration_Left * rumble);
    }

    public bool System_Has_Shutdown()
    {
        return SystemShutdown;
    }

    public int Get_DataBuildup()
    {
        return DataBuildup;
    }

    public int Get_MomentaryDataBuildup()
    {
        return Momentary_DataBuildup;
    }
    
    public int Get_DataLimit()
    {
        return DataLimit;
    }

    /// <summary>
    /// Each channel comes back as its share of 255, for use as a 0 to 1 colour component.
    /// </summary>
    public float Get_Color_R()
    {
        return Tool.GetPercent(ColorState.R, 255);
    }

    public float Get_Color_G()
    {
        return Tool.GetPercent(ColorState.G, 255);
    }

    public float Get_Color_B()
    {
        return Tool.GetPercent(ColorState.B, 255);
    }

    public void Add_to_DataBuildup()
    {
        DataBuildup ++;
        Momentary_DataBuildup += 30;

        // Colour moves from blue toward red as DataBuildup nears DataLimit; green stays 0.
        ColorState.R = (byte)Tool.TweenValues(0, 255, DataBuildup, DataLimit);
        ColorState.B = (byte)Tool.TweenValues(255, 0, DataBuildup, DataLimit);

        Rumble_Timer.Play();
    }

}
