// Stand-in for Xbox sign-in and marketplace services (not served on any registry). The game stays
// a trial: no store is reached and nobody is signed in; only a test may set SimulateTrialMode.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon { Warning }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent;
    }

    public class SignedInGamer
    {
        public string Gamertag;
        public GamerPrivileges Privileges = new GamerPrivileges();
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public static class Guide
    {
        public static bool SimulateTrialMode = true;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        public static bool IsVisible { get { return false; } }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Marketplace: no store here; the game stays a trial.");
        }

        /// <summary>Writes the box to the console and answers at once with the focused button.</summary>
        public static IAsyncResult BeginShowMessageBox(PlayerIndex player, string title, string text, IEnumerable<string> buttons, int focus_button, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + text + " [" + string.Join(", ", buttons) + "]");
            Task<int?> result = Task.FromResult<int?>(focus_button);
            callback?.Invoke(result);
            return result;
        }

        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return ((Task<int?>)result).Result;
        }
    }
}
