// Stand-in for the GameFrame engine's scene nodes (the engine is not on any registry): frames hold
// images, texts and other frames; a scene's layer holds its frames; cameras keep their settings.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using FontStashSharp;

namespace GameFrame.Nodes
{
    public class ColorRGB
    {
        public float r = 1, g = 1, b = 1;
    }

    public class Layer
    {
        public bool IsActive = true;
        public List<Frame> Frames = new List<Frame>();
    }

    public class Frame
    {
        public Vector3 Pos;
        public Vector2 Scl = Vector2.One;
        public float Rot;
        public float Opacity = 1;
        public bool IsActive = true;
        public ColorRGB Color = new ColorRGB();
        public List<Frame> Frames = new List<Frame>();

        public void Add_to_Layer(Layer layer) { layer.Frames.Add(this); }

        public void Add_to_Frame(Frame frame) { frame.Frames.Add(this); }

        /// <summary>Draws this frame and its children, placed by the parent's position, scale and rotation.</summary>
        internal void Draw(SpriteBatch batch, Vector2 origin, Vector2 scale, float rotation, float opacity)
        {
            if (!IsActive)
                return;

            Vector2 position = origin + Vector2.Transform(new Vector2(Pos.X, Pos.Y) * scale, Matrix.CreateRotationZ(rotation));
            scale *= Scl;
            rotation += Rot;
            opacity *= Opacity;

            Draw_Self(batch, position, scale, rotation, new Color(Color.r, Color.g, Color.b, opacity));
            foreach (Frame frame in Frames)
                frame.Draw(batch, position, scale, rotation, opacity);
        }

        internal virtual void Draw_Self(SpriteBatch batch, Vector2 position, Vector2 scale, float rotation, Color color) { }
    }

    public class Camera
    {
        public class Area
        {
            public int Width, Height;
            public Vector3 Pos;
            public Vector2 Pos_Cntr, Scl = Vector2.One, Scl_Cntr;
        }

        public class Render_Settings
        {
            public float Opacity = 1;
            public Camera Target;

            public void Add_to_Camera(Camera camera) { Target = camera; }
        }

        public Area Screen = new Area();
        public Area View = new Area();
        public ColorRGB BG_Color = new ColorRGB();
        public Render_Settings Rendering = new Render_Settings();

        public void Add_to_Scene(Scene scene) { scene.Scene_Manager.Graphics_2D.Cameras.Add(this); }
    }
}

namespace GameFrame.Nodes.Elements
{
    public class Image : Frame
    {
        public Texture2D Texture;

        public Image(Texture2D texture) { Texture = texture; }

        internal override void Draw_Self(SpriteBatch batch, Vector2 position, Vector2 scale, float rotation, Color color)
        {
            batch.Draw(Texture, position, null, color, rotation, new Vector2(Texture.Width, Texture.Height) / 2, scale, SpriteEffects.None, 0);
        }
    }

    /// <summary>A line of text drawn with DejaVu Sans, centred on its Body.</summary>
    public class Text
    {
        class Text_Frame : Frame
        {
            public string Value = "";
            public float Size;

            internal override void Draw_Self(SpriteBatch batch, Vector2 position, Vector2 scale, float rotation, Color color)
            {
                SpriteFontBase font = Fonts.GetFont(Size);
                font.DrawText(batch, Value, position, color, rotation, font.MeasureString(Value) / 2, scale);
            }
        }

        /// <summary>DejaVu Sans on the current graphics device, set when the renderer starts.</summary>
        internal static FontSystem Fonts;

        public Frame Body;

        public Text(string text, float size)
        {
            Body = new Text_Frame { Value = text, Size = size };
        }

        public void Set_Text(string text) { ((Text_Frame)Body).Value = text; }
    }
}
