/*
 * Menu button whose select animation is driven by Selection_Timer counting up or down, plus a
 * four-step selection state. Select and Deselect can be called every frame because they restart
 * the timer only from a settled state.
 */
using System;

using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

class Button
{
    public Frame Body;

    protected Frame Orb;

    protected Image Caption;

    private GuidedPoint[] Selection_Path;

    private Image
        Orb_Off,
        Orb_On;

    private Timer Selection_Timer;

    private enum SelectionState
    {
        Selecting,
        Selected,
        Deselecting,
        Deselected,
    }

    private SelectionState Selection_State = SelectionState.Deselected;

    /// <summary>
    /// A button on the layer at x, y: the orb at its left, then the caption image of that name.
    /// </summary>
    public Button(Scene scene, Layer scene_layer, string caption, float x, float y)
    {
        this.Body = new Frame();
        this.Body.Pos = new Vector3(x, y, 0);
        this.Body.Add_to_Layer(scene_layer);

        this.Orb = new Frame();
        this.Orb.Pos.X = -320;
        this.Orb.Add_to_Frame(this.Body);

        this.Orb_Off = new Image(scene.Load_Texture2D("Menu/Orb_Off"));
        this.Orb_Off.Add_to_Frame(this.Orb);

        this.Orb_On = new Image(scene.Load_Texture2D("Menu/Orb_On"));
        this.Orb_On.Add_to_Frame(this.Orb);

        this.Caption = new Image(scene.Load_Texture2D(caption));
        this.Caption.Add_to_Frame(this.Body);

        this.Selection_Path = new GuidedPoint[]
        {
            new GuidedPoint(0, 0, 0, 0),
            new GuidedPoint(1, 100, 0, 0)
        };

        this.Selection_Timer = new Timer(scene.Time_Manager);
        this.Selection_Timer.Set_Limit(TimeSpan.FromSeconds(.25f));
    }

    /// <summary>
    /// Settles Selecting at the timer's limit and Deselecting at zero, and lights the orb as far as
    /// the selection has gone.
    /// </summary>
    public virtual void Update()
    {
        if (this.Selection_State == SelectionState.Selecting && this.Selection_Timer.Get_Time() == this.Selection_Timer.Get_Limit())
        {
            this.Selection_State = SelectionState.Selected;
        }

        if (this.Selection_State == SelectionState.Deselecting && this.Selection_Timer.Get_Time() == TimeSpan.Zero)
        {
            this.Selection_State = SelectionState.Deselected;
        }

        float selection = Tool.Path(Tool.GetPercent(Tool.GetMilliseconds(this.Selection_Timer.Get_Time()), Tool.GetMilliseconds(this.Selection_Timer.Get_Limit())), this.Selection_Path);

        this.Orb_On.Opacity = selection;
        this.Orb_Off.Opacity = 1 - selection;
        this.Caption.Opacity = .5f + selection / 2;
    }

    /// <summary>
    /// From Deselected the timer restarts counting up. From Deselecting it only flips direction, so
    /// a half-finished deselect reverses in place. Selected stays Selected.
    /// </summary>
    public void Select()
    {
        this.Selection_Timer.TimeStep = TimerAction.Up;

        if (this.Selection_State == SelectionState.Deselected)
        {
            this.Selection_Timer.Play();
        }

        if (this.Selection_State != SelectionState.Selected)
        {
            this.Selection_State = SelectionState.Selecting;
        }
    }

    /// <summary>
    /// Mirror of Select: the timer restarts counting down only from Selected, and Deselected is
    /// left untouched.
    /// </summary>
    public void Deselect()
    {
        this.Selection_Timer.TimeStep = TimerAction.Down;

        if (this.Selection_State == SelectionState.Selected)
        {
            this.Selection_Timer.Play();
        }

        if (this.Selection_State != SelectionState.Deselected)
        {
            this.Selection_State = SelectionState.Deselecting;
        }
    }
}
