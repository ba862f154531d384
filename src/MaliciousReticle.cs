/*
 * Reticle variant whose constructor only runs the base setup, leaving the half-opaque Body frame
 * empty.
 */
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
    }
}
