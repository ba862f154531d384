/*
 * Memory data is a cluster that spawns near the centre and travels outward. It is drawn with three
 * images whose timers loop over 2 seconds. The constructor sets its speed, points and the fade,
 * scale and second-layer paths, then calls Init and Move, so the cluster is placed as soon as it
 * is created.
 */
using System;
using Microsoft.Xna.Framework;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Services;

class MemoryData : DataCluster
{
    GuidedPoint[] ClusterScale_Path;
    GuidedPoint[] ClusterFade_Path;

    Image[] Part = new Image[4];
    Timer[] Cluster_Timer = new Timer[4];

    public MemoryData(Scene scene, Layer scene_layer, TimeManager time_manager)
        : base(scene, scene_layer, time_manager)
    {
        // Add Data Variables
        Point_Value = 1;
        // A Data_Speed of 800 gives a Move_Timer limit of about 4 to 8 seconds in the base Init.
        Data_Speed = 800;

        Fade_Path = new GuidedPoint[3]
        {
            new GuidedPoint(0,  0,  0,  0),
            new GuidedPoint(1,  20,  20,  20),
            new GuidedPoint(0,  80,  30,  0)
        };

        Scale_Path = new GuidedPoint[2]
        {
            new GuidedPoint(0, 0, 30, 0),
            new GuidedPoint(1, 100, 15, 0)
        };

        // Only three of the four part and timer slots are filled; the fourth stays null.
        for (int i = 0; i < 3; i++)
        {
            Part[i] = new Image(scene.Load_Texture2D("Game/InGame/Data"));
            this.Part[i].Add_to_Frame(this.Body);

            Cluster_Timer[i] = new Timer(scene.Time_Manager);
            Cluster_Timer[i].Set_Limit(TimeSpan.FromSeconds(2));
            Cluster_Timer[i].OnLimitReach = LimitAction.Loop;
            Cluster_Timer[i].Play();
        }

        // Offsetting the timers by 0, 0.5 and 1 second staggers the three looping images within
        // their 2-second cycle.
        Cluster_Timer[0].Set_Time(TimeSpan.FromSeconds(0));
        Cluster_Timer[1].Set_Time(TimeSpan.FromSeconds(0.5f));
        Cluster_Timer[2].Set_Time(TimeSpan.FromSeconds(1));


        //Second Layer Scale
        ClusterScale_Path = new GuidedPoint[3]
        {
            new GuidedPoint(0, 0, 40, 0),
            new GuidedPoint(1, 50, 10, 0),
            new GuidedPoint(0, 100, 40, 0)
        };

        //Second Layer Fade
        ClusterFade_Path = new GuidedPoint[3]
        {
            new GuidedPoint(0, 0, 0, 0),
            new GuidedPoint(1, 50, 10, 0),
            new GuidedPoint(0, 100, 0, 0)
        };

        // Init must run before Move so that the move paths exist when Move uses them.
        Init();
        Move();
    }

    protected override void Init()
    {
        base.Init();

        // The start lies on the line where the X and Y magnitudes sum to 200. For example, Y 50
        // gives X of plus or minus 150, which is then scaled by a factor between 0.66 and 1.
        Start.Y = Tool.Get_RandomNum(0, 200);
        float dist = Tool.Path(Tool.TweenValues(0, 1, Start.Y, (200)), Distance_Path);

        if (Tool.Get_RandomNum(1, 2) == 1) //Checks if it will spawn to the right or left
            Start.X = (200) - Start.Y;
        else
            Start.X = -((200) - Start.Y);

        Start.X *= Tool.TweenValues(0.66f, 1, dist, 1);
        Start.Y *= Tool.TweenValues(0.66f, 1, dist, 1);

        // The destination is four times the start, so the cluster moves outward from the centre.
        Destination.X = Start.X * 4;
        Destination.Y = Start.Y * 4;

        Move_Path_X = new GuidedPoint[2]
        {
            new GuidedPoint(Start.X, 0, 20, 0),
            new GuidedPoint(Destination.X, 100, 0, 0)
        };

        Move_Path_Y = new GuidedPoint[2]
        {
            new GuidedPoint(Start.Y, 0, 20, 0),
            new GuidedPoint(Destination.Y, 100, 0, 0)
        };
    }
}
