/*
 * Reticle of two crossed parts in the half-opaque Body frame, turned in opposite directions along
 * Rotation_Path by a repeating two-second timer.
 */
using System;
using Microsoft.Xna.Framework;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;

class MaliciousReticle : Reticle
{
    private Image[]
        Part;

    private Timer
        Reticle_Timer;

    private GuidedPoint[]
        Rotation_Path;

    public MaliciousReticle(Scene scene, Layer scene_layer)
        : base(scene, scene_layer)
    {
        this.Part = new Image[2];

        for (int a = 0; a < 2; a++)
        {
            this.Part[a] = new Image(scene.Load_Texture2D("Game/InGame/Reticle_Mal"));
            this.Part[a].Add_to_Frame(this.Body);
        }

        this.Reticle_Timer = new Timer(scene.Time_Manager);
        this.Reticle_Timer.Set_Limit(TimeSpan.FromSeconds(2));
        this.Reticle_Timer.OnLimitReach = LimitAction.Reset;
        this.Reticle_Timer.Play();

        this.Rotation_Path = new GuidedPoint[2];

        this.Rotation_Path[0] = new GuidedPoint(0, 0, 0, 0);
        this.Rotation_Path[1] = new GuidedPoint(MathHelper.TwoPi, 100, 0, 0);
    }

    public override void Update()
    {
        float progress = Tool.GetPercent(Tool.GetMilliseconds(this.Reticle_Timer.Get_Time()), Tool.GetMilliseconds(this.Reticle_Timer.Get_Limit()));

        this.Part[0].Rot = Tool.Path(progress, this.Rotation_Path);
        this.Part[1].Rot = -this.Part[0].Rot;
    }
}
