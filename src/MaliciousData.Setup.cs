/*
 * Malicious data: a cluster that flies in from far out towards the girl. A run that ends reaches
 * her and adds to her data build-up before the next run.
 */
using Microsoft.Xna.Framework;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Services;

partial class MaliciousData
{
    public MaliciousData(Scene scene, Layer scene_layer, TimeManager time_manager)
        : base(scene, scene_layer, time_manager)
    {
        Point_Value = 1;
        Data_Speed = 600;

        Fade_Path = new GuidedPoint[2]
        {
            new GuidedPoint(0, 0, 0, 0),
            new GuidedPoint(1, 20, 0, 0)
        };

        Scale_Path = new GuidedPoint[2]
        {
            new GuidedPoint(1, 0, 0, 0),
            new GuidedPoint(0.5f, 100, 0, 0)
        };

        Part = new Image[2];
        for (int i = 0; i < 2; i++)
        {
            Part[i] = new Image(scene.Load_Texture2D("Game/InGame/Malicious_Data"));
            Part[i].Rot = i * MathHelper.PiOver4;
            Part[i].Add_to_Frame(this.Body);
        }

        Init();
        Move();
    }

    public override void Move(Girl girl_in_danger)
    {
        if (Move_Timer.Get_Time() == Move_Timer.Get_Limit())
            girl_in_danger.Add_to_DataBuildup();

        base.Move(girl_in_danger);
    }
}
