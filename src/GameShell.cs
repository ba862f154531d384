/*
 * Hosts the game loop. It builds the SceneManager and sizes its screen from the display, registers
 * the first scenes on the first Update, and forwards each Update and Draw to the SceneManager. The
 * Bloom scene is paired with a BloomComponent that is added to the game's Components.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameFrame;
#endregion

public class GameShell : Microsoft.Xna.Framework.Game
{
    SceneManager Scene_Manager;
    bool Initialized;
    Bloom bloom;
    public GameShell()
    {
        Components.Add(new GamerServicesComponent(this));

        //CREATE SCENE MANAGER (NOTE: SCREEN RESOLUTION)
        Scene_Manager = new SceneManager(this);

        // Screen size follows the display, 1920x1080 or 1280x720, while View stays 1920x1080 in
        // both cases. Update_Settings comes after all four values are set.
        if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width == 1920)
        {
            Scene_Manager.SystemScreen.Screen.Width = 1920;
            Scene_Manager.SystemScreen.Screen.Height = 1080;
        }
        else
        {
            Scene_Manager.SystemScreen.Screen.Width = 1280;
            Scene_Manager.SystemScreen.Screen.Height = 720;
        }
        Scene_Manager.SystemScreen.View.Width = 1920;
        Scene_Manager.SystemScreen.View.Height = 1080;
        Scene_Manager.Update_Settings();

        //GRAB CONTENT
        Scene_Manager.Game_Data.Content_Manager.RootDirectory = "Content";
    }

    protected override void Initialize()
    {
        // base.Initialize runs before the GameFrame init calls, so XNA's LoadContent and component
        // initialization happen first.
        base.Initialize();
        //INITALIZE DEVICES
        Scene_Manager.Game_Data.Init(this);        
        Scene_Manager.Graphics_2D.Init(Scene_Manager);
    }

    protected override void LoadContent()
    {
    }

    protected override void UnloadContent()
    {
    }

    protected override void Update(GameTime gameTime)
    {
        // Runs once, on the first Update; Initialized keeps it from adding the scenes again.
        if (Initialized == false)
        {
            Scene_Manager.Add_Scene(new StartUp(Scene_Manager, "StartUp"));
            Scene_Manager.Add_Scene(new Fader(Scene_Manager, "Fader"));
            Scene_Manager.Add_Scene(new Bloom(Scene_Manager, "Bloom"));
            Scene_Manager.Storage_Manager.NoProfileStorage = true;
            Initialized = true;
        }

        // Tried each frame until the Bloom scene can be found. After that bloom is non-null, so
        // the component is created and added only once.
        if (bloom == null && Scene_Manager.Find_Scene("Bloom") != null)
        {
            bloom = (Bloom)Scene_Manager.Find_Scene("Bloom");
            bloom.BloomCom = new BloomPostprocess.BloomComponent(this);
            Components.Add(bloom.BloomCom);
        }

        base.Update(gameTime);

        //UPDATE SCENE MANAGER
        Scene_Manager.Update(gameTime);
    }

    protected override void Draw(GameTime gameTime)
    {
            //DRAW SCENE MANAGER VIA CAMERA
        Scene_Manager.Render();

        // Called after Render so the game components, the bloom component among them, draw after
        // the scenes.
        base.Draw(gameTime);
    }
}
