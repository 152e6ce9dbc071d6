/*
 * Each fact runs its scenario through Test.Play in a fresh game process with the given pad count,
 * and the scenario's yields are frames to wait or Until limits. Between those waits, the asserts
 * read and write Game1's fields by name through Get and Set. Scenarios drive the game with Press
 * and Hold on virtual pads, cut long play short by setting fields such as distance, lives or the
 * unlock flags, and check what is drawn through Capture and Pixel. Helpers from Steps that yield
 * frames are enumerated with foreach, so their waits join the calling script. The last fact runs
 * two processes on one data folder, so the second reads what the first saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Hurdle_Turtle_2;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;
using static HurdleTurtle2.Tests.TestGame;

namespace HurdleTurtle2.Tests
{
    /// <summary>One test a job, each a scenario played through the running game in a process of its own.</summary>
    public class JobTests
    {
        /// <summary>
        /// Player one has landed when it is neither jumping nor falling.
        /// </summary>
        static bool Landed(TestGame g)
        {
            return !g.Get<bool>("flagJumping") && !g.Get<bool>("flagFalling");
        }

        /// <summary>
        /// Only red, green and blue are compared; alpha is ignored.
        /// </summary>
        static void AssertColor(TestGame g, int x, int y, int r, int gr, int b)
        {
            Color c = g.Pixel(x, y);
            Assert.Equal((r, gr, b), (c.R, c.G, c.B));
        }

        /// <summary>
        /// For each splash flag, the Until lambda runs once per frame and keeps the highest
        /// countSplashAlpha seen while waiting, up to 400 frames. When the flag turns on, the
        /// splash before it must have passed 0.9 and faded back to near 0.
        /// </summary>
        static IEnumerable<int> Starting(TestGame g)
        {
            Assert.True(g.Get<bool>("flagSplashPrivanix"));
            float peak = 0;
            foreach (string splash in new[] { "flagSplashTaldaria", "flagSplash3rdAnniversary", "flagMenu" })
            {
                peak = 0;
                yield return g.Until(() => { peak = Math.Max(peak, g.Get<float>("countSplashAlpha")); return g.Get<bool>(splash); }, 400, splash);
                Assert.True(peak > 0.9f, splash + ": the splash before it did not fade in");
                Assert.InRange(g.Get<float>("countSplashAlpha"), 0f, 0.01f);
                Assert.NotNull(g.Get<object>("device"));
            }
            Assert.False(g.Get<bool>("flagSplash3rdAnniversary"));
            // With a fresh data folder nothing is loaded, so the high scores keep 50 from the
            // first to the fifth.
            Assert.Equal(50, g.Get<int>("hiscore"));
            Assert.Equal(50, g.Get<int>("hiscore5"));
            Assert.Equal((1280, 720), (g.GraphicsDevice.Viewport.Width, g.GraphicsDevice.Viewport.Height));
        }

        [Fact]
        public void Start_shows_three_splashes_chooses_storage_and_opens_the_menu() { Test.Play(Starting); }

        static IEnumerable<int> Menu(TestGame g)
        {
            // SkipSplash is called outright rather than enumerated, and five frames pass before
            // the first press.
            Steps.SkipSplash(g);
            yield return 5;
            yield return g.Press(Start);
            yield return g.UntilFlag("flagPlayerSelect");
            Assert.False(g.Get<bool>("flagMenu"));
            yield return g.Press(B);
            yield return g.UntilFlag("flagMenu");
            Assert.False(g.Get<bool>("flagPlayerSelect") || g.Get<bool>("flagLevelSelect"));
            yield return g.Press(RightShoulder);
            yield return g.UntilFlag("flagCredits");
            yield return g.Press(B);
            yield return g.UntilFlag("flagMenu");
            Assert.False(g.Get<bool>("flagCredits"));
            yield return g.Press(LeftShoulder);
            yield return g.UntilFlag("flag8bit");
            yield return g.Press(B);
            yield return g.UntilFlag("flagMenu");
            Assert.False(g.Get<bool>("flag8bit"));
            // Set before Back, so the exit Back causes counts as success; if the game still runs
            // 30 frames later, the script ends and Step fails it.
            g.ExitExpected = true;
            yield return g.Press(Back);
            yield return 30;
        }

        [Fact]
        public void Menu_opens_player_select_credits_and_8bit_screen_and_Back_quits() { Test.Play(Menu); }

        static IEnumerable<int> Trial(TestGame g)
        {
            Steps.SkipSplash(g);
            yield return g.Capture();
            // On the menu, the pixel at 640,470 must be orange (255,165,0).
            AssertColor(g, 640, 470, 255, 165, 0);
            yield return g.Press(Y);
            // In the stub, the marketplace that Y opens sells nothing, so trial mode stays on and
            // the menu stays up.
            Assert.True(Guide.IsTrialMode);
            Assert.True(g.Get<bool>("flagMenu"));
            foreach (int f in Steps.ToMap(g)) yield return f;
            // The map's selector starts at 1. Moving Right to 2 needs flagLevel4Unlocked and
            // moving on to 3 needs flagLevel2Unlocked, so both are set before the two presses.
            g.Set("flagLevel4Unlocked", true);
            g.Set("flagLevel2Unlocked", true);
            yield return g.Press(Right);
            yield return g.Press(Right);
            Assert.Equal(3, g.Get<int>("selectorpos"));
            yield return g.Press(A);
            // In trial mode, A on position 3 leaves the map up and starts no level.
            Assert.False(g.Get<bool>("flagGameplay"));
            Assert.True(g.Get<bool>("flagLevelSelect"));

            // The totals screen carries the trial's note.
            g.Set("flagLevelSelect", false);
            // The flags are switched directly to show the totals screen without playing a level.
            g.Set("flagTotals", true);
            yield return g.Capture();
            bool yellow = false;
            // Looks in rows 550 to 579 for any strongly yellow pixel: red and green above 200,
            // blue below 60.
            for (int y = 550; y < 580; y++)
                for (int x = 0; x < 1280; x++)
                    yellow |= g.Pixel(x, y).R > 200 && g.Pixel(x, y).G > 200 && g.Pixel(x, y).B < 60;
            Assert.True(yellow, "no trial note on the totals screen");
            yield return g.Press(A);
            yield return g.UntilFlag("flagLevelSelect");

            // The full version, set by this test's own call, lets the third level start.
            Guide.SimulateTrialMode = false;
            yield return g.Press(A);
            Assert.True(g.Get<bool>("flagGameplay"));
            // Position 3 on the map starts the level numbered 2.
            Assert.Equal(2, g.Get<int>("level"));
        }

        [Fact]
        public void Trial_shows_unlock_button_stays_on_and_refuses_levels_past_the_second() { Test.Play(Trial); }

        static IEnumerable<int> KidsMode(TestGame g)
        {
            Steps.SkipSplash(g);
            foreach (bool expected in new[] { true, false, true })
            {
                // The toggle is only tried once countKidsMode has counted down to 0, allowing up
                // to 60 frames.
                yield return g.Until(() => g.Get<int>("countKidsMode") == 0, 60, "kids mode countdown");
                // Both stick clicks and B are held together for three frames, then let go; each
                // round flips flagKidsMode, giving on, off, on.
                g.Hold(LeftStick, true);
                g.Hold(RightStick, true);
                g.Hold(B, true);
                yield return 3;
                g.Hold(LeftStick, false);
                g.Hold(RightStick, false);
                g.Hold(B, false);
                yield return 3;
                Assert.Equal(expected, g.Get<bool>("flagKidsMode"));
            }
            foreach (int f in Steps.ToMap(g)) yield return f;
            foreach (int f in Steps.IntoLevel(g)) yield return f;
            // With kids mode left on, neither the wall nor the hurdle put under player one's
            // shadow may smack or trip the turtle, so all three lives remain.
            Steps.Put(g, "Walls", Steps.Shadow(g).X, Steps.WallY[1]);
            yield return 40;
            Steps.Put(g, "Hurdles", Steps.Shadow(g).X, Steps.HurdleY[1]);
            yield return 40;
            Assert.False(g.Get<bool>("flagsmack") || g.Get<bool>("flagtrip"));
            Assert.Equal(3, g.Get<int>("lives"));
        }

        [Fact]
        public void Kids_mode_toggles_on_the_menu_and_nothing_hits_the_turtle() { Test.Play(KidsMode); }

        static IEnumerable<int> PlayerSelect(TestGame g)
        {
            Steps.SkipSplash(g);
            yield return 5;
            yield return g.Press(Start);
            yield return g.UntilFlag("flagPlayerSelect");
            string[] locked = { "flagControllerLockedIn", "flagController2LockedIn", "flagController3LockedIn", "flagController4LockedIn" };
            for (int pad = 0; pad < 4; pad++)
            {
                // Start on each pad locks that pad in as the next player, with tag Player N and
                // that pad's PlayerIndex.
                yield return g.Press(Start, pad);
                Assert.True(g.Get<bool>(locked[pad]));
                Assert.Equal("Player " + (pad + 1), g.Get<string>("player" + (pad + 1) + "Tag"));
                Assert.Equal((PlayerIndex)pad, g.Get<PlayerIndex>(pad == 0 ? "controllingPlayer" : "controllingPlayer" + (pad + 1)));
            }
            Assert.True(g.Get<bool>("flag2Player") && g.Get<bool>("flag3Player") && g.Get<bool>("flag4Player"));
            // A from the second pad does not leave player select; A from the first pad opens the
            // map.
            yield return g.Press(A, 1);
            Assert.False(g.Get<bool>("flagLevelSelect"));
            yield return g.Press(A);
            Assert.True(g.Get<bool>("flagLevelSelect"));
            Assert.False(g.Get<bool>("flagPlayerSelect"));

            // B leaves the map for the menu, and Start reopens player select, where player one's
            // lock-in has been cleared.
            yield return g.Press(B);
            yield return g.Press(Start);
            yield return g.UntilFlag("flagPlayerSelect");
            Assert.False(g.Get<bool>("flagControllerLockedIn"));
            yield return g.Press(B);
            Assert.True(g.Get<bool>("flagMenu"));
            Assert.False(g.Get<bool>("flagPlayerSelect"));
        }

        [Fact]
        public void Player_select_locks_in_four_pads_A_opens_the_map_and_B_goes_back() { Test.Play(PlayerSelect, pads: 4); }

        static IEnumerable<int> LevelMap(TestGame g)
        {
            foreach (int f in Steps.ToMap(g)) yield return f;
            yield return g.Capture();
            // The first capture is kept to compare with one taken after the selector moves.
            Color[] first = g.Screen;
            yield return g.Press(Right);
            // Still 1: Right is refused while flagLevel4Unlocked is unset.
            Assert.Equal(1, g.Get<int>("selectorpos"));

            g.Set("flagLevel4Unlocked", true);
            yield return g.Press(Right);
            Assert.Equal(2, g.Get<int>("selectorpos"));
            Assert.True(g.Get<bool>("flagSwimming"));
            Assert.Equal(1, g.Get<int>("levelSwimming"));
            // Position 2 is the swimming level, and the selector sprite sits at 545,140 there.
            Assert.Equal(new Vector2(545, 140), Steps.Turtle(g, "selector"));
            yield return g.Capture();
            bool changed = false;
            // The rows 44 to 73 right of x 128 must differ between the two captures. The index
            // assumes the 1280 pixel width asserted in Starting.
            for (int y = 44; y < 74; y++)
                for (int x = 128; x < 1280; x++)
                    changed |= g.Screen[y * 1280 + x] != first[y * 1280 + x];
            Assert.True(changed, "the name, high score and holder did not change with the level");
            // Position 3's level is still locked, so Right stays at 2.
            yield return g.Press(Right);
            Assert.Equal(2, g.Get<int>("selectorpos"));

            yield return g.Press(Left);
            Assert.Equal(1, g.Get<int>("selectorpos"));
            Assert.False(g.Get<bool>("flagSwimming"));
            yield return g.Press(B);
            Assert.True(g.Get<bool>("flagMenu"));
            Assert.False(g.Get<bool>("flagLevelSelect"));

            foreach (int f in Steps.ToMap(g)) yield return f;
            yield return g.Press(A);
            // Position 1 starts the level numbered 1.
            Assert.True(g.Get<bool>("flagGameplay"));
            Assert.Equal(1, g.Get<int>("level"));
        }

        [Fact]
        public void Level_map_moves_between_levels_refuses_locked_ones_and_starts_with_A() { Test.Play(LevelMap); }

        static IEnumerable<int> Running(TestGame g)
        {
            foreach (int f in Steps.ToMap(g)) yield return f;
            foreach (int f in Steps.IntoLevel(g)) yield return f;

            yield return g.Press(Down);
            // Down from the start lane gives lane 3, where player one's turtle stands at y 511.
            Assert.Equal(3, g.Get<int>("countLane"));
            Assert.Equal(511f, Steps.Turtle(g).Y);
            float x = Steps.Turtle(g).X;
            // Holding Right for 10 frames must move the turtle more than 30 pixels.
            g.Hold(Right, true);
            yield return 10;
            g.Hold(Right, false);
            yield return 3;
            Assert.True(Steps.Turtle(g).X > x + 30);

            // Two hurdles cleared in a row: 100, then the combo's 200.
            for (int i = 0; i < 2; i++)
            {
                yield return g.Press(A);
                // The hurdle is put under the shadow while the turtle is in the air, so it is
                // cleared rather than hit.
                Assert.True(g.Get<bool>("flagJumping"));
                Assert.True(Steps.Turtle(g).Y < 511f);
                Steps.Put(g, "Hurdles", Steps.Shadow(g).X, Steps.HurdleY[2]);
                yield return g.Until(() => Landed(g), 60, "landing");
            }
            Assert.Equal(300, g.Get<int>("score"));
            Assert.Equal(511f, Steps.Turtle(g).Y);

            // Once a score has hidden, the next one shows for 50 frames, as the other players' do.
            yield return g.Until(() => !g.Get<bool>("flagJumpScored"), 100, "the score to hide");
            yield return g.Press(A);
            Steps.Put(g, "Hurdles", Steps.Shadow(g).X, Steps.HurdleY[2]);
            yield return g.UntilFlag("flagJumpScored", 60);
            int shown = 0;
            // The lambda counts the frames the score stays up; ++shown > 0 is always true, so
            // shown ends as the number of checks until the flag drops.
            yield return g.Until(() => ++shown > 0 && !g.Get<bool>("flagJumpScored"), 100, "the score to hide");
            Assert.InRange(shown, 45, 55);

            // A wall costs a life once the turtle has slid away, then it is invincible for a while.
            Steps.Put(g, "Walls", Steps.Shadow(g).X, Steps.WallY[2]);
            // The smack must start within 5 frames of the wall. The life is only lost once
            // flagInvinsible comes on, within 200 frames.
            yield return g.UntilFlag("flagsmack", 5);
            yield return g.UntilFlag("flagInvinsible", 200);
            Assert.Equal(2, g.Get<int>("lives"));
            yield return 3;
            // A second wall during invincibility gives no smack.
            Steps.Put(g, "Walls", Steps.Shadow(g).X, Steps.WallY[2]);
            yield return 10;
            Assert.False(g.Get<bool>("flagsmack"));

            // The fifteenth obstacle speeds the level up.
            g.Set("countObstacles", 14);
            g.Set("countGenerate", 1);
            yield return 2;
            Steps.Clear(g);
            Assert.Equal(1.5f, g.Get<float>("speedFactor"));

            // Jumping distance to 50 with countMeter at 1 moves the distance pointer to about x
            // 604 and shows the halfway banner.
            g.Set("distance", 50f);
            g.Set("countMeter", 1);
            yield return 2;
            Assert.InRange(Steps.Turtle(g, "distancePointer").X, 603f, 605f);
            Assert.True(g.Get<bool>("flagBannerAnimHalfway"));

            // At distance 99 the level must finish within 5 frames and reach the totals within
            // 300.
            g.Set("distance", 99f);
            g.Set("countMeter", 1);
            yield return g.UntilFlag("flagLevelFinished", 5);
            yield return g.UntilFlag("flagTotals", 300);
            Assert.False(g.Get<bool>("flagGameplay"));
        }

        [Fact]
        public void Running_level_changes_lane_moves_jumps_scores_hits_speeds_up_and_finishes() { Test.Play(Running); }

        static IEnumerable<int> Swimming(TestGame g)
        {
            Steps.SkipSplash(g);
            yield return 5;
            // Start opens player select, Start locks in pad one, Start on the second pad locks in
            // player two, and A opens the map.
            yield return g.Press(Start);
            yield return g.Press(Start);
            yield return g.Press(Start, 1);
            yield return g.Press(A);
            yield return g.UntilFlag("flagLevelSelect");
            g.Set("flagLevel4Unlocked", true);
            // With level 4 unlocked, Right reaches position 2, the swimming level.
            yield return g.Press(Right);
            foreach (int f in Steps.IntoLevel(g)) yield return f;
            Assert.True(g.Get<bool>("flagSwimming"));

            // Forty frames of Up reach the top bound, y 294 to 300, where A makes a jump.
            g.Hold(Up, true);
            yield return 40;
            g.Hold(Up, false);
            yield return 3;
            Assert.InRange(Steps.Turtle(g, "turtleSwim").Y, 294f, 300f);
            yield return g.Press(A);
            Assert.True(g.Get<bool>("flagJumping"));
            Assert.True(Steps.Turtle(g, "turtleSwim").Y < 294f);
            yield return g.Until(() => Landed(g), 60, "landing");

            // Seventy frames of Down reach the bottom bound, y 600 to 606, where A makes no jump.
            g.Hold(Down, true);
            yield return 70;
            g.Hold(Down, false);
            yield return 3;
            Assert.InRange(Steps.Turtle(g, "turtleSwim").Y, 600f, 606f);
            yield return g.Press(A);
            Assert.False(g.Get<bool>("flagJumping"));

            // A ring put 32 pixels right of and below the swimming turtle's position is collected
            // within 2 frames for 100 points.
            Steps.Put(g, "Rings", Steps.Turtle(g, "turtleSwim").X + 32, Steps.Turtle(g, "turtleSwim").Y + 32);
            yield return 2;
            Assert.Equal(100, g.Get<int>("score"));
            // Once a score has hidden, the next ring's shows for 50 frames, as the other players' do.
            yield return g.Until(() => !g.Get<bool>("flagSwimScored"), 100, "the score to hide");
            Steps.Put(g, "Rings", Steps.Turtle(g, "turtleSwim").X + 32, Steps.Turtle(g, "turtleSwim").Y + 32);
            int shown = 0;
            // ++shown > 1 is false at the first check, so one frame passes for the new ring's
            // score to come up before the flag may be seen down.
            yield return g.Until(() => ++shown > 1 && !g.Get<bool>("flagSwimScored"), 100, "the next score to show and hide");
            Assert.InRange(shown, 45, 55);

            // A fish moved onto the turtle bites within 5 frames, and one life is lost once
            // invincibility starts.
            g.Get<AnimatedTexture[]>("Fish")[0].Position = Steps.Turtle(g, "turtleSwim");
            yield return g.UntilFlag("flagsmack", 5);
            yield return g.UntilFlag("flagInvinsible", 200);
            Assert.Equal(2, g.Get<int>("lives"));

            // Player one out while player two swims on: the turtle slides off at the top and stops there.
            g.Set("lives", 0);
            // With no lives left, the next bite can only land after invincibility ends, which is
            // given 200 frames.
            yield return g.Until(() => !g.Get<bool>("flagInvinsible"), 200, "player one open to a bite");
            g.Get<AnimatedTexture[]>("Fish")[0].Position = Steps.Turtle(g, "turtleSwim");
            yield return g.UntilFlag("flagGameOver", 5);
            yield return 100;
            Assert.True(g.Get<bool>("flagGameplay"));
            // Player two is still in, so gameplay goes on, and player one's turtle stays between y
            // -515 and -500.
            Assert.InRange(Steps.Turtle(g, "turtleSwim").Y, -515f, -500f);
        }

        [Fact]
        public void Swimming_level_keeps_within_bounds_jumps_at_the_surface_scores_rings_and_fish_bite() { Test.Play(Swimming, pads: 2); }

        static IEnumerable<int> FourPlayers(TestGame g)
        {
            Steps.SkipSplash(g);
            yield return 5;
            yield return g.Press(Start);
            for (int pad = 0; pad < 4; pad++)
                yield return g.Press(Start, pad);
            yield return g.Press(A);
            yield return g.UntilFlag("flagLevelSelect");
            foreach (int f in Steps.IntoLevel(g)) yield return f;

            float x1 = Steps.Turtle(g).X, x2 = Steps.Turtle(g, "turtle2").X;
            // Holding Right on the second pad moves only turtle2; player one's x must not change.
            g.Hold(Right, true, 1);
            yield return 10;
            g.Hold(Right, false, 1);
            yield return 3;
            Assert.True(Steps.Turtle(g, "turtle2").X > x2 + 30);
            Assert.Equal(x1, Steps.Turtle(g).X);
            // The third pad's Down moves turtle3 from y 400 to 456, and Up moves it back.
            yield return g.Press(Down, 2);
            Assert.Equal(456f, Steps.Turtle(g, "turtle3").Y);
            yield return g.Press(Up, 2);
            Assert.Equal(400f, Steps.Turtle(g, "turtle3").Y);

            // Only player four jumps over the hurdle, so only score4 gets 100.
            yield return g.Press(A, 3);
            Steps.Put(g, "Hurdles", Steps.Shadow(g, 4).X, Steps.HurdleY[3]);
            yield return g.Until(() => !g.Get<bool>("flagJumping4") && !g.Get<bool>("flagFalling4"), 60, "landing");
            Assert.Equal((0, 0, 0, 100), (g.Get<int>("score"), g.Get<int>("score2"), g.Get<int>("score3"), g.Get<int>("score4")));

            // The wall under player three's shadow costs only player three a life.
            Steps.Put(g, "Walls", Steps.Shadow(g, 3).X, Steps.WallY[0]);
            yield return g.UntilFlag("flagInvinsible3", 200);
            Assert.Equal((3, 3, 2, 3), (g.Get<int>("lives"), g.Get<int>("lives2"), g.Get<int>("lives3"), g.Get<int>("lives4")));

            // With player two's lives at 0, the wall ends only player two's game, and gameplay
            // goes on.
            g.Set("lives2", 0);
            Steps.Put(g, "Walls", Steps.Shadow(g, 2).X, Steps.WallY[2]);
            yield return g.UntilFlag("flagGameOver2", 5);
            yield return 5;
            Assert.False(g.Get<bool>("flagGameOver") || g.Get<bool>("flagGameOver3") || g.Get<bool>("flagGameOver4"));
            Assert.True(g.Get<bool>("flagGameplay"));

            // Players one, two and three out: player four still runs and scores, and no game over screen comes.
            g.Set("lives", 0);
            Steps.Put(g, "Walls", Steps.Shadow(g).X, Steps.WallY[1]);
            yield return g.UntilFlag("flagGameOver", 5);
            yield return 5;
            Assert.True(g.Get<bool>("flagGameplay"));
            g.Set("lives3", 0);
            yield return g.Until(() => !g.Get<bool>("flagInvinsible3"), 200, "player three open to a hit");
            Steps.Put(g, "Walls", Steps.Shadow(g, 3).X, Steps.WallY[0]);
            yield return g.UntilFlag("flagGameOver3", 5);
            yield return g.Press(A, 3);
            Steps.Put(g, "Hurdles", Steps.Shadow(g, 4).X, Steps.HurdleY[3]);
            yield return g.Until(() => g.Get<int>("score4") > 100, 60, "player four's score");
            yield return g.Capture();
            Assert.True(g.Get<bool>("flagGameplay"));
            // While player four plays on, the screen centre is not the dark red 0x60,0,0 of the
            // game over screen.
            Assert.NotEqual(new Color(0x60, 0, 0), g.Pixel(640, 360));

            // Player four out too: the game over screen, then the map.
            g.Set("lives4", 0);
            // Once all four are out, gameplay stops, the centre turns dark red, and the map
            // follows within 400 frames.
            Steps.Put(g, "Walls", Steps.Shadow(g, 4).X, Steps.WallY[3]);
            yield return g.UntilFlag("flagGameOver4", 5);
            yield return g.Capture();
            Assert.False(g.Get<bool>("flagGameplay"));
            AssertColor(g, 640, 360, 0x60, 0, 0);
            yield return g.UntilFlag("flagLevelSelect", 400);
        }

        [Fact]
        public void Four_players_each_have_their_own_turtle_lives_score_and_game_over() { Test.Play(FourPlayers, pads: 4); }

        static IEnumerable<int> Pause(TestGame g)
        {
            foreach (int f in Steps.ToMap(g)) yield return f;
            foreach (int f in Steps.IntoLevel(g)) yield return f;
            // Start pauses, turning gameplay off and the screen centre to 0x2f,0x2f,0x4f; B
            // resumes.
            yield return g.Press(Start);
            Assert.True(g.Get<bool>("flagPaused"));
            Assert.False(g.Get<bool>("flagGameplay"));
            yield return g.Capture();
            AssertColor(g, 640, 360, 0x2f, 0x2f, 0x4f);
            yield return g.Press(B);
            Assert.True(g.Get<bool>("flagGameplay"));
            Assert.False(g.Get<bool>("flagPaused"));

            // Start then Back on the pause screen leaves for the map, and A starts the level
            // again.
            yield return g.Press(Start);
            yield return g.Press(Back);
            Assert.True(g.Get<bool>("flagLevelSelect"));
            Assert.False(g.Get<bool>("flagPaused") || g.Get<bool>("flagGameplay"));

            yield return g.Press(A);
            Assert.True(g.Get<bool>("flagGameplay"));
            // Unplugging player one's pad during play must pause within 10 frames.
            yield return g.Unplug(0);
            yield return g.UntilFlag("flagPaused", 10);
        }

        [Fact]
        public void Pause_resumes_and_starts_over_and_a_pad_disconnect_pauses() { Test.Play(Pause); }

        static IEnumerable<int> GameOver(TestGame g)
        {
            foreach (int f in Steps.ToMap(g)) yield return f;
            foreach (int f in Steps.IntoLevel(g)) yield return f;
            // With no lives left, one wall ends the game.
            g.Set("lives", 0);
            Steps.Put(g, "Walls", Steps.Shadow(g).X, Steps.WallY[1]);
            yield return g.UntilFlag("flagGameOver", 5);
            yield return g.Capture();
            Assert.False(g.Get<bool>("flagGameplay"));
            AssertColor(g, 640, 360, 0x60, 0, 0);
            yield return g.UntilFlag("flagLevelSelect", 400);
            Assert.False(g.Get<bool>("flagGameOver"));
            // Back on the map, game over is cleared and the lives are 3 again.
            Assert.Equal(3, g.Get<int>("lives"));
        }

        [Fact]
        public void Game_over_shows_its_screen_then_the_map() { Test.Play(GameOver); }

        static IEnumerable<int> Totals(TestGame g)
        {
            foreach (int f in Steps.ToMap(g)) yield return f;
            foreach (int f in Steps.IntoLevel(g)) yield return f;
            // One cleared hurdle gives 100 points before the level is finished by jumping distance
            // to 99.
            yield return g.Press(A);
            Steps.Put(g, "Hurdles", Steps.Shadow(g).X, Steps.HurdleY[1]);
            yield return g.Until(() => Landed(g), 60, "landing");
            g.Set("distance", 99f);
            g.Set("countMeter", 1);
            yield return g.UntilFlag("flagTotals", 300);
            // Finishing level 1 unlocks level 4 and records 100 as the new high score of level 2
            // on the totals screen.
            Assert.True(g.Get<bool>("flagLevel4Unlocked"));
            Assert.True(g.Get<bool>("totalsSetNewScore"));
            Assert.Equal((2, 100), (g.Get<int>("totalsLevel"), g.Get<int>("totalsHiscore")));

            // The player's line, "Player 1: 100", is centred.
            yield return g.Capture();
            // Looks for the leftmost and rightmost pixels with red above 128 in rows 150 to 179. A
            // line centred on x 640 has left + right near 1280, within 5.
            int left = 1280, right = 0;
            for (int y = 150; y < 180; y++)
                for (int x = 0; x < 1280; x++)
                    if (g.Pixel(x, y).R > 128)
                    {
                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                    }
            Assert.True(right > left, "no score line");
            Assert.InRange(left + right, 1275, 1285);

            yield return g.Press(A);
            Assert.True(g.Get<bool>("flagLevelSelect"));
            // Test.Play set XDG_DATA_HOME in this game's process, so this is the save the game has
            // just written.
            string save = Test.SaveFile(Environment.GetEnvironmentVariable("XDG_DATA_HOME"));
            SaveGameData data;
            using (Stream stream = File.OpenRead(save))
                data = (SaveGameData)new XmlSerializer(typeof(SaveGameData)).Deserialize(stream);
            Assert.Equal((100, "Player 1", true), (data.BigScore, data.BigScoreGamerTag, data.flagLevel4UnlockedSave));

            // In the full version the last level, Dungeon Dash, leads to the champion screen.
            Guide.SimulateTrialMode = false;
            // The full version and three more unlocked levels let the selector reach position 5,
            // whose level is numbered 3.
            g.Set("flagLevel2Unlocked", true);
            g.Set("flagLevel5Unlocked", true);
            g.Set("flagLevel3Unlocked", true);
            foreach (int move in new[] { Right, Right, Down, Left })
                yield return g.Press(move);
            Assert.Equal(5, g.Get<int>("selectorpos"));
            foreach (int f in Steps.IntoLevel(g)) yield return f;
            Assert.Equal(3, g.Get<int>("level"));
            g.Set("distance", 99f);
            g.Set("countMeter", 1);
            yield return g.UntilFlag("flagTotals", 300);
            yield return g.Press(A);
            // After the last level's totals, A shows the champion screen, and a further A returns
            // to the map.
            Assert.True(g.Get<bool>("flagChampion"));
            yield return g.Press(A);
            Assert.True(g.Get<bool>("flagLevelSelect"));
            Assert.False(g.Get<bool>("flagChampion"));
        }

        [Fact]
        public void Totals_unlock_the_next_level_save_progress_and_Dungeon_Dash_crowns_a_champion() { Test.Play(Totals); }

        static IEnumerable<int> SaveOnReset(TestGame g)
        {
            foreach (int f in Steps.ToMap(g)) yield return f;
            // Set on the map just before B, so the values reach the save made on the way back to
            // the menu.
            g.Set("hiscore", 777);
            g.Set("hiscoreTag", "Player 1");
            g.Set("flagLevel4Unlocked", true);
            yield return g.Press(B);
            Assert.True(g.Get<bool>("flagMenu"));
        }

        static IEnumerable<int> Restored(TestGame g)
        {
            // A second process on the same data folder must reach the menu within 1000 frames with
            // the saved high score, holder and unlock.
            yield return g.UntilFlag("flagMenu", 1000);
            Assert.Equal((777, "Player 1", true), (g.Get<int>("hiscore"), g.Get<string>("hiscoreTag"), g.Get<bool>("flagLevel4Unlocked")));
            yield return g.Press(Start);
            yield return g.Press(Start);
            yield return g.Press(A);
            // Right reaching 2 proves the restored level 4 unlock is in effect.
            yield return g.Press(Right);
            Assert.Equal(2, g.Get<int>("selectorpos"));
        }

        [Fact]
        public void Saved_progress_is_restored_at_the_next_start()
        {
            // Both runs share one data folder, so the second starts from the first one's save.
            string home = Test.NewDataHome();
            Test.Play(SaveOnReset, dataHome: home);
            Test.Play(Restored, dataHome: home);
        }

        static IEnumerable<int> HowToPlay(TestGame g)
        {
            foreach (int f in Steps.ToMap(g)) yield return f;
            // A level's first start opens the how to play screen, with 0x2a,0x4a,0x6a at its
            // centre.
            yield return g.Press(A);
            Assert.True(g.Get<bool>("flagHowToPlay"));
            yield return g.Capture();
            AssertColor(g, 640, 360, 0x2a, 0x4a, 0x6a);
            // For 150 frames, no obstacle is made and no music plays.
            yield return 150;
            Assert.Equal(0, g.Get<int>("countObstacles"));
            Assert.False(g.Get<bool>("flagMusicPlaying"));
            // A closes the screen without making a jump, starts the music, and an obstacle follows
            // within 110 frames.
            yield return g.Press(A);
            Assert.False(g.Get<bool>("flagHowToPlay"));
            Assert.False(g.Get<bool>("flagJumping"));
            Assert.True(g.Get<bool>("flagMusicPlaying"));
            yield return g.Until(() => g.Get<int>("countObstacles") > 0, 110, "an obstacle");

            // Starting the same level again, from the pause screen through the map, goes straight
            // to gameplay.
            yield return g.Press(Start);
            yield return g.Press(Back);
            yield return g.Press(A);
            Assert.True(g.Get<bool>("flagGameplay"));
            Assert.False(g.Get<bool>("flagHowToPlay"));
            Assert.True(g.Get<bool>("flagMusicPlaying"));
        }

        [Fact]
        public void How_to_play_shows_at_a_levels_first_start_and_A_starts_it() { Test.Play(HowToPlay); }
    }
}
