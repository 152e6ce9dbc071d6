/*
 * Checks the game's rules by running a loaded game's own members. TestGame's Get, Set and Call
 * reach fields and methods by name. Steps.Clear stops new obstacles and parks the old ones far
 * away, and Steps.Put then reuses the first element of an obstacle array as a fresh obstacle, so
 * each check sees exactly one obstacle. Each scenario is an iterator handed to Test.Play, and all
 * of them end in yield break without yielding a frame count. Within a scenario, state carries from
 * step to step, which is why helpers such as Unhurt reset the hit flags between cases.
 */
using System.Collections.Generic;
using System.IO;
using Hurdle_Turtle_2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace HurdleTurtle2.Tests
{
    /// <summary>The rules the jobs rest on, through the game's own methods in a loaded game.</summary>
    public class RuleTests
    {
        /// <summary>
        /// Keeps the shadow at the turtle plus (32, 32). Obstacles are placed relative to the
        /// shadow, so the turtle and its shadow must move together: a turtle at y 400 has its
        /// shadow at 432.
        /// </summary>
        static void PlaceTurtle(TestGame g, float y)
        {
            g.Get<AnimatedTexture>("turtle").Position = new Vector2(100, y);
            g.Get<GameObject>("shadow").position = new Vector2(132, y + 32);
        }

        /// <summary>
        /// Clears every hit and game-over flag so that a hit from the previous case cannot decide
        /// or block the next one.
        /// </summary>
        static void Unhurt(TestGame g)
        {
            foreach (string flag in new[] { "flagsmack", "flagtrip", "flagInvinsible", "flagGameOver" })
                g.Set(flag, false);
        }

        /// <summary>
        /// Each hurdle is checked twice, yet the score rises only once, so a hurdle scores once.
        /// The combo runs 100, 200, 400, 800, 1600, then stays at 1600, which gives a total of 4700
        /// after six hurdles.
        /// </summary>
        static IEnumerable<int> Scoring(TestGame g)
        {
            Steps.Clear(g);
            int[] bonus = { 100, 200, 400, 800, 1600, 1600 };
            int total = 0;
            g.Set("flagJumping", true);
            foreach (int b in bonus)
            {
                // Twenty pixels left of the shadow in lane one counts as passed. Put clears the
                // scoredFrom flags, so the reused element scores again.
                Steps.Put(g, "Hurdles", Steps.Shadow(g).X - 20, Steps.HurdleY[0]);
                g.Call("checkCollisions");
                g.Call("checkCollisions");
                total += b;
                Assert.Equal(total, g.Get<int>("score"));
            }
            // Passing a hurdle in another lane breaks the combo.
            Steps.Put(g, "Hurdles", Steps.Shadow(g).X - 20, Steps.HurdleY[1]);
            g.Call("checkCollisions");
            // The streak restarts at 1, so the next hurdle in the turtle's lane earns only the
            // base 100 (4700 + 100).
            Assert.Equal(1, g.Get<int>("countConsecutiveJumps"));
            Steps.Put(g, "Hurdles", Steps.Shadow(g).X - 20, Steps.HurdleY[0]);
            g.Call("checkCollisions");
            Assert.Equal(total + 100, g.Get<int>("score"));

            // The score is zeroed so ring totals start clean. The ring sits at the swimming
            // turtle's position plus (32, 32), where a pass is counted.
            g.Set("score", 0);
            total = 0;
            Vector2 swimmer = Steps.Turtle(g, "turtleSwim") + new Vector2(32, 32);
            foreach (int b in bonus)
            {
                Steps.Put(g, "Rings", swimmer.X, swimmer.Y);
                g.Call("checkCollisionsSwim");
                g.Call("checkCollisionsSwim");
                total += b;
                Assert.Equal(total, g.Get<int>("score"));
            }
            // Swimming past a ring, above or below it, breaks the combo.
            Steps.Put(g, "Rings", swimmer.X, swimmer.Y + 200);
            g.Call("checkCollisionsSwim");
            // A ring 200 pixels below the swimmer is missed and resets the streak to 1.
            Assert.Equal(1, g.Get<int>("countConsecutiveRings"));
            yield break;
        }

        [Fact]
        public void Hurdles_and_rings_score_with_a_combo_that_doubles_to_1600_and_breaks_when_one_is_missed() { Test.Play(Scoring); }

        /// <summary>
        /// Covers 3 obstacle kinds × 4 turtle lanes × 4 obstacle lanes, 48 cases in all. A hit is
        /// expected only where the two lanes match.
        /// </summary>
        static IEnumerable<int> Lanes(TestGame g)
        {
            // Turtle y for lanes one to four. With the shadow 32 lower, lane one's shadow is at
            // 432, near hurdle y 430 and wall y 416.
            float[] turtleY = { 400, 456, 511, 566 };
            foreach (var (obstacles, ys) in new[] { ("Walls", Steps.WallY), ("TopWalls", Steps.WallY), ("Hurdles", Steps.HurdleY) })
                for (int lane = 0; lane < 4; lane++)
                    for (int other = 0; other < 4; other++)
                    {
                        Steps.Clear(g);
                        Unhurt(g);
                        PlaceTurtle(g, turtleY[lane]);
                        Steps.Put(g, obstacles, Steps.Shadow(g).X - 20, ys[other]);
                        g.Call("checkCollisions");
                        // Walls and top walls set flagsmack and a hurdle sets flagtrip, so either
                        // flag counts as a hit.
                        bool hit = g.Get<bool>("flagsmack") || g.Get<bool>("flagtrip");
                        Assert.True(hit == (lane == other), obstacles + " in lane " + (other + 1) + ", turtle in lane " + (lane + 1) + (hit ? ": hit" : ": missed"));
                    }
            yield break;
        }

        [Fact]
        public void Each_lanes_obstacles_meet_that_lanes_turtle_and_no_other() { Test.Play(Lanes); }

        /// <summary>
        /// Walks one life through a wall smack, the slide, invincibility, a second smack, a hurdle
        /// trip, game over with no lives, and a fish bite while swimming.
        /// </summary>
        static IEnumerable<int> Hits(TestGame g)
        {
            Steps.Clear(g);
            PlaceTurtle(g, 400);
            Steps.Put(g, "Walls", Steps.Shadow(g).X - 20, Steps.WallY[0]);
            g.Call("checkCollisions");
            Assert.True(g.Get<bool>("flagsmack"));
            // The life is not taken at the moment of impact. It stays at 3 until the slide ends.
            Assert.Equal(3, g.Get<int>("lives"));
            // moveObstacles plays the slide. The 200-call bound turns a slide that never ends into
            // a failed assert instead of a hang.
            for (int i = 0; i < 200 && g.Get<bool>("flagsmack"); i++)
                g.Call("moveObstacles");
            Assert.Equal(2, g.Get<int>("lives"));
            Assert.True(g.Get<bool>("flagInvinsible"));
            // After the slide the turtle is back at its start spot, (100, 400).
            Assert.Equal(new Vector2(100, 400), Steps.Turtle(g));

            // Invincible for 200 checks, then hit again.
            Steps.Put(g, "Walls", Steps.Shadow(g).X - 20, Steps.WallY[0]);
            // The wall stays in place. Calls 1 to 199 pass through it while invincible, call 200
            // ends invincibility, and call 201 smacks again.
            for (int i = 0; i < 199; i++)
                g.Call("checkCollisions");
            Assert.True(g.Get<bool>("flagInvinsible"));
            Assert.False(g.Get<bool>("flagsmack"));
            g.Call("checkCollisions");
            Assert.False(g.Get<bool>("flagInvinsible"));
            g.Call("checkCollisions");
            Assert.True(g.Get<bool>("flagsmack"));

            // Running into a hurdle without jumping trips.
            Unhurt(g);
            Steps.Clear(g);
            Steps.Put(g, "Hurdles", Steps.Shadow(g).X - 20, Steps.HurdleY[0]);
            g.Call("checkCollisions");
            Assert.True(g.Get<bool>("flagtrip"));

            // With no lives left a hit is the end.
            Unhurt(g);
            // With lives at 0 the same wall ends the game and no smack flag is set.
            g.Set("lives", 0);
            Steps.Put(g, "Walls", Steps.Shadow(g).X - 20, Steps.WallY[0]);
            g.Call("checkCollisions");
            Assert.True(g.Get<bool>("flagGameOver"));
            Assert.False(g.Get<bool>("flagsmack"));

            // A fish bites a swimmer.
            Unhurt(g);
            Steps.Clear(g);
            g.Set("lives", 3);
            // A fish placed exactly on the swimming turtle counts as a bite in the swim check.
            g.Get<AnimatedTexture[]>("Fish")[0].Position = Steps.Turtle(g, "turtleSwim");
            g.Call("checkCollisionsSwim");
            Assert.True(g.Get<bool>("flagsmack"));
            yield break;
        }

        [Fact]
        public void A_hit_costs_a_life_after_the_slide_then_invincibility_and_the_last_life_ends_the_game() { Test.Play(Hits); }

        /// <summary>
        /// The obstacle counts at which each level steps up its speed, seven steps per level. Land
        /// and swim use the same tables.
        /// </summary>
        static IEnumerable<int> Speed(TestGame g)
        {
            var steps = new Dictionary<int, int[]>
            {
                { 1, new[] { 15, 25, 35, 75, 125, 200, 300 } },
                { 2, new[] { 10, 25, 40, 55, 70, 85, 100 } },
                { 3, new[] { 10, 20, 30, 40, 50, 60, 70 } },
            };
            float[] factor = { 1.5f, 2f, 2.5f, 3f, 3.5f, 4f, 4.5f };
            int[] generate = { 75, 56, 45, 37, 31, 27, 24 };
            foreach (string method in new[] { "incrementSpeed", "incrementSpeedSwim" })
                foreach (var level in steps)
                {
                    g.Set("level", level.Key);
                    g.Set("speedFactor", 1f);
                    // One below the first threshold leaves speedFactor at 1.
                    g.Set("countObstacles", level.Value[0] - 1);
                    g.Call(method);
                    Assert.Equal(1f, g.Get<float>("speedFactor"));
                    for (int i = 0; i < factor.Length; i++)
                    {
                        g.Set("countObstacles", level.Value[i]);
                        g.Call(method);
                        // Step i sets speedFactor to 1.5 + 0.5i, and sets topGenerate and topMeter
                        // to the same value. At i = 2, for example, that is 2.5 and 45, with
                        // footspeed 0.03.
                        Assert.Equal((factor[i], generate[i], generate[i]), (g.Get<float>("speedFactor"), g.Get<int>("topGenerate"), g.Get<int>("topMeter")));
                        Assert.Equal(0.01f * (i + 1), g.Get<float>("footspeed"), 4);
                    }
                }
            // The loop leaves speedFactor at 4.5, so one move shifts the hurdle 6 × 4.5 = 27
            // pixels, from 1000 to 973.
            GameObject hurdle = Steps.Put(g, "Hurdles", 1000, Steps.HurdleY[0]);
            g.Call("moveObstacles");
            Assert.Equal(1000 - 6 * 4.5f, hurdle.position.X);
            yield break;
        }

        [Fact]
        public void Speed_steps_up_at_each_levels_obstacle_counts() { Test.Play(Speed); }

        static IEnumerable<int> HighScores(TestGame g)
        {
            // Player three's hurdle on the first level is no record on the third (Dungeon Dash).
            Steps.Clear(g);
            // Player one's shadow is moved to y 2000 so that only player three, with its shadow in
            // lane one, passes the hurdle at 112, which is 20 left of 132.
            g.Set("flag3Player", true);
            g.Set("flagJumping3", true);
            g.Get<GameObject>("shadow").position = new Vector2(132, 2000);
            g.Get<GameObject>("shadow3").position = new Vector2(132, 432);
            Steps.Put(g, "Hurdles", 112, Steps.HurdleY[0]);
            g.Call("checkCollisions");
            Assert.Equal((100, 100, "Player 3"), (g.Get<int>("score3"), g.Get<int>("hiscore"), g.Get<string>("hiscoreTag")));
            // Level three's record keeps its default of 50.
            Assert.Equal(50, g.Get<int>("hiscore3"));

            // i from 0 to 2 checks land levels 1 to 3, and i from 3 to 4 checks swim levels 1 to 2
            // (i − 2). Records and tags are named hiscore, hiscore2 and so on.
            string[] record = { "hiscore", "hiscore2", "hiscore3", "hiscore4", "hiscore5" };
            for (int i = 0; i < 5; i++)
            {
                bool swimming = i >= 3;
                g.Set(swimming ? "levelSwimming" : "level", swimming ? i - 2 : i + 1);
                g.Set("totalsSetNewScore", false);
                // A score of 40 is below the default 50, so it sets no record and no totals.
                g.Call(swimming ? "checkHiscoresSwim" : "checkHiscores", 40, "Low");
                Assert.False(g.Get<bool>("totalsSetNewScore"));
                g.Call(swimming ? "checkHiscoresSwim" : "checkHiscores", 1000 + i, "Ace");
                Assert.Equal((1000 + i, "Ace"), (g.Get<int>(record[i]), g.Get<string>(i == 0 ? "hiscoreTag" : "hiscoreTag" + (i + 1))));
                Assert.Equal((true, 1000 + i, "Ace"), (g.Get<bool>("totalsSetNewScore"), g.Get<int>("totalsHiscore"), g.Get<string>("totalsGamertag")));
                // Records of later levels stay at 50, so a record lands only on its own level.
                for (int j = i + 1; j < 5; j++)
                    Assert.Equal(50, g.Get<int>(record[j]));
            }
            yield break;
        }

        [Fact]
        public void A_high_score_counts_for_its_own_level_only() { Test.Play(HighScores); }

        static IEnumerable<int> Unlocks(TestGame g)
        {
            // Each entry gives a selector position, whether that position is a swim level, and the
            // flag that finishing it should set.
            var chain = new[]
            {
                (1, false, "flagLevel4Unlocked"),
                (2, true, "flagLevel2Unlocked"),
                (3, false, "flagLevel5Unlocked"),
                (4, true, "flagLevel3Unlocked"),
            };
            foreach (bool trial in new[] { false, true })
            {
                Guide.SimulateTrialMode = trial;
                foreach (var (_, _, flag) in chain)
                    g.Set(flag, false);
                foreach (var (position, swimming, flag) in chain)
                {
                    g.Set("selectorpos", position);
                    g.Set("flagSwimming", swimming);
                    // The land level is (position + 1) / 2 and the swim level is position / 2.
                    // Position 3 gives land level 2, and position 4 gives swim level 2.
                    g.Set(swimming ? "levelSwimming" : "level", swimming ? position / 2 : (position + 1) / 2);
                    g.Set("totalsLevelUnlocked", false);
                    g.Set("flagTotals", false);
                    g.Call("GoToNextLevel");
                    Assert.True(g.Get<bool>("flagTotals"));
                    // In the trial only position 1 unlocks its flag. Elsewhere every position
                    // opens one, and the totals show level position + 1.
                    bool opens = !trial || position == 1;
                    Assert.True(opens == g.Get<bool>(flag), flag + (trial ? " in the trial" : " in the full version"));
                    if (opens)
                        Assert.Equal((true, position + 1), (g.Get<bool>("totalsLevelUnlocked"), g.Get<int>("totalsLevel")));
                    if (trial && position == 2)
                        Assert.False(g.Get<bool>("totalsLevelUnlocked"));
                }
            }
            yield break;
        }

        [Fact]
        public void Each_level_unlocks_the_next_and_the_trial_stops_after_the_second() { Test.Play(Unlocks); }

        static IEnumerable<int> SaveLoad(TestGame g)
        {
            // Begin and end are called back to back to get a storage device without waiting.
            StorageDevice device = StorageDevice.EndShowSelector(StorageDevice.BeginShowSelector(null, null));
            string[] record = { "hiscore", "hiscore2", "hiscore3", "hiscore4", "hiscore5" };
            string[] holder = { "hiscoreTag", "hiscoreTag2", "hiscoreTag3", "hiscoreTag4", "hiscoreTag5" };
            string[] unlocked = { "flagLevel2Unlocked", "flagLevel3Unlocked", "flagLevel4Unlocked", "flagLevel5Unlocked" };

            // No save yet: the defaults.
            foreach (string r in record)
                g.Set(r, 999);
            // LoadGame returns the level-one record: 50 with no save here, and 100 once saved.
            Assert.Equal(50, g.Call("LoadGame", device));
            for (int i = 1; i < 5; i++)
                Assert.Equal(50, g.Get<int>(record[i]));
            Assert.Equal("Shellster", g.Get<string>("hiscoreTag"));

            // A save is read back whole, and a record under 50 comes back as 50.
            int[] scores = { 100, 10, 300, 400, 500 };
            for (int i = 0; i < 5; i++)
            {
                g.Set(record[i], scores[i]);
                g.Set(holder[i], "Holder" + i);
            }
            for (int i = 0; i < 4; i++)
                g.Set(unlocked[i], i % 2 == 0);
            // SaveGame receives the five scores as arguments, alongside the tags and unlock flags
            // held in fields.
            g.Call("SaveGame", device, 100, 10, 300, 400, 500);
            for (int i = 0; i < 5; i++)
            {
                // Everything is blanked before loading, so any value seen afterwards must have
                // come from the file.
                g.Set(record[i], 0);
                g.Set(holder[i], "");
            }
            foreach (string u in unlocked)
                g.Set(u, false);
            Assert.Equal(100, g.Call("LoadGame", device));
            // hiscore2 was saved as 10 and loads as 50.
            Assert.Equal((50, 300, 400, 500), (g.Get<int>("hiscore2"), g.Get<int>("hiscore3"), g.Get<int>("hiscore4"), g.Get<int>("hiscore5")));
            for (int i = 0; i < 5; i++)
                Assert.Equal("Holder" + i, g.Get<string>(holder[i]));
            for (int i = 0; i < 4; i++)
                Assert.Equal(i % 2 == 0, g.Get<bool>(unlocked[i]));

            // Without a storage device nothing is read or written.
            string save = Test.SaveFile(System.Environment.GetEnvironmentVariable("XDG_DATA_HOME"));
            string before = File.ReadAllText(save);
            // The null is wrapped in an array so that the call gets one null argument rather than
            // a null argument list. Loaded fields keep their values, as hiscore3 still reads 300.
            Assert.Equal(50, g.Call("LoadGame", new object[] { null }));
            Assert.Equal(300, g.Get<int>("hiscore3"));
            g.Call("SaveGame", null, 1, 2, 3, 4, 5);
            // The file's text is unchanged after SaveGame with no device.
            Assert.Equal(before, File.ReadAllText(save));
            yield break;
        }

        [Fact]
        public void Progress_saves_and_loads_with_defaults_for_what_is_missing() { Test.Play(SaveLoad); }
    }
}
