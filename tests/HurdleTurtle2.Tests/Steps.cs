using System.Collections.Generic;
using Hurdle_Turtle_2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using static HurdleTurtle2.Tests.TestGame;

namespace HurdleTurtle2.Tests
{
    /// <summary>Steps that scenarios share to reach a screen.</summary>
    static class Steps
    {
        // Where generateObstacle puts hurdles and walls in each lane.
        public static readonly int[] HurdleY = { 430, 488, 542, 604 };
        /// <summary>
        /// Same lane order as HurdleY. A wall sits 12 to 17 pixels higher than the hurdle in its
        /// lane.
        /// </summary>
        public static readonly int[] WallY = { 416, 471, 530, 588 };

        /// <summary>Skips the splash screens to the title menu, with the storage device chosen as the splash does.</summary>
        public static void SkipSplash(TestGame g)
        {
            // EndShowSelector right after BeginShowSelector waits for the choice, so the device is
            // set before the menu opens.
            g.Set("device", StorageDevice.EndShowSelector(StorageDevice.BeginShowSelector(null, null)));
            g.Set("flagSplashPrivanix", false);
            g.Set("countTransition", 300);
            g.Set("countSplashAlpha", 0f);
            g.Set("flagMenu", true);
        }

        /// <summary>Title menu, player select with pad one locked in, then the map.</summary>
        public static IEnumerable<int> ToMap(TestGame g)
        {
            SkipSplash(g);
            yield return 5;
            yield return g.Press(Start);
            yield return g.UntilFlag("flagPlayerSelect");
            yield return g.Press(Start);
            yield return g.UntilFlag("flagControllerLockedIn");
            yield return g.Press(A);
            yield return g.UntilFlag("flagLevelSelect");
        }

        /// <summary>From the map, A starts the level under the selector and A closes its how-to-play screen.</summary>
        public static IEnumerable<int> IntoLevel(TestGame g)
        {
            yield return g.Press(A);
            yield return g.UntilFlag("flagGameplay");
            yield return g.Press(A);
            // Runs straight after the how-to-play screen closes, before generated obstacles can
            // reach the lanes.
            Clear(g);
        }

        /// <summary>Stops new obstacles and parks the ones there are far away, so a test places its own.</summary>
        public static void Clear(TestGame g)
        {
            g.Set("countGenerate", 1000000);
            foreach (string name in new[] { "Hurdles", "Walls", "TopWalls", "Rings", "RingsFront" })
                foreach (GameObject o in g.Get<GameObject[]>(name))
                    o.position = new Vector2(100000, -500);
            foreach (AnimatedTexture fish in g.Get<AnimatedTexture[]>("Fish"))
                fish.Position = new Vector2(100000, -500);
        }

        /// <summary>Puts a small obstacle at x, y, not yet scored from.</summary>
        public static GameObject Put(TestGame g, string array, float x, float y)
        {
            // Always the first element, so a second Put on the same array moves that same
            // obstacle.
            GameObject o = g.Get<GameObject[]>(array)[0];
            o.position = new Vector2(x, y);
            o.large = false;
            // All four flags are reset so a reused obstacle can be scored from again.
            o.scoredFrom = o.scoredFrom2 = o.scoredFrom3 = o.scoredFrom4 = false;
            return o;
        }

        public static Vector2 Shadow(TestGame g, int player = 1)
        {
            // Player one's field is plain "shadow"; other players add their number, e.g.
            // "shadow2".
            return g.Get<GameObject>(player == 1 ? "shadow" : "shadow" + player).position;
        }

        public static Vector2 Turtle(TestGame g, string name = "turtle")
        {
            return g.Get<AnimatedTexture>(name).Position;
        }
    }
}
