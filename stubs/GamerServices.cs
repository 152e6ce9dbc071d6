// Stand-in for Xbox LIVE (Microsoft.Xna.Framework.GamerServices: sign-in, presence, the marketplace and the Guide),
// a sign-in and billing service that MonoGame does not carry and that is not rebuilt here.
// There is no Xbox LIVE: nobody is signed in, the Guide never shows, sign-in shows nothing and the marketplace
// sells nothing. The game is in trial mode and stays so; only a test's own call to Guide.SimulateTrialMode
// may set the full version.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum NotificationPosition { TopCenter }

    public enum MessageBoxIcon { Warning }

    public enum GamerPresenceMode { AtMenu, VersusComputer, Paused, GameOver, WonTheGame }

    public static class Guide
    {
        /// <summary>XNA's switch for testing the trial: true (the trial) unless a test sets it.</summary>
        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        public static bool IsVisible { get { return false; } }

        public static NotificationPosition NotificationPosition { get; set; }

        public static void ShowSignIn(int paneCount, bool onlineOnly) { }

        public static void ShowMarketplace(PlayerIndex player) { }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons, int focusButton,
                                                       MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            return new CompletedResult(null, callback, state);
        }

        /// <summary>The box never shows, so no button was chosen.</summary>
        public static int? EndShowMessageBox(IAsyncResult result)
        {
            return null;
        }
    }

    public abstract class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get; }
    }

    public sealed class SignedInGamer : Gamer
    {
        SignedInGamer() { }

        public bool IsSignedInToLive { get { return false; } }

        public GamerPresence Presence { get; } = new GamerPresence();
    }

    public sealed class GamerPresence
    {
        public GamerPresenceMode PresenceMode { get; set; }
    }

    /// <summary>The gamers signed in on this machine: always none.</summary>
    public sealed class SignedInGamerCollection : IEnumerable<SignedInGamer>
    {
        public SignedInGamer this[PlayerIndex index] { get { return null; } }

        public IEnumerator<SignedInGamer> GetEnumerator() { yield break; }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }
}
