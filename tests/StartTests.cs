/*
 * Checks the opening order of scenes: StartUp is present at launch and removed once Intro is up,
 * and Start on Intro replaces Intro with Splash, each checked by finding the scene by name.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

public class StartTests
{
    [Fact]
    public void Logo_Gives_Way_To_Intro_And_Start_Reaches_Splash()
    {
        using Harness game = new Harness();

        Assert.NotNull(game.Scenes.Find_Scene("StartUp"));
        game.Wait_For(GameScene.GameModes.Intro);
        Assert.Null(game.Scenes.Find_Scene("StartUp"));
        Assert.NotNull(game.Scenes.Find_Scene("Intro"));

        game.Press(Buttons.Start);
        game.Wait_For(GameScene.GameModes.Splash);
        Assert.Null(game.Scenes.Find_Scene("Intro"));
        Assert.NotNull(game.Scenes.Find_Scene("Splash"));
    }
}
