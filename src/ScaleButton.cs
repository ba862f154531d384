/*
 * A Button with a 20-segment meter for a value from 0 to 100 in steps of 5. Increment_Scale and
 * Decrement_Scale move the value and clamp it. Set_Scale_Value and Get_Scale_Value convert to and
 * from a 0 to 1 fraction. Update lights one bar per 5 points and shows dots for the rest.
 */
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

class ScaleButton : Button
{
    int Scale_Value;

    Frame Scale;

    Image[] Bars;
    Image[] Dots;
    int Scale_Limit = 100;

    public ScaleButton(Scene scene, Layer scene_layer, string caption, float x, float y)
        : base(scene, scene_layer, caption, x, y)
    {
        Scale = new Frame();
        Scale.Pos.X = 520;
        Scale.Add_to_Frame(Body);

        Bars = new Image[20];
        Dots = new Image[20];
        for (int a = 0; a < 20; a++)
        {
            Bars[a] = new Image(scene.Load_Texture2D("Menu/Scale_Bar"));
            // Spacing of 24 centred on Scale: index 0 sits at -228, index 19 at 228.
            Bars[a].Pos.X = (a - 9.5f) * 24;
            Bars[a].Add_to_Frame(Scale);

            Dots[a] = new Image(scene.Load_Texture2D("Menu/Scale_Dot"));
            Dots[a].Pos.X = Bars[a].Pos.X;
            Dots[a].Add_to_Frame(Scale);
        }
    }

    public override void Update()
    {
        base.Update();

        for (int a = 0; a < 20; a++)
        {
            // Integer division: a value of 35 lights bars 0 to 6 and shows dots from 7 on.
            if (a < (Scale_Value / 5))
            {
                Bars[a].IsActive = true;
                Dots[a].IsActive = false;
            }
            else
            {
                Bars[a].IsActive = false;
                Dots[a].IsActive = true;
            }
        }

        Scale.Opacity = Tool.Get_RandomNum(75, 100) * 0.01f;
    }

    public void Increment_Scale()
    {
        Scale_Value = Scale_Value + 5;
        if (Scale_Value > Scale_Limit)
            Scale_Value = Scale_Limit;
    }

    public void Decrement_Scale()
    {
        Scale_Value = Scale_Value - 5;
        if (Scale_Value < 0)
            Scale_Value = 0;
    }

    public float Get_Scale_Value()
    {
        return Scale_Value * 0.01f;
    }

    public float Get_Scale_Limit()
    {
        return Scale_Limit * 0.01f;
    }

    public void Set_Scale_Value(float amount)
    {
        if (amount < 0)
            amount = 0;
        if (amount > 1)
            amount = 1;

        // Truncates: 0.237 becomes 23, which shows 4 bars. Later steps of 5 then go to 28 or 18
        // rather than multiples of 5.
        amount = amount * Scale_Limit;
        Scale_Value = (int)amount;
    }

}
