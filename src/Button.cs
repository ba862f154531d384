/*
 * Menu button whose select animation is driven by Selection_Timer counting up or down, plus a
 * four-step selection state. Select and Deselect can be called every frame because they restart
 * the timer only from a settled state.
 */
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

    private SelectionState Selection_State;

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
