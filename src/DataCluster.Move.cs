/*
 * The cluster's run: Body follows the move paths by Move_Timer's progress, scaled and faded along
 * its paths; a run that ends starts a new one.
 */
using Microsoft.Xna.Framework;
using GameFrame;

partial class DataCluster
{
    void Move_Data()
    {
        float progress = Tool.GetPercent(Tool.GetMilliseconds(Move_Timer.Get_Time()), Tool.GetMilliseconds(Move_Timer.Get_Limit()));

        Body.Pos.X = Tool.Path(progress, Move_Path_X);
        Body.Pos.Y = Tool.Path(progress, Move_Path_Y);
        Body.Scl = Vector2.One * Tool.Path(progress, Scale_Path);
        Body.Opacity = Tool.Path(progress, Fade_Path);

        if (Move_Timer.Get_Time() == Move_Timer.Get_Limit())
            Init();
    }
}
