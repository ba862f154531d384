/*
 * Holds the user's settings as a serializable SavedData record: effect and music volume, overscan,
 * screen positioning and rumble. They default to full levels and a centred position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;
using GameFrame.Nodes.Devices;

[Serializable]
public class OptionsData:SavedData
{
    public float EffectLevel = 1;
    public float MusicLevel = 1;
    public float OverscanAmount = 1;
    public float Positioning_X = .5f;
    public float Positioning_Y = .5f;
    public float Rumble = 1;
}
