// Stand-in for the GameFrame engine's scenes (the engine is not on any registry). A scene has its
// own layer and time manager, reaches the shared managers through its SceneManager, and loads
// content from Content/<name>.png, .wav and .ogg.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using FontStashSharp;
using GameFrame.Controllers;
using GameFrame.Nodes;
using GameFrame.Nodes.Devices;
using GameFrame.Nodes.Sprites;
using GameFrame.Services;

namespace GameFrame
{
    public class Scene
    {
        public SceneManager Scene_Manager;
        public string Name;
        public bool IsActive = true;
        public Layer Scene_Layer = new Layer();
        public TimeManager Time_Manager = new TimeManager();

        public Scene(SceneManager scene_manager, string name)
        {
            Scene_Manager = scene_manager;
            Name = name;
        }

        public Camera SystemScreen { get { return Scene_Manager.SystemScreen; } }
        public StorageManager Storage_Manager { get { return Scene_Manager.Storage_Manager; } }
        public PlayerManager Player_Manager { get { return Scene_Manager.Player_Manager; } }
        public ControllerManager Controller_Manager { get { return Scene_Manager.Controller_Manager; } }

        public virtual void Load() { }

        public virtual void Update()
        {
            Time_Manager.Update(Scene_Manager.Elapsed);
        }

        public Texture2D Load_Texture2D(string name) { return Scene_Manager.Game_Data.Load_Texture2D(name); }

        public SoundEffect Load_SoundEffect(string name) { return Scene_Manager.Game_Data.Load_SoundEffect(name); }

        public Song Load_Song(string name) { return Scene_Manager.Game_Data.Load_Song(name); }
    }

    public class GameData
    {
        public ContentManager Content_Manager;
        public Game Game;
        Dictionary<string, Texture2D> Textures = new Dictionary<string, Texture2D>();
        Dictionary<string, SoundEffect> Sounds = new Dictionary<string, SoundEffect>();

        public GameData(ContentManager content_manager) { Content_Manager = content_manager; }

        public void Init(Game game) { Game = game; }

        string Path_of(string name, string extension)
        {
            return System.IO.Path.Combine(AppContext.BaseDirectory, Content_Manager.RootDirectory, name + extension);
        }

        internal Texture2D Load_Texture2D(string name)
        {
            if (!Textures.ContainsKey(name))
                Textures[name] = Texture2D.FromFile(Game.GraphicsDevice, Path_of(name, ".png"));
            return Textures[name];
        }

        internal SoundEffect Load_SoundEffect(string name)
        {
            if (!Sounds.ContainsKey(name))
                Sounds[name] = SoundEffect.FromFile(Path_of(name, ".wav"));
            return Sounds[name];
        }

        internal Song Load_Song(string name)
        {
            return Song.FromUri(name, new Uri(Path_of(name, ".ogg")));
        }
    }

    public class SceneManager
    {
        public Camera SystemScreen = new Camera();
        public GameData Game_Data;
        public GraphicsManager Graphics_2D = new GraphicsManager();
        public AnimationManager Animations_2D = new AnimationManager();
        public StorageManager Storage_Manager = new StorageManager();
        public PlayerManager Player_Manager = new PlayerManager();
        public ControllerManager Controller_Manager = new ControllerManager();
        public GraphicsDeviceManager Graphics;
        public List<Scene> Scenes = new List<Scene>();
        internal TimeSpan Elapsed;

        public SceneManager(Game game)
        {
            Graphics = new GraphicsDeviceManager(game);
            Game_Data = new GameData(game.Content);
            SystemScreen.BG_Color = new ColorRGB { r = 0, g = 0, b = 0 };
        }

        public void Update_Settings()
        {
            Graphics.PreferredBackBufferWidth = SystemScreen.Screen.Width;
            Graphics.PreferredBackBufferHeight = SystemScreen.Screen.Height;
        }

        public void Add_Scene(Scene scene)
        {
            Scenes.Add(scene);
            scene.Load();
        }

        public void Remove_Scene(string name) { Scenes.RemoveAll(scene => scene.Name == name); }

        public Scene Find_Scene(string name) { return Scenes.Find(scene => scene.Name == name); }

        public void Update(GameTime game_time)
        {
            Elapsed = game_time.ElapsedGameTime;
            Controller_Manager.Update();

            foreach (Scene scene in Scenes.ToArray())
                if (Scenes.Contains(scene))
                    scene.Update();
        }

        public void Render() { Graphics_2D.Render(this); }

        public void Exit_Game() { Game_Data.Game.Exit(); }
    }

    /// <summary>The plain renderer: each active scene's active layer, in view units of 1920x1080 centred on (0,0).</summary>
    public class GraphicsManager
    {
        public List<Camera> Cameras = new List<Camera>();
        SpriteBatch Batch;

        public void Init(SceneManager scene_manager)
        {
            Batch = new SpriteBatch(scene_manager.Game_Data.Game.GraphicsDevice);
            GameFrame.Nodes.Elements.Text.Fonts = new FontSystem();
            GameFrame.Nodes.Elements.Text.Fonts.AddFont(File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf"));
        }

        public void Purge_Cameras() { Cameras.Clear(); }

        internal void Render(SceneManager scene_manager)
        {
            ColorRGB bg = scene_manager.SystemScreen.BG_Color;
            Batch.GraphicsDevice.Clear(new Color(bg.r, bg.g, bg.b));

            Viewport view = Batch.GraphicsDevice.Viewport;
            float scale = Math.Min(view.Width / 1920f, view.Height / 1080f);
            Batch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied, null, null, null, null, Matrix.CreateScale(scale) * Matrix.CreateTranslation(view.Width / 2f, view.Height / 2f, 0));

            foreach (Scene scene in scene_manager.Scenes)
                if (scene.IsActive && scene.Scene_Layer.IsActive)
                    foreach (Frame frame in scene.Scene_Layer.Frames)
                        frame.Draw(Batch, Vector2.Zero, Vector2.One, 0, 1);

            Batch.End();
        }
    }
}

namespace GameFrame.Nodes.Sprites
{
    public class AnimationManager
    {
        public void Purge_Animations() { }
    }
}
