/// <summary>
/// Entry point: creates the game shell, runs it, then disposes it.
/// </summary>
static class Program
{
    static void Main(string[] args)
    {
        using (GameShell game = new GameShell())
            game.Run();
    }
}
