/*
 * One saved high-score entry, a gamertag and its points, serialized through SavedData.
 */
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Nodes.Devices;

[Serializable]
public class ScoreData:SavedData
{
    public string GamerTag = "";
    public int Points = 0;
}
