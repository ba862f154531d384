/*
 * A data cluster is a reusable target attached to a scene layer. It is moved by a timer, hit when
 * it overlaps a reticle, and recycled by Destroy. Subclasses set Data_Speed, Point_Value and their
 * paths, and override Init to choose a new start and destination; Destroy reruns Init, so one
 * object serves for every respawn.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Services;

partial class DataCluster
{
    public Frame Body = new Frame();

    bool Destroyed = false;
    float Radius = 129;

    protected Vector2 Start;
    protected Vector2 Destination;
    protected GuidedPoint[] Move_Path_X;
    protected GuidedPoint[] Move_Path_Y;
    protected GuidedPoint[] Fade_Path;
    protected GuidedPoint[] Scale_Path;
    protected GuidedPoint[] Distance_Path;
    protected int Data_Speed;
    protected Timer Move_Timer;
    protected int Point_Value;

    public DataCluster(Scene scene, Layer scene_layer, TimeManager time_manager)
    {
        Body.Add_to_Layer(scene_layer);
        Move_Timer = new Timer(time_manager);
        // This two-second limit applies only until Init replaces it with a speed-based limit.
        Move_Timer.Set_Limit(TimeSpan.FromSeconds(2));
        Move_Timer.OnLimitReach = LimitAction.Reset;
    }

    protected virtual void Init()
    {
        Destroyed = false;
        Distance_Path = new GuidedPoint[3]
        {
            new GuidedPoint(0, 0, 0, 0),
            new GuidedPoint(1, 50, 0, 0),
            new GuidedPoint(0, 50, 0, 0)
        };
        // The limit is a random value between Data_Speed/2 and Data_Speed, scaled by 0.01 into
        // seconds. For example, Data_Speed 800 gives roughly 4 to 8 seconds, so a lower Data_Speed
        // means faster travel.
        Move_Timer.Set_Limit(TimeSpan.FromSeconds(Tool.Get_RandomNum((Data_Speed / 2), Data_Speed) * 0.01f));
        Move_Timer.Play();
    }

    public virtual void Move()
    {
        Move_Data();
    }

    public virtual void Move(Girl girl_in_danger)
    {
        Move_Data();
    }

    public void Hit()
    {
        Destroyed = true;
    }

    public bool Is_Hit()
    {
        return Destroyed;
    }

    public int Destroy()
    {
        // The point value is captured before Init runs, so the caller still gets the score of the
        // cluster that was hit.
        int point_value = Point_Value;
        Init();
        return point_value;
    }

    public float Get_Radius()
    {
        return this.Radius;
    }

    public void Increase_Data_Speed()
    {
        // Decrementing Data_Speed shortens future timer limits, which is why this speeds the data
        // up.
        this.Data_Speed--;
    }

    public int Get_DataSpeed()
    {
        return this.Data_Speed;
    }

    public void Check_For_Reticle(Reticle reticle)
    {
        float distance = Vector3.Distance(reticle.Body.Pos, this.Body.Pos);
        // The cluster counts as hit when the centre distance is below half the sum of both radii.
        // With this cluster's radius of 129, its share is 64.5.
        float r1 = (reticle.Get_Radius() / 2) + (this.Get_Radius() / 2);

        if ((distance - r1) < 0)
        {
            this.Hit();
        }
    }
}
