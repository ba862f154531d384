/*
 * Base aiming reticle: a Body frame added to the given layer at half opacity, with a fixed radius
 * of 129 read through Get_Radius. Update does nothing here and is meant to be overridden by
 * subclasses.
 */
using GameFrame;
using GameFrame.Nodes;
using GameFrame.Nodes.Elements;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

class Reticle
{
    public Frame Body = new Frame();

    private float Radius = 129;

    public Reticle(Scene scene, Layer scene_layer)
    {
        this.Body.Add_to_Layer(scene_layer);
        this.Body.Opacity = .5f;
    }

    public virtual void Update()
    {
    }

    public float Get_Radius() { return this.Radius; }
}
