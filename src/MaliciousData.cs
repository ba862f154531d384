/*
 * Malicious data spawns far out and travels inward. Each respawn places its start on the line
 * where the sum of the X and Y magnitudes is 2000, then moves it toward 7.5% of that position.
 */
using Microsoft.Xna.Framework;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Services;

partial class MaliciousData : DataCluster
{
    Image[] Part;

    protected override void Init()
    {
        base.Init();

        Start.Y = Tool.Get_RandomNum(0, 2000);
        float dist = Tool.Path(Tool.TweenValues(0, 1, Start.Y, (2000)), Distance_Path);

        if (Tool.Get_RandomNum(1, 2) == 1) //Checks if it will spawn to the right or left
            Start.X = (2000) - Start.Y;
        else
            Start.X = -((2000) - Start.Y);

        Start.X *= Tool.TweenValues(0.66f, 1, dist, 1);
        Start.Y *= Tool.TweenValues(0.66f, 1, dist, 1);

        // The destination is the start scaled by 0.075, so the cluster ends close to the centre.
        Destination.X = Start.X * 0.075f;
        Destination.Y = Start.Y * 0.075f;

        Move_Path_X = new GuidedPoint[2]
        {
            new GuidedPoint(Start.X, 0, 0, 0),
            new GuidedPoint(Destination.X, 100, 20, 0)
        };

        Move_Path_Y = new GuidedPoint[2]
        {
            new GuidedPoint(Start.Y, 0, 0, 0),
            new GuidedPoint(Destination.Y, 100, 20, 0)
        };
    }
}
