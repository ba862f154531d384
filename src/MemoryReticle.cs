/*
 * Reticle made of four copies of the same texture in Body, three of which each get their own
 * repeating two-second timer that pulses them.
 */
using System;
using Microsoft.Xna.Framework;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;

class MemoryReticle : Reticle
{
    private Image[]
        Part = new Image[4];

    private Timer[] Reticle_Timer = new Timer[4];

    private GuidedPoint[]
        Scale_Path;

    public MemoryReticle(Scene scene, Layer scene_layer)
        : base(scene, scene_layer)
    {
        this.Part[3] = new Image(scene.Load_Texture2D("Game/InGame/Reticle_Mem"));
        this.Part[3].Add_to_Frame(this.Body);

        for (int a = 0; a < 3; a++)
        {
            this.Part[a] = new Image(scene.Load_Texture2D("Game/InGame/Reticle_Mem"));

            this.Part[a].Add_to_Frame(this.Body);

            Reticle_Timer[a] = new Timer(scene.Time_Manager);
            Reticle_Timer[a].Set_Limit(TimeSpan.FromSeconds(2));
            Reticle_Timer[a].Play();
            // Start offsets of .66 * a give 0, .66 and 1.32 seconds, spacing the three loops about
            // a third of the two-second cycle apart. LimitAction.Reset makes each loop restart
            // when it reaches its limit.
            Reticle_Timer[a].Set_Time(TimeSpan.FromSeconds(.66 * a));
            Reticle_Timer[a].OnLimitReach = LimitAction.Reset;
        }

        this.Scale_Path = new GuidedPoint[2];

        this.Scale_Path[0] = new GuidedPoint(1, 0, 0, 0);
        this.Scale_Path[1] = new GuidedPoint(0, 100, 0, 0);
    }

    /// <summary>
    /// Each of the three timed parts shrinks along Scale_Path as its timer runs, so the pulses
    /// close in on the centre one after another.
    /// </summary>
    public override void Update()
    {
        for (int a = 0; a < 3; a++)
        {
            float progress = Tool.GetPercent(Tool.GetMilliseconds(Reticle_Timer[a].Get_Time()), Tool.GetMilliseconds(Reticle_Timer[a].Get_Limit()));

            this.Part[a].Scl = Vector2.One * Tool.Path(progress, this.Scale_Path);
        }
    }
}
