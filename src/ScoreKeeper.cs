/*
 * Holds the running score and multiplier, each with a copy taken by Update. Between Update calls
 * the Previous fields show the values as they were at the last Update.
 */
using Microsoft.Xna.Framework.Graphics;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;

class ScoreKeeper
{
    int CurrentScore;
    int PreviousScore;

    int CurrentMultiplier = 1;
    int PreviousMultiplier = 1;

    /// <summary>
    /// The arguments are not used.
    /// </summary>
    public ScoreKeeper(Scene scene, Layer scene_layer, string texture_name)
    {
        
    }

    public void Update()
    {
        PreviousScore = CurrentScore;
        PreviousMultiplier = CurrentMultiplier;
    }

    #region Score
    public int Get_Score()
    {
        return CurrentScore;
    }

    public void Increase_Score(int points)
    {
        CurrentScore = CurrentScore + (points);
    }

    public void Decrease_Score(int points)
    {
        CurrentScore = CurrentScore - points;

        // Score never drops below 0 and the multiplier never below 1. Increases have no upper
        // bound.
        if (CurrentScore < 0)
            CurrentScore = 0;
    }
    #endregion
    #region Multiplier
    public int Get_Multiplier()
    {
        return CurrentMultiplier;
    }

    public void Increase_Multiplier()
    {
        CurrentMultiplier++;
    }

    public void Decrease_Multiplier()
    {
        CurrentMultiplier--;

        if (CurrentMultiplier < 1)
            CurrentMultiplier = 1;
    }
    #endregion
}
