/*
 * Ends a level run, resets the game back to the level map, guides a player toward buying the full
 * game, and keeps best scores and unlock flags in an XML save file. GoToNextLevel and
 * ResetEverything rewrite the same shared game fields that gameplay reads: lives, lanes, turtle
 * and shadow positions, per-turtle flags and generation counters. The running levels are chosen by
 * level and the swimming ones by levelSwimming, and flagSwimming decides which set applies.
 * CreateSave, SaveGame and LoadGame each open the same container and file name through
 * OpenContainer and dispose the container before finishing. None of them touch storage when the
 * device is null or disconnected.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace Hurdle_Turtle_2
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Ends a finished run and moves from gameplay to the totals screen. It first fills the
        /// totals fields: whether a level was just unlocked, which level, and which best score to
        /// show. It then resets the per-run state for all four turtles, stops the level's music and
        /// records the unlock. The totals test must run before the unlock flags are set further
        /// down, or the level would already count as unlocked.
        /// </summary>
        void GoToNextLevel()
        {
            // Reset HUD
            if (flagSwimming == false)
            {
                // set flags to unlocked for playing animation, quite roundabout really
                if (level == 1)
                {
                    // Finishing level 1 later unlocks flagLevel4Unlocked, so the unlock is only
                    // announced when that flag is still false.
                    if (flagLevel4Unlocked == false)
                    {
                        totalsLevelUnlocked = true;
                    }
                }
                else
                    if (level == 2)
                    {
                        // Same rule for level 2 and flagLevel5Unlocked.
                        if (flagLevel5Unlocked == false)
                        {
                            totalsLevelUnlocked = true;
                        }
                    }
                    else
                        if (level == 3)
                        {
                            // do nothing
                        }
                // The level shown on the totals screen is one past the map selector position; for
                // example, selectorpos 1 gives totalsLevel 2.
                if (totalsLevelUnlocked == true)
                {
                    totalsLevel = selectorpos + 1;
                }

                // Unless this run set a new score, the totals screen shows the stored best for the
                // level just played: hiscore, hiscore2 or hiscore3 for levels 1 to 3.
                if (level == 1)
                {
                    if (totalsSetNewScore == false)
                    {
                        totalsHiscore = hiscore;
                    }
                }
                else
                    if (level == 2)
                    {
                        if (totalsSetNewScore == false)
                        {
                            totalsHiscore = hiscore2;
                        }
                    }
                    else
                        if (level == 3)
                        {
                            if (totalsSetNewScore == false)
                            {
                                totalsHiscore = hiscore3;
                            }
                        }
                // Every wall, top wall and hurdle is moved to the same fixed position (1500,
                // -500), so none of the last run's obstacles stay where they were.
                for (int i = 0; i < Walls.Length; i++)
                {
                    Walls[i].position = new Vector2(1500, -500);
                }
                for (int i = 0; i < TopWalls.Length; i++)
                {
                    TopWalls[i].position = new Vector2(1500, -500);
                }
                for (int i = 0; i < Hurdles.Length; i++)
                {
                    Hurdles[i].position = new Vector2(1500, -500);
                }
                // Per-run state restarts for all four turtles: game-over flags cleared and 3 lives
                // each.
                flagGameOver = false;
                flagGameOver2 = false;
                flagGameOver3 = false;
                flagGameOver4 = false;
                lives = 3;
                lives2 = 3;
                lives3 = 3;
                lives4 = 3;
                distance = 0;
                speedFactor = 1.0f;
                footspeed = 0.0f;
                flagLevelFinished = false;
                // Only the X coordinate of the distance pointer goes back to its start; its Y is
                // left as it is.
                distancePointer.Position.X = constDistancePointerStart.X;
                // Starting lanes match the Y positions below, 50 apart: turtle3 is in lane 1 at
                // 350, turtle in lane 2 at 400, turtle2 in lane 3 at 450 and turtle4 in lane 4 at
                // 500.
                countLane = 2;
                countLane2 = 3;
                countLane3 = 1;
                countLane4 = 4;
                turtle.Position = new Vector2(100, 400);
                turtle2.Position = new Vector2(100, 450);
                turtle3.Position = new Vector2(100, 350);
                turtle4.Position = new Vector2(100, 500);
                // Both the walking and the swimming sprites are placed, so whichever kind the next
                // level uses starts in the same spot.
                turtleSwim.Position = new Vector2(100, 400);
                turtle2Swim.Position = new Vector2(100, 450);
                turtle3Swim.Position = new Vector2(100, 350);
                turtle4Swim.Position = new Vector2(100, 500);
                // Each shadow sits 64 units right of and below its turtle; a turtle at (100, 400)
                // gets a shadow at (164, 464).
                shadow.position = new Vector2(100 + 64, (400) + 64);
                shadow2.position = new Vector2(100 + 64, (450) + 64);
                shadow3.position = new Vector2(100 + 64, (350) + 64);
                shadow4.position = new Vector2(100 + 64, (500) + 64);
                // Jump, fall, invincibility, smack and trip flags are cleared for each turtle, so
                // no turtle begins mid-jump or mid-hit.
                flagJumping = false;
                flagJumping2 = false;
                flagJumping3 = false;
                flagJumping4 = false;
                flagFalling = false;
                flagFalling2 = false;
                flagFalling3 = false;
                flagFalling4 = false;
                flagInvinsible = false;
                flagsmack = false;
                flagtrip = false;
                flagInvinsible2 = false;
                flagsmack2 = false;
                flagtrip2 = false;
                flagInvinsible3 = false;
                flagsmack3 = false;
                flagtrip3 = false;
                flagInvinsible4 = false;
                flagsmack4 = false;
                flagtrip4 = false;
                countJump = 0;
                countJump2 = 0;
                countJump3 = 0;
                countJump4 = 0;
                countHurdle = 0;
                countObstacles = 0;
                // The generation and meter counters are set back to 100 together with their top
                // values.
                countGenerate = 100;
                topGenerate = 100;
                countMeter = 100;
                topMeter = 100;
                flagPaused = false;
                // Only the track of the level just played is stopped; levels 1 to 3 use instMusic,
                // instMusic2 and instMusic3.
                if (level == 1)
                {
                    instMusic.Stop();
                }
                if (level == 2)
                {
                    instMusic2.Stop();
                }
                if (level == 3)
                {
                    instMusic3.Stop();
                }
                flagMusicPlaying = false;
                // The unlock is recorded only after the totals fields above were filled. Level 1
                // sets flagLevel4Unlocked in any mode, level 2 sets flagLevel5Unlocked only
                // outside trial mode, and level 3 unlocks nothing.
                if (level == 1)
                {
                    if (flagLevel4Unlocked == false)
                    {
                        flagLevel4Unlocked = true;
                    }
                }
                else
                    if (level == 2)
                    {
                        if (flagLevel5Unlocked == false && Guide.IsTrialMode == false)
                        {
                            flagLevel5Unlocked = true;
                        }
                    }
                    else
                        if (level == 3)
                        {
                            // do nothing
                        }
            }
            else
            {
                // The swimming branch follows the same steps as the running one. Here
                // levelSwimming selects hiscore4 or hiscore5, flagLevel2Unlocked or
                // flagLevel3Unlocked, and instMusic4 or instMusic5.
                if (flagSwimming == true)
                {
                    if (levelSwimming == 1)
                    {
                        // Swimming level 1 announces an unlock only outside trial mode, the same
                        // condition under which flagLevel2Unlocked is set below.
                        if (flagLevel2Unlocked == false && Guide.IsTrialMode == false)
                        {
                            totalsLevelUnlocked = true;
                        }
                    }
                    else
                        if (levelSwimming == 2)
                        {
                            if (flagLevel3Unlocked == false)
                            {
                                totalsLevelUnlocked = true;
                            }
                        }
                    if (totalsLevelUnlocked == true)
                    {
                        totalsLevel = selectorpos + 1;
                    }

                    if (levelSwimming == 1)
                    {
                        if (totalsSetNewScore == false)
                        {
                            totalsHiscore = hiscore4;
                        }
                    }
                    else
                        if (levelSwimming == 2)
                        {
                            if (totalsSetNewScore == false)
                            {
                                totalsHiscore = hiscore5;
                            }
                        }
                    // Rings, front rings and fish are moved to the same fixed position as the
                    // running obstacles.
                    for (int i = 0; i < Rings.Length; i++)
                    {
                        Rings[i].position = new Vector2(1500, -500);
                    }
                    for (int i = 0; i < RingsFront.Length; i++)
                    {
                        RingsFront[i].position = new Vector2(1500, -500);
                    }
                    for (int i = 0; i < Fish.Length; i++)
                    {
                        Fish[i].Position = new Vector2(1500, -500);
                    }
                    flagGameOver = false;
                    flagGameOver2 = false;
                    flagGameOver3 = false;
                    flagGameOver4 = false;
                    lives = 3;
                    lives2 = 3;
                    lives3 = 3;
                    lives4 = 3;
                    distance = 0;
                    speedFactor = 1.0f;
                    footspeed = 0.0f;
                    flagLevelFinished = false;
                    distancePointer.Position.X = constDistancePointerStart.X;
                    countLane = 2;
                    countLane2 = 3;
                    countLane3 = 1;
                    countLane4 = 4;
                    turtle.Position = new Vector2(100, 400);
                    turtle2.Position = new Vector2(100, 450);
                    turtle3.Position = new Vector2(100, 350);
                    turtle4.Position = new Vector2(100, 500);
                    turtleSwim.Position = new Vector2(100, 400);
                    turtle2Swim.Position = new Vector2(100, 450);
                    turtle3Swim.Position = new Vector2(100, 350);
                    turtle4Swim.Position = new Vector2(100, 500);
                    shadow.position = new Vector2(100 + 64, (400) + 64);
                    shadow2.position = new Vector2(100 + 64, (450) + 64);
                    shadow3.position = new Vector2(100 + 64, (350) + 64);
                    shadow4.position = new Vector2(100 + 64, (500) + 64);
                    flagJumping = false;
                    flagJumping2 = false;
                    flagJumping3 = false;
                    flagJumping4 = false;
                    flagFalling = false;
                    flagFalling2 = false;
                    flagFalling3 = false;
                    flagFalling4 = false;
                    flagInvinsible = false;
                    flagsmack = false;
                    flagtrip = false;
                    flagInvinsible2 = false;
                    flagsmack2 = false;
                    flagtrip2 = false;
                    flagInvinsible3 = false;
                    flagsmack3 = false;
                    flagtrip3 = false;
                    flagInvinsible4 = false;
                    flagsmack4 = false;
                    flagtrip4 = false;
                    countJump = 0;
                    countJump2 = 0;
                    countJump3 = 0;
                    countJump4 = 0;
                    countHurdle = 0;
                    countObstacles = 0;
                    countGenerate = 100;
                    topGenerate = 100;
                    countMeter = 100;
                    topMeter = 100;
                    flagPaused = false;
                    // Only the swimming track that was playing is stopped: instMusic4 for swimming
                    // level 1, instMusic5 for swimming level 2.
                    if (levelSwimming == 1)
                    {
                        instMusic4.Stop();
                    }
                    if (levelSwimming == 2)
                    {
                        instMusic5.Stop();
                    }
                    flagMusicPlaying = false;
                    // Both swimming unlocks happen only outside trial mode: level 1 opens
                    // flagLevel2Unlocked and level 2 opens flagLevel3Unlocked.
                    if (levelSwimming == 1)
                    {
                        if (flagLevel2Unlocked == false && Guide.IsTrialMode == false)
                        {
                            flagLevel2Unlocked = true;
                        }
                    }
                    else
                        if (levelSwimming == 2)
                        {
                            if (flagLevel3Unlocked == false && Guide.IsTrialMode == false)
                            {
                                flagLevel3Unlocked = true;
                            }
                        }
                }
            }

            // Both branches end here, switching from gameplay to the totals screen; this method
            // itself does not save.
            flagGameplay = false;
            flagTotals = true;
        }

        /// <summary>
        /// Returns to the level-select map from any state. It clears more than GoToNextLevel does:
        /// scoring flags, combo counters, obstacle counts, both obstacle sets and the totals
        /// fields. It also sets level and levelSwimming back to 1, switches to the map music and
        /// finally saves scores and unlock flags.
        /// </summary>
        void ResetEverything()
        {
            countTransition = 300;
            countBannerAnimHalfway = 200;
            flagBannerAnimHalfway = false;
            flagGameOver = false;
            flagGameOver2 = false;
            flagGameOver3 = false;
            flagGameOver4 = false;
            flagGameplay = false;
            flagSwimming = false;
            // The map selector starts at position 1, drawn at posMapLevel1.
            selectorpos = 1;
            selector.Position = posMapLevel1;
            flagLevelSelect = true;
            flagLevelFinished = false;
            flagPaused = false;
            // Music is stopped by reading level and levelSwimming before they are set back to 1
            // below; reversing that order would stop the wrong track.
            if (level == 1)
            {
                instMusic.Stop();
            }
            if (level == 2)
            {
                instMusic2.Stop();
            }
            if (level == 3)
            {
                instMusic3.Stop();
            }
            if (levelSwimming == 1)
            {
                instMusic4.Stop();
            }
            if (levelSwimming == 2)
            {
                instMusic5.Stop();
            }
            // The map track starts while both level flags are still false for gameplay music.
            instMusicMap.Play();
            flagMusicPlaying = false;
            flagGameOverPlaying = false;
            level = 1;
            levelSwimming = 1;
            // Running and swimming obstacles are both moved away, since the next level chosen
            // could be of either kind.
            for (int i = 0; i < Walls.Length; i++)
            {
                Walls[i].position = new Vector2(1500, -500);
            }
            for (int i = 0; i < TopWalls.Length; i++)
            {
                TopWalls[i].position = new Vector2(1500, -500);
            }
            for (int i = 0; i < Hurdles.Length; i++)
            {
                Hurdles[i].position = new Vector2(1500, -500);
            }
            for (int i = 0; i < Rings.Length; i++)
            {
                Rings[i].position = new Vector2(1500, -500);
            }
            for (int i = 0; i < RingsFront.Length; i++)
            {
                RingsFront[i].position = new Vector2(1500, -500);
            }
            for (int i = 0; i < Fish.Length; i++)
            {
                Fish[i].Position = new Vector2(1500, -500);
            }
            bannerFaster.position.X = 2000;
            distance = 0;
            lives = 3;
            lives2 = 3;
            lives3 = 3;
            lives4 = 3;
            speedFactor = 1.0f;
            footspeed = 0.0f;
            countLane = 2;
            countLane2 = 3;
            countLane3 = 1;
            countLane4 = 4;
            turtle.Position = new Vector2(100, 400);
            turtle2.Position = new Vector2(100, 450);
            turtle3.Position = new Vector2(100, 350);
            turtle4.Position = new Vector2(100, 500);
            turtleSwim.Position = new Vector2(100, 400);
            turtle2Swim.Position = new Vector2(100, 450);
            turtle3Swim.Position = new Vector2(100, 350);
            turtle4Swim.Position = new Vector2(100, 500);
            shadow.position = new Vector2(100 + 64, (400) + 64);
            shadow2.position = new Vector2(100 + 64, (450) + 64);
            shadow3.position = new Vector2(100 + 64, (350) + 64);
            shadow4.position = new Vector2(100 + 64, (500) + 64);
            flagJumping = false;
            flagJumping2 = false;
            flagJumping3 = false;
            flagJumping4 = false;
            flagFalling = false;
            flagFalling2 = false;
            flagFalling3 = false;
            flagFalling4 = false;
            flagInvinsible = false;
            flagsmack = false;
            flagtrip = false;
            flagInvinsible2 = false;
            flagsmack2 = false;
            flagtrip2 = false;
            flagInvinsible3 = false;
            flagsmack3 = false;
            flagtrip3 = false;
            flagInvinsible4 = false;
            flagsmack4 = false;
            flagtrip4 = false;
            // Jump and swim scoring flags are cleared here but not in GoToNextLevel.
            flagJumpScored = false;
            flagJumpScored2 = false;
            flagJumpScored3 = false;
            flagJumpScored4 = false;
            flagSwimScored = false;
            flagSwimScored2 = false;
            flagSwimScored3 = false;
            flagSwimScored4 = false;
            countJump = 0;
            countJump2 = 0;
            countJump3 = 0;
            countJump4 = 0;
            // Consecutive jump and ring combos restart at 1, while the jump counts above restart
            // at 0.
            countConsecutiveJumps = 1;
            countConsecutiveJumps2 = 1;
            countConsecutiveJumps3 = 1;
            countConsecutiveJumps4 = 1;
            countConsecutiveRings = 1;
            countConsecutiveRings2 = 1;
            countConsecutiveRings3 = 1;
            countConsecutiveRings4 = 1;
            countHurdle = 0;
            countRings = 0;
            countWall = 0;
            countTopWall = 0;
            countFish = 0;
            countObstacles = 0;
            countGenerate = 100;
            topGenerate = 100;
            countMeter = 100;
            topMeter = 100;
            // The per-turtle jump and swim counters restart at 100.
            counterJump = 100;
            counterJump2 = 100;
            counterJump3 = 100;
            counterJump4 = 100;
            counterSwim = 100;
            counterSwim2 = 100;
            counterSwim3 = 100;
            counterSwim4 = 100;
            // The totals fields go back to empty, so the next GoToNextLevel starts with no unlock
            // announced and no new score set.
            totalsGamertag = "";
            totalsSetNewScore = false;
            totalsHiscore = 0;
            totalsLevelUnlocked = false;
            totalsLevel = 0;
            // Saving comes last, after all state is reset; the current best scores are passed in
            // and the tags and unlock flags are read from fields.
            SaveGame(device, hiscore, hiscore2, hiscore3, hiscore4, hiscore5);
        }

        /// <summary>
        /// Leads the player at index toward a purchase. With no signed-in profile it opens the
        /// sign-in screen for one pane. With a profile not signed in to Live it shows a warning
        /// box. Only a Live-signed-in profile gets the marketplace.
        /// </summary>
        void UnlockFullGame(PlayerIndex index)
        {
            // Get a reference to the current player
            gamer = Gamer.SignedInGamers[index];
            // Detect that the player is actually signed-in
            if (gamer == null)
            {
                // If not, show the signin UI
                // (requires a display in reasonable proximity)
                Guide.ShowSignIn(1, false);
            }
            // They are signed-in
            else
            {
                // check to see if user is signed in
                if (gamer.IsSignedInToLive == false)
                {
                    // inform user
                    String strTitle = "Oh noes!";
                    String strMsg = "Unfortunately, you're currently using a local profile.  You will need to sign in to " +
                    "an Xbox Live enabled profile that is allowed to purchase content before continuing.";
                    String[] strBtn = { "Sounds good!  I'll be right back." };
                    // The message box is asynchronous: button index 0 is the default, and
                    // ConfirmWarning is the callback that finishes it.
                    Guide.BeginShowMessageBox(strTitle, strMsg, strBtn, 0, MessageBoxIcon.Warning, ConfirmWarning, null);
                }
                else
                {
                    // check again
                    if (gamer != null && gamer.IsSignedInToLive == true)
                    {
                        // call the marketplace
                        Guide.ShowMarketplace(index);
                    }
                }
            }

        }

        /// <summary>
        /// Finishes the message box opened in UnlockFullGame by passing its async result to
        /// Guide.EndShowMessageBox.
        /// </summary>
        void ConfirmWarning(IAsyncResult result)
        {
            int? confirmed = Guide.EndShowMessageBox(result);
        }

        /// <summary>
        /// Makes sure the save file exists by creating an empty one when it is missing; an existing
        /// file is left as it is. Being static, it uses only the device passed in.
        /// </summary>
        static void CreateSave(StorageDevice device)
        {
            if (device != null && device.IsConnected)
            {
                StorageContainer container = OpenContainer(device, "Hurdle Turtle 2");
                if (!container.FileExists("HT2savefile.sav"))
                {
                    Stream stream = container.CreateFile("HT2savefile.sav");
                    // The new stream is closed before the container is disposed.
                    stream.Close();
                }
                container.Dispose();
            }
        }

        /// <summary>
        /// Writes the five best scores passed in, the five gamer tags from fields and the four
        /// unlock flags into one SaveGameData object. That object is serialized as XML into the
        /// save file. With no connected device nothing is written.
        /// </summary>
        void SaveGame(StorageDevice device, int hiscore, int hiscore2, int hiscore3, int hiscore4, int hiscore5)
        {
            if (device != null && device.IsConnected)
            {
                SaveGameData save = new SaveGameData();
                save.BigScore = hiscore;
                save.BigScore2 = hiscore2;
                save.BigScore3 = hiscore3;
                save.BigScore4 = hiscore4;
                save.BigScore5 = hiscore5;
                save.BigScoreGamerTag = hiscoreTag;
                save.BigScore2GamerTag = hiscoreTag2;
                save.BigScore3GamerTag = hiscoreTag3;
                save.BigScore4GamerTag = hiscoreTag4;
                save.BigScore5GamerTag = hiscoreTag5;
                save.flagLevel2UnlockedSave = flagLevel2Unlocked;
                save.flagLevel3UnlockedSave = flagLevel3Unlocked;
                save.flagLevel4UnlockedSave = flagLevel4Unlocked;
                save.flagLevel5UnlockedSave = flagLevel5Unlocked;
                // The file is created and written in one pass, then the stream is closed and the
                // container disposed, in that order.
                StorageContainer container = OpenContainer(device, "Hurdle Turtle 2");
                Stream stream = container.CreateFile("HT2savefile.sav");
                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                serializer.Serialize(stream, save);
                stream.Close();
                container.Dispose();
            }
        }

        /// <summary>
        /// Reads the save file back into the score, tag and unlock fields and returns the level-1
        /// best score for the caller to keep. Saved scores 2 to 5 below 50 are raised to 50; for
        /// example, 30 or 49 become 50, while 50 or 120 are kept. The level-1 score is returned as
        /// saved.
        /// </summary>
        int LoadGame(StorageDevice device)
        {
            if (device != null && device.IsConnected)
            {
                StorageContainer container = OpenContainer(device, "Hurdle Turtle 2");
                // With no save file yet, best scores 2 to 5 default to 50 and 50 is returned for
                // level 1; tags and unlock flags keep their current values.
                if (!container.FileExists("HT2savefile.sav"))
                {
                    container.Dispose();
                    hiscore2 = 50;
                    hiscore3 = 50;
                    hiscore4 = 50;
                    hiscore5 = 50;
                    return 50;
                }
                else
                {
                    Stream stream = container.OpenFile("HT2savefile.sav", FileMode.Open);
                    XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                    // The stream and container are released right after deserializing, before any
                    // field is changed.
                    SaveGameData data = (SaveGameData)serializer.Deserialize(stream);
                    stream.Close();
                    container.Dispose();
                    if (data.BigScore2 > 49)
                    {
                        hiscore2 = data.BigScore2;
                    }
                    else
                    {
                        hiscore2 = 50;
                    }
                    if (data.BigScore3 > 49)
                    {
                        hiscore3 = data.BigScore3;
                    }
                    else
                    {
                        hiscore3 = 50;
                    }
                    if (data.BigScore4 > 49)
                    {
                        hiscore4 = data.BigScore4;
                    }
                    else
                    {
                        hiscore4 = 50;
                    }
                    if (data.BigScore5 > 49)
                    {
                        hiscore5 = data.BigScore5;
                    }
                    else
                    {
                        hiscore5 = 50;
                    }
                    // Gamer tags and unlock flags are copied as saved, without any check.
                    hiscoreTag = data.BigScoreGamerTag;
                    hiscoreTag2 = data.BigScore2GamerTag;
                    hiscoreTag3 = data.BigScore3GamerTag;
                    hiscoreTag4 = data.BigScore4GamerTag;
                    hiscoreTag5 = data.BigScore5GamerTag;
                    flagLevel2Unlocked = data.flagLevel2UnlockedSave;
                    flagLevel3Unlocked = data.flagLevel3UnlockedSave;
                    flagLevel4Unlocked = data.flagLevel4UnlockedSave;
                    flagLevel5Unlocked = data.flagLevel5UnlockedSave;
                    return data.BigScore;
                }
            }
            else
            {
                // Without a connected device, no field changes and the level-1 score defaults to
                // 50.
                return 50;
            }
        }
    }
}
