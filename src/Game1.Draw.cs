/*
 * Builds each frame by clearing to black, opening one sprite batch and drawing every screen whose
 * boolean state flags are set in the partial class: splash images, menu, player select, level
 * select, totals, champion, the running or swimming gameplay scene, pause, game over, credits and
 * a final full-screen overlay. The blocks are separate if statements rather than one chain, so
 * more than one can draw in the same frame, and whichever is drawn later covers the earlier ones.
 * The batch is opened with default settings and every sprite is given layer depth 0, so the order
 * of calls is the only thing that decides layering. The gameplay scene layers sky, scenery,
 * shadows, obstacles, up to four turtles, hit overlays and the HUD in a fixed order. Positions,
 * animation objects, scores and flags are all read from fields of the class; this code sets none
 * of them.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Hurdle_Turtle_2
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// XNA calls this once per frame after Update. All drawing happens inside a single Begin
        /// and End pair, so every block below adds sprites to the same batch and nothing is drawn
        /// to the screen until End.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {                                                                                                                                 // DRAW
            // Clearing to black means any area no sprite covers this frame shows black rather than
            // the previous frame. For example, between screens when no state flag is set, or in a
            // level number that draws no scenery.
            GraphicsDevice.Clear(Color.Black);
            // Begin with no arguments uses deferred sorting with alpha blending. Because every
            // call below passes layer depth 0, sprites land in the order they are drawn. Moving a
            // Draw call up or down changes what appears on top.
            spriteBatch.Begin();



            // All three splash images share countSplashAlpha. Multiplying Color.White by it scales
            // all four channels, so 1 draws the image at full strength, 0.5 at about half, and 0
            // hides it. Each flag is tested on its own, so if two were set at once both images
            // would draw, the later one on top.
            if (flagSplashPrivanix)                                                                                           // sprites for splash screens                                 
                spriteBatch.Draw(splashPrivanix.sprite, splashPrivanix.position, null, Color.White * countSplashAlpha, splashPrivanix.rotation, splashPrivanix.center, 1f, SpriteEffects.None, 0);

            if (flagSplashTaldaria)
                spriteBatch.Draw(splashTaldaria.sprite, splashTaldaria.position, null, Color.White * countSplashAlpha, splashTaldaria.rotation, splashTaldaria.center, 1f, SpriteEffects.None, 0);

            // Drawn after the other two splash images, so it would cover them if their flags
            // overlapped.
            if (flagSplash3rdAnniversary)
                spriteBatch.Draw(splash3rdAnniversary.sprite, splash3rdAnniversary.position, null, Color.White * countSplashAlpha, splash3rdAnniversary.rotation, splash3rdAnniversary.center, 1f, SpriteEffects.None, 0);



            // The menu appears only when flagMenu is set and gameplay, pause, high scores and
            // credits are all cleared; any one of those also being set hides it. The player select
            // and level select blocks below test only their own flag, so they paint over the menu
            // if set together with it.
            if (!flagGameplay && !flagPaused && flagMenu && !flagHiScores && !flagCredits)                       // menu
            {

                spriteBatch.Draw(menu.sprite, menu.position, null, Color.White, menu.rotation, menu.center, 1f, SpriteEffects.None, 0);

                // Guide.IsTrialMode is the XNA gamer services trial check. The extra prompt is
                // drawn over the menu image only while the game runs as a trial.
                if (Guide.IsTrialMode)
                    spriteBatch.Draw(pressY.sprite, pressY.position, null, Color.White, pressY.rotation, pressY.center, 1f, SpriteEffects.None, 0);


            }

            // Draws the player select background first, then one highlight image per locked-in
            // controller on top of it. Each lock-in flag is tested separately, so the highlights
            // depend only on which flags are set, not on their order.
            if (flagPlayerSelect)                                                                                       // player select
            {
                spriteBatch.Draw(playerSelect0.sprite, playerSelect0.position, null, Color.White, playerSelect0.rotation, playerSelect0.center, 1f, SpriteEffects.None, 0);

                if (flagControllerLockedIn)
                {
                    spriteBatch.Draw(playerSelect1.sprite, playerSelect1.position, null, Color.White, playerSelect1.rotation, playerSelect1.center, 1f, SpriteEffects.None, 0);
                }
                if (flagController2LockedIn)
                {
                    spriteBatch.Draw(playerSelect2.sprite, playerSelect2.position, null, Color.White, playerSelect2.rotation, playerSelect2.center, 1f, SpriteEffects.None, 0);
                }
                if (flagController3LockedIn)
                {
                    spriteBatch.Draw(playerSelect3.sprite, playerSelect3.position, null, Color.White, playerSelect3.rotation, playerSelect3.center, 1f, SpriteEffects.None, 0);
                }
                if (flagController4LockedIn)
                {
                    spriteBatch.Draw(playerSelect4.sprite, playerSelect4.position, null, Color.White, playerSelect4.rotation, playerSelect4.center, 1f, SpriteEffects.None, 0);
                }

                // The continue prompt appears as soon as the first controller is locked in. A
                // single player is therefore enough to move on from this screen.
                if (flagControllerLockedIn)
                {
                    spriteBatch.Draw(pressA.sprite, pressA.position, null, Color.White, pressA.rotation, pressA.center, 1f, SpriteEffects.None, 0);
                }


                // Player 1's tag is always shown. The "Press Start" prompt sits 30 pixels left of
                // and 40 below the tag until the first controller locks in; a tag at (400, 300)
                // puts the prompt at (370, 340).
                spriteBatch.DrawString(font, string.Format(player1Tag), posPlayerTag1, Color.White);
                if (!flagControllerLockedIn) spriteBatch.DrawString(font, string.Format("Press Start"), posPlayerTag1 + new Vector2(-30, 40), Color.White);


                // Slots open as a chain. Slot N's tag appears once controller N-1 is locked in,
                // and its prompt stays under the tag until controller N locks in. With only the
                // first controller locked, slot 2 shows its tag and prompt while slots 3 and 4
                // show nothing.
                if (flagControllerLockedIn)
                {
                    spriteBatch.DrawString(font, string.Format(player2Tag), posPlayerTag2, Color.White);
                }
                if (flagControllerLockedIn && !flagController2LockedIn) spriteBatch.DrawString(font, string.Format("Press Start"), posPlayerTag2 + new Vector2(-30, 40), Color.White);
                if (flagController2LockedIn)
                {
                    spriteBatch.DrawString(font, string.Format(player3Tag), posPlayerTag3, Color.White);
                }
                // Slot 3 opens only after the second controller locks in, so it stays empty while
                // only the first is locked, even if player 3's highlight flag were set.
                if (flagController2LockedIn && !flagController3LockedIn) spriteBatch.DrawString(font, string.Format("Press Start"), posPlayerTag3 + new Vector2(-30, 40), Color.White);
                if (flagController3LockedIn)
                {
                    spriteBatch.DrawString(font, string.Format(player4Tag), posPlayerTag4, Color.White);
                }
                // Slot 4 follows the same rule, keyed to the third controller; once all four are
                // locked no "Press Start" text remains.
                if (flagController3LockedIn && !flagController4LockedIn) spriteBatch.DrawString(font, string.Format("Press Start"), posPlayerTag4 + new Vector2(-30, 40), Color.White);

            }



            // The level select screen draws the map, five slot icons, the animated selector, the
            // HUD frame, and then the HUD text for the highlighted slot, in that order.
            if (flagLevelSelect)                                                                                                 // levelselect
            {



                // In the full version each of slots two to five shows its level icon when its
                // unlock flag is set, or the shared locked icon otherwise. Slot one is always
                // open.
                if (!Guide.IsTrialMode)
                {
                    spriteBatch.Draw(levelselect.sprite, levelselect.position, null, Color.White, levelselect.rotation, levelselect.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(levelOneIcon.sprite, levelOneIcon.position, null, Color.White, levelOneIcon.rotation, levelOneIcon.center, 1f, SpriteEffects.None, 0);

                    // Slots and unlock flags are not numbered alike: slot two uses
                    // flagLevel4Unlocked, slot three flagLevel2Unlocked, slot four
                    // flagLevel5Unlocked and slot five flagLevel3Unlocked. The high score switch
                    // below uses the same slot-to-number pairing.
                    if (flagLevel4Unlocked)
                    {
                        spriteBatch.Draw(levelTwoIcon.sprite, levelTwoIcon.position, null, Color.White, levelTwoIcon.rotation, levelTwoIcon.center, 1f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        // The locked icon is drawn with the slot's own position, rotation and
                        // origin, so it occupies exactly the spot where that slot's level icon
                        // would appear.
                        spriteBatch.Draw(levelLockedIcon.sprite, levelTwoIcon.position, null, Color.White, levelTwoIcon.rotation, levelTwoIcon.center, 1f, SpriteEffects.None, 0);
                    }
                    if (flagLevel2Unlocked)
                    {
                        spriteBatch.Draw(levelThreeIcon.sprite, levelThreeIcon.position, null, Color.White, levelThreeIcon.rotation, levelThreeIcon.center, 1f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(levelLockedIcon.sprite, levelThreeIcon.position, null, Color.White, levelThreeIcon.rotation, levelThreeIcon.center, 1f, SpriteEffects.None, 0);
                    }
                    if (flagLevel5Unlocked)
                    {
                        spriteBatch.Draw(levelFourIcon.sprite, levelFourIcon.position, null, Color.White, levelFourIcon.rotation, levelFourIcon.center, 1f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(levelLockedIcon.sprite, levelFourIcon.position, null, Color.White, levelFourIcon.rotation, levelFourIcon.center, 1f, SpriteEffects.None, 0);
                    }
                    if (flagLevel3Unlocked)
                    {
                        spriteBatch.Draw(levelFiveIcon.sprite, levelFiveIcon.position, null, Color.White, levelFiveIcon.rotation, levelFiveIcon.center, 1f, SpriteEffects.None, 0);
                    }
                    else spriteBatch.Draw(levelLockedIcon.sprite, levelFiveIcon.position, null, Color.White, levelFiveIcon.rotation, levelFiveIcon.center, 1f, SpriteEffects.None, 0);


                }
                else
                {                                                                                                            // trial version                                 
                    // In trial mode only slot two can unlock, through flagLevel4Unlocked. Slots
                    // three to five always show the locked icon, whatever their unlock flags hold.
                    if (Guide.IsTrialMode == true)
                    {
                        spriteBatch.Draw(levelselectTrial.sprite, levelselectTrial.position, null, Color.White, levelselectTrial.rotation, levelselectTrial.center, 1f, SpriteEffects.None, 0);
                        spriteBatch.Draw(levelOneIcon.sprite, levelOneIcon.position, null, Color.White, levelOneIcon.rotation, levelOneIcon.center, 1f, SpriteEffects.None, 0);

                        if (flagLevel4Unlocked)
                        {
                            spriteBatch.Draw(levelTwoIcon.sprite, levelTwoIcon.position, null, Color.White, levelTwoIcon.rotation, levelTwoIcon.center, 1f, SpriteEffects.None, 0);
                        }
                        else
                        {
                            spriteBatch.Draw(levelLockedIcon.sprite, levelTwoIcon.position, null, Color.White, levelTwoIcon.rotation, levelTwoIcon.center, 1f, SpriteEffects.None, 0);
                        }
                        // These three locked icons ignore flagLevel2Unlocked, flagLevel5Unlocked
                        // and flagLevel3Unlocked, so unlocking in the trial does not change what
                        // is shown here.
                        spriteBatch.Draw(levelLockedIcon.sprite, levelThreeIcon.position, null, Color.White, levelThreeIcon.rotation, levelThreeIcon.center, 1f, SpriteEffects.None, 0);
                        spriteBatch.Draw(levelLockedIcon.sprite, levelFourIcon.position, null, Color.White, levelFourIcon.rotation, levelFourIcon.center, 1f, SpriteEffects.None, 0);
                        spriteBatch.Draw(levelLockedIcon.sprite, levelFiveIcon.position, null, Color.White, levelFiveIcon.rotation, levelFiveIcon.center, 1f, SpriteEffects.None, 0);

                    }
                }

                // The selector is drawn after all icons so it overlays the highlighted one. The
                // HUD frame follows it, so the HUD covers the selector wherever the two overlap.
                selector.DrawFrame(spriteBatch, selector.Position);

                spriteBatch.Draw(levelselectHUD.sprite, levelselectHUD.position, null, Color.White, levelselectHUD.rotation, levelselectHUD.center, 1f, SpriteEffects.None, 0);  // HUD




                // selectorpos chooses the title, high score and holder tag shown in the HUD. It
                // follows the same slot pairing as the icons: slot 1 reads hiscore, slot 2
                // hiscore4, slot 3 hiscore2, slot 4 hiscore5 and slot 5 hiscore3. A value outside
                // 1 to 5 matches no case, so the HUD shows no text.
                switch (selectorpos)
                {
                    case 1:
                        spriteBatch.DrawString(font, string.Format("The Slowpoke Mountains"), posMapLevelTitle, Color.White);
                        // The {0} placeholder prints the stored score with its default formatting,
                        // so a high score of 4200 reads "HIGHSCORE: 4200".
                        spriteBatch.DrawString(font, string.Format("HIGHSCORE: {0}", hiscore), posMapHiscore, Color.White);
                        // The tag is joined to "BY " before formatting, so a tag of "Alex" shows
                        // "BY Alex".
                        spriteBatch.DrawString(font, string.Format("BY " + hiscoreTag), posMapGamertag, Color.White);
                        break;
                    case 2:
                        spriteBatch.DrawString(font, string.Format("Underwater Unsanity"), posMapLevelTitle, Color.White);
                        spriteBatch.DrawString(font, string.Format("HIGHSCORE: {0}", hiscore4), posMapHiscore, Color.White);
                        spriteBatch.DrawString(font, string.Format("BY " + hiscoreTag4), posMapGamertag, Color.White);
                        break;
                    case 3:
                        spriteBatch.DrawString(font, string.Format("The Zombie Woods"), posMapLevelTitle, Color.White);
                        spriteBatch.DrawString(font, string.Format("HIGHSCORE: {0}", hiscore2), posMapHiscore, Color.White);
                        spriteBatch.DrawString(font, string.Format("BY " + hiscoreTag2), posMapGamertag, Color.White);
                        break;
                    case 4:
                        spriteBatch.DrawString(font, string.Format("Lava Me Outta Here!"), posMapLevelTitle, Color.White);
                        spriteBatch.DrawString(font, string.Format("HIGHSCORE: {0}", hiscore5), posMapHiscore, Color.White);
                        spriteBatch.DrawString(font, string.Format("BY " + hiscoreTag5), posMapGamertag, Color.White);
                        break;
                    case 5:
                        spriteBatch.DrawString(font, string.Format("Dungeon Dash"), posMapLevelTitle, Color.White);
                        spriteBatch.DrawString(font, string.Format("HIGHSCORE: {0}", hiscore3), posMapHiscore, Color.White);
                        spriteBatch.DrawString(font, string.Format("BY " + hiscoreTag3), posMapGamertag, Color.White);
                        break;
                }

            }



            // The totals screen draws the background and then its text rows centered horizontally.
            // Each row has a fixed y value, so rows never shift up when some of them are skipped.
            if (flagTotals)                                                                                                      // totals                                                 
            {
                // player total
                spriteBatch.Draw(backgroundTotals.sprite, backgroundTotals.position, null, Color.White, backgroundTotals.rotation, backgroundTotals.center, 1f, SpriteEffects.None, 0);
                // Rows step 50 pixels apart: the divider at 100, player scores at 150 to 300, the
                // new high score line at 350, the high score at 400, the unlock notice at 450 and
                // the trial notice at 550. Y 500 is left empty.
                spriteBatch.DrawStringCentered(font, string.Format("----------------------------------------------------"), 100, Color.LawnGreen);
                spriteBatch.DrawStringCentered(font, string.Format(player1Tag + ": " + score), 150, Color.White);

                // Each extra player row depends only on its own flag. In a two-player game the
                // rows at 250 and 300 are left blank instead of pulling the later rows upward.
                if (flag2Player) spriteBatch.DrawStringCentered(font, string.Format(player2Tag + ": " + score2), 200, Color.White);
                if (flag3Player) spriteBatch.DrawStringCentered(font, string.Format(player3Tag + ": " + score3), 250, Color.White);
                if (flag4Player) spriteBatch.DrawStringCentered(font, string.Format(player4Tag + ": " + score4), 300, Color.White);

                // Shown in red only while totalsSetNewScore is set, naming whoever is held in
                // totalsGamertag.
                if (totalsSetNewScore) spriteBatch.DrawStringCentered(font, string.Format(totalsGamertag + " has set a new highscore!"), 350, Color.Red);

                spriteBatch.DrawStringCentered(font, string.Format("Highscore: " + totalsHiscore), 400, Color.White);

                // The unlock notice prints totalsLevel as it stands, so a value of 3 reads "Level
                // 3 unlocked!".
                if (totalsLevelUnlocked) spriteBatch.DrawStringCentered(font, string.Format("Level " + totalsLevel + " unlocked!"), 450, Color.White);
                // In trial mode a yellow notice is added, whether or not a level was unlocked in
                // this round.
                if (Guide.IsTrialMode) spriteBatch.DrawStringCentered(font, string.Format("Level 3 and onwards available in full version!"), 550, Color.Yellow);

                // The continue prompt is drawn last in this block, so it sits on top of the totals
                // text.
                spriteBatch.Draw(pressACont.sprite, pressACont.position, null, Color.White, pressACont.rotation, pressACont.center, 1f, SpriteEffects.None, 0);
            }

            // The champion screen does not check flagTotals. If both were set, the champion
            // background would cover the totals screen because it is drawn later.
            if (flagChampion)
            {
                spriteBatch.Draw(backgroundChampion.sprite, backgroundChampion.position, null, Color.White, backgroundChampion.rotation, backgroundChampion.center, 1f, SpriteEffects.None, 0);
                spriteBatch.Draw(pressACont.sprite, pressACont.position, null, Color.White, pressACont.rotation, pressACont.center, 1f, SpriteEffects.None, 0);
            }

            // The running-level branch needs flagGameplay set with pause, menu, high scores,
            // credits and swimming all cleared. The else-if below takes the same flags with
            // flagSwimming set, so at most one gameplay branch runs per frame. Layers go back to
            // front: sky, scenery, shadows, finish line, large hurdles, turtles, small hurdles,
            // walls, top walls, hit overlays, game-over redraws, bonus text, HUD, tutorial cards
            // and banners.
            if (flagGameplay && !flagPaused && !flagMenu && !flagHiScores && !flagCredits && !flagSwimming)                     // gameplay, running levels    
            {


                // These are the sky layers for each level: level 1 draws a background and sun,
                // level 2 a background with a moon and two dark cloud strips, and level 3 a
                // background alone. A level value other than 1 to 3 draws no sky, scenery or
                // hurdles, leaving black behind the turtles.
                if (level == 1)
                {
                    spriteBatch.Draw(background.sprite, background.position, null, Color.White, background.rotation, background.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(sun.sprite, sun.position, null, Color.White, sun.rotation, sun.center, 1f, SpriteEffects.None, 0);

                }
                if (level == 2)
                {

                    spriteBatch.Draw(backgroundB.sprite, backgroundB.position, null, Color.White, backgroundB.rotation, backgroundB.center, 1f, SpriteEffects.None, 0);

                    spriteBatch.Draw(moon.sprite, moon.position, null, Color.White, moon.rotation, moon.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(parallaxCloudBlack.sprite, parallaxCloudBlack.position, null, Color.White, parallaxCloudBlack.rotation, parallaxCloudBlack.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(parallaxCloudBlack2.sprite, parallaxCloudBlack2.position, null, Color.White, parallaxCloudBlack2.rotation, parallaxCloudBlack2.center, 1f, SpriteEffects.None, 0);
                }
                if (level == 3)
                {
                    spriteBatch.Draw(backgroundC.sprite, backgroundC.position, null, Color.White, backgroundC.rotation, backgroundC.center, 1f, SpriteEffects.None, 0);
                }

                // The scenery pass comes after every sky layer, so mountains, clouds, forests and
                // volcanoes are drawn over the backdrop. Each set is drawn as several numbered
                // pieces whose positions are set elsewhere, and the order within a set decides
                // which piece covers another where they meet.
                if (level == 1)
                {


                    spriteBatch.Draw(range.sprite, range.position, null, Color.White, range.rotation, range.center, 1f, SpriteEffects.None, 0);                          // backgrounds
                    spriteBatch.Draw(range2.sprite, range2.position, null, Color.White, range2.rotation, range2.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(range3.sprite, range3.position, null, Color.White, range3.rotation, range3.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(range4.sprite, range4.position, null, Color.White, range4.rotation, range4.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(parallaxCloud.sprite, parallaxCloud.position, null, Color.White, parallaxCloud.rotation, parallaxCloud.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(parallaxCloud2.sprite, parallaxCloud2.position, null, Color.White, parallaxCloud2.rotation, parallaxCloud2.center, 1f, SpriteEffects.None, 0);
                }
                // Level 2 draws the four farther forest strips first and the four nearer forest
                // strips after them, so the nearer strips sit in front.
                if (level == 2)
                {
                    spriteBatch.Draw(forestParallax.sprite, forestParallax.position, null, Color.White, forestParallax.rotation, forestParallax.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(forestParallax2.sprite, forestParallax2.position, null, Color.White, forestParallax2.rotation, forestParallax2.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(forestParallax3.sprite, forestParallax3.position, null, Color.White, forestParallax3.rotation, forestParallax3.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(forestParallax4.sprite, forestParallax4.position, null, Color.White, forestParallax4.rotation, forestParallax4.center, 1f, SpriteEffects.None, 0);

                    spriteBatch.Draw(forest.sprite, forest.position, null, Color.White, forest.rotation, forest.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(forest2.sprite, forest2.position, null, Color.White, forest2.rotation, forest2.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(forest3.sprite, forest3.position, null, Color.White, forest3.rotation, forest3.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(forest4.sprite, forest4.position, null, Color.White, forest4.rotation, forest4.center, 1f, SpriteEffects.None, 0);

                }
                // Level 3 draws the four volcano bodies before the four tops, so the tops overlap
                // the bodies.
                if (level == 3)
                {

                    spriteBatch.Draw(volcanoes.sprite, volcanoes.position, null, Color.White, volcanoes.rotation, volcanoes.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(volcanoes2.sprite, volcanoes2.position, null, Color.White, volcanoes2.rotation, volcanoes2.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(volcanoes3.sprite, volcanoes3.position, null, Color.White, volcanoes3.rotation, volcanoes3.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(volcanoes4.sprite, volcanoes4.position, null, Color.White, volcanoes4.rotation, volcanoes4.center, 1f, SpriteEffects.None, 0);

                    spriteBatch.Draw(volcanoesTops.sprite, volcanoesTops.position, null, Color.White, volcanoesTops.rotation, volcanoesTops.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(volcanoesTops2.sprite, volcanoesTops2.position, null, Color.White, volcanoesTops2.rotation, volcanoesTops2.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(volcanoesTops3.sprite, volcanoesTops3.position, null, Color.White, volcanoesTops3.rotation, volcanoesTops3.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.Draw(volcanoesTops4.sprite, volcanoesTops4.position, null, Color.White, volcanoesTops4.rotation, volcanoesTops4.center, 1f, SpriteEffects.None, 0);


                }


                // Shadows come before hurdles and turtles so they lie beneath them. They are
                // tinted with the transparent color and drawn at half scale. Player 1's shadow
                // depends only on its game-over flag, while players 2 to 4 also need their player
                // flag.
                if (!flagGameOver)
                {
                    spriteBatch.Draw(shadow.sprite, shadow.position, null, transparent, shadow.rotation, shadow.center, 0.5f, SpriteEffects.None, 0);
                }
                if (flag2Player && !flagGameOver2)
                {
                    spriteBatch.Draw(shadow2.sprite, shadow2.position, null, transparent, shadow2.rotation, shadow2.center, 0.5f, SpriteEffects.None, 0);
                }

                if (flag3Player && !flagGameOver3)
                {
                    spriteBatch.Draw(shadow3.sprite, shadow3.position, null, transparent, shadow3.rotation, shadow3.center, 0.5f, SpriteEffects.None, 0);
                }

                if (flag4Player && !flagGameOver4)
                {
                    spriteBatch.Draw(shadow4.sprite, shadow4.position, null, transparent, shadow4.rotation, shadow4.center, 0.5f, SpriteEffects.None, 0);
                }

                // The finish line is drawn at 1.15 scale only once flagLevelFinished is set, and
                // it sits behind the hurdles and turtles.
                if (flagLevelFinished)
                {
                    spriteBatch.Draw(FinishLine.sprite, FinishLine.position, null, Color.White, FinishLine.rotation, FinishLine.center, 1.15f, SpriteEffects.None, 0);
                }


                // The first hurdle pass draws only large hurdles, at scale 1.15, so they sit
                // behind the turtles. All levels use the Hurdles array for position, rotation and
                // origin. Levels 2 and 3 swap in the Log or Rex texture, while level 1 uses each
                // hurdle's own sprite.
                for (var i = 0; i < Hurdles.Length; i++)
                {
                    if (Hurdles[i].large)
                    {
                        if (level == 1)
                        {
                            spriteBatch.Draw(Hurdles[i].sprite, Hurdles[i].position, null, Color.White, Hurdles[i].rotation, Hurdles[i].center, 1.15f, SpriteEffects.None, (0));
                        }
                        if (level == 2)
                        {
                            spriteBatch.Draw(Log.sprite, Hurdles[i].position, null, Color.White, Hurdles[i].rotation, Hurdles[i].center, 1.15f, SpriteEffects.None, (0));
                        }
                        if (level == 3)
                        {
                            spriteBatch.Draw(Rex.sprite, Hurdles[i].position, null, Color.White, Hurdles[i].rotation, Hurdles[i].center, 1.15f, SpriteEffects.None, (0));
                        }
                    }
                }
                // Turtles are drawn from player 4 down to player 1, so player 1 ends up on top
                // where they overlap. For each player, nothing is drawn if that player's game is
                // over or the player is not in the game. While jumping or falling, the jumping
                // animation is drawn; otherwise the running one. Both use turtle4.Position, so the
                // jump animation appears exactly where the running one would.
                if (!flagGameOver4 && flag4Player)
                {
                    // Left empty on purpose: a turtle that was smacked or tripped is drawn only by
                    // the overlay further down, which comes after the walls.
                    if (flagsmack4 || flagtrip4)
                    {

                    }
                    else
                    {
                        // Frame choice is the same in both branches. Only the last DrawFrame
                        // argument changes, false normally and true while flagInvinsible4 is set.
                        if (!flagInvinsible4)
                        {
                            if (flagJumping4 || flagFalling4) jumping4.DrawFrame(spriteBatch, turtle4.Position, 0.5f, false);
                            else if (!flagJumping4 & !flagFalling4) turtle4.DrawFrame(spriteBatch, turtle4.Position, 0.5f, false);                  // Main sprites (not shadows)
                        }
                        else
                        {
                            if (true)
                            {
                                if (flagJumping4 || flagFalling4) jumping4.DrawFrame(spriteBatch, turtle4.Position, 0.5f, true);
                                else if (!flagJumping4 & !flagFalling4) turtle4.DrawFrame(spriteBatch, turtle4.Position, 0.5f, true);                   // DrawFrame(spritebatch, disposition, scale, draw black
                            }
                        }
                    }
                }
                // Player 3 follows the same rules as player 4, using its own flags, its jumping3
                // animation and turtle3's position.
                if (!flagGameOver3 && flag3Player)
                {
                    if (flagsmack3 || flagtrip3)
                    {

                    }
                    else
                    {
                        if (!flagInvinsible3)
                        {
                            if (flagJumping3 || flagFalling3) jumping3.DrawFrame(spriteBatch, turtle3.Position, 0.5f, false);
                            else if (!flagJumping3 & !flagFalling3) turtle3.DrawFrame(spriteBatch, turtle3.Position, 0.5f, false);
                        }
                        else
                        {
                            if (true)
                            {
                                if (flagJumping3 || flagFalling3) jumping3.DrawFrame(spriteBatch, turtle3.Position, 0.5f, true);
                                else if (!flagJumping3 & !flagFalling3) turtle3.DrawFrame(spriteBatch, turtle3.Position, 0.5f, true);
                            }
                        }
                    }
                }
                // Player 2 follows the same rules, using its own flags, its jumping2 animation and
                // turtle2's position.
                if (!flagGameOver2 && flag2Player)
                {

                    if (flagsmack2 || flagtrip2)
                    {

                    }
                    else
                    {
                        if (!flagInvinsible2)
                        {
                            if (flagJumping2 || flagFalling2) jumping2.DrawFrame(spriteBatch, turtle2.Position, 0.5f, false);
                            else if (!flagJumping2 & !flagFalling2) turtle2.DrawFrame(spriteBatch, turtle2.Position, 0.5f, false);
                        }
                        else
                        {
                            if (true)
                            {
                                if (flagJumping2 || flagFalling2) jumping2.DrawFrame(spriteBatch, turtle2.Position, 0.5f, true);
                                else if (!flagJumping2 & !flagFalling2) turtle2.DrawFrame(spriteBatch, turtle2.Position, 0.5f, true);
                            }
                        }
                    }
                }
                // Player 1 has no player-count flag, so it is drawn whenever its game is not over.
                // Because it is drawn last among the turtles, it appears on top of the others.
                if (!flagGameOver)
                {
                    if (flagsmack || flagtrip)
                    {

                    }
                    else
                    {
                        if (!flagInvinsible)
                        {
                            if (flagJumping || flagFalling) jumping.DrawFrame(spriteBatch, turtle.Position, 0.5f, false);
                            else if (!flagJumping & !flagFalling) turtle.DrawFrame(spriteBatch, turtle.Position, 0.5f, false);
                        }
                        else
                        {
                            if (true)
                            {
                                if (flagJumping || flagFalling) jumping.DrawFrame(spriteBatch, turtle.Position, 0.5f, true);
                                else if (!flagJumping & !flagFalling) turtle.DrawFrame(spriteBatch, turtle.Position, 0.5f, true);
                            }
                        }
                    }



                }

                // The second hurdle pass draws the small hurdles at 0.33 scale after the turtles,
                // so they appear in front of them. It swaps textures by level in the same way as
                // the large pass.
                for (var i = 0; i < Hurdles.Length; i++)
                {
                    if (!Hurdles[i].large)
                    {
                        if (level == 1)
                        {
                            spriteBatch.Draw(Hurdles[i].sprite, Hurdles[i].position, null, Color.White, Hurdles[i].rotation, Hurdles[i].center, 0.33f, SpriteEffects.None, (0)); // big hurdles first, small hurdles second
                        }
                        if (level == 2)
                        {
                            spriteBatch.Draw(Log.sprite, Hurdles[i].position, null, Color.White, Hurdles[i].rotation, Hurdles[i].center, 0.33f, SpriteEffects.None, (0));
                        }
                        if (level == 3)
                        {
                            spriteBatch.Draw(Rex.sprite, Hurdles[i].position, null, Color.White, Hurdles[i].rotation, Hurdles[i].center, 0.33f, SpriteEffects.None, (0));
                        }
                    }
                }

                // In level 1, walls use their own sprite at scale 0.5 for small walls and 1.15 for
                // large ones. Levels 2 and 3 draw a zombie or fireball animation instead, picked
                // by the wall's index. animZombie and animFireball must therefore hold at least
                // Walls.Length entries.
                for (var i = 0; i < Walls.Length; i++)
                {
                    if (!Walls[i].large)
                    {
                        if (level == 1)
                        {
                            spriteBatch.Draw(Walls[i].sprite, Walls[i].position, null, Color.White, Walls[i].rotation, Walls[i].center, 0.5f, SpriteEffects.None, (0));
                        }
                        if (level == 2)
                        {
                            // The animation is moved left and up by a quarter of the wall
                            // texture's size, which is half its drawn size at scale 0.5. With
                            // integer division, a wall 130 wide at x 600 moves by 32, so the
                            // animation is drawn at x 568.
                            animZombie[i].DrawFrame(spriteBatch, new Vector2(Walls[i].position.X - Walls[i].sprite.Width / 4, Walls[i].position.Y - Walls[i].sprite.Height / 4), 0.5f, (false));
                        }
                        if (level == 3)
                        {
                            animFireball[i].DrawFrame(spriteBatch, new Vector2(Walls[i].position.X - Walls[i].sprite.Width / 4, Walls[i].position.Y - Walls[i].sprite.Height / 4), 0.5f, (false));
                        }
                    }
                    else
                    {
                        if (level == 1)
                        {
                            spriteBatch.Draw(Walls[i].sprite, Walls[i].position, null, Color.White, Walls[i].rotation, Walls[i].center, 1.15f, SpriteEffects.None, (0));
                        }
                        if (level == 2)
                        {
                            // For large walls the divisor is the float 1.7, giving a shift close
                            // to half the drawn size at scale 1.15. A wall 200 wide at x 600 moves
                            // by 117.6 to x 482.4; half of 200 times 1.15 would be 115.
                            animZombie[i].DrawFrame(spriteBatch, new Vector2(Walls[i].position.X - Walls[i].sprite.Width / 1.7f, Walls[i].position.Y - Walls[i].sprite.Height / 1.7f), 1.15f, (false));
                        }
                        if (level == 3)
                        {
                            animFireball[i].DrawFrame(spriteBatch, new Vector2(Walls[i].position.X - Walls[i].sprite.Width / 1.7f, Walls[i].position.Y - Walls[i].sprite.Height / 1.7f), 1.15f, (false));
                        }
                    }
                }

                // Top walls use the same animZombie and animFireball entries as Walls, matched by
                // index. So wall i and top wall i draw the same animation object, and both arrays
                // of animations must hold at least TopWalls.Length entries.
                for (var i = 0; i < TopWalls.Length; i++)
                {
                    if (!TopWalls[i].large)
                    {
                        if (level == 1)
                        {
                            spriteBatch.Draw(TopWalls[i].sprite, TopWalls[i].position, null, Color.White, TopWalls[i].rotation, TopWalls[i].center, 0.5f, SpriteEffects.None, (0));
                        }
                        if (level == 2)
                        {
                            animZombie[i].DrawFrame(spriteBatch, new Vector2(TopWalls[i].position.X - TopWalls[i].sprite.Width / 4, TopWalls[i].position.Y - TopWalls[i].sprite.Height / 4), 0.5f, (false));

                        }

                        if (level == 3)
                        {
                            animFireball[i].DrawFrame(spriteBatch, new Vector2(TopWalls[i].position.X - TopWalls[i].sprite.Width / 4, TopWalls[i].position.Y - TopWalls[i].sprite.Height / 4), 0.5f, (false));
                        }
                    }
                    else
                    {
                        if (level == 1)
                        {
                            spriteBatch.Draw(TopWalls[i].sprite, TopWalls[i].position, null, Color.White, TopWalls[i].rotation, TopWalls[i].center, 1.15f, SpriteEffects.None, (0));
                        }
                        if (level == 2)
                        {
                            animZombie[i].DrawFrame(spriteBatch, new Vector2(TopWalls[i].position.X - TopWalls[i].sprite.Width / 1.7f, TopWalls[i].position.Y - TopWalls[i].sprite.Height / 1.7f), 1.15f, (false));

                        }

                        if (level == 3)
                        {
                            animFireball[i].DrawFrame(spriteBatch, new Vector2(TopWalls[i].position.X - TopWalls[i].sprite.Width / 1.7f, TopWalls[i].position.Y - TopWalls[i].sprite.Height / 1.7f), 1.15f, (false));
                        }
                    }
                }

                // A smacked or tripped turtle is drawn here, after all walls, at turtle4's
                // position but with the overlay sprite's own rotation and origin. Smack takes
                // priority when both flags are set. This block does not check flag4Player, so it
                // depends only on the smack and trip flags.
                if (!flagGameOver4) // just above black turtle overlays
                {
                    if (flagsmack4)
                    {
                        spriteBatch.Draw(turtle4smack.sprite, turtle4.Position, null, Color.White, turtle4smack.rotation, turtle4smack.center, 0.5f, SpriteEffects.None, (0));
                    }
                    else if (flagtrip4)
                    {
                        spriteBatch.Draw(turtle4trip.sprite, turtle4.Position, null, Color.White, turtle4trip.rotation, turtle4trip.center, 0.5f, SpriteEffects.None, (0));
                    }

                }
                if (!flagGameOver3)
                {
                    if (flagsmack3)
                    {
                        spriteBatch.Draw(turtle3smack.sprite, turtle3.Position, null, Color.White, turtle3smack.rotation, turtle3smack.center, 0.5f, SpriteEffects.None, (0));
                    }
                    else if (flagtrip3)
                    {
                        spriteBatch.Draw(turtle3trip.sprite, turtle3.Position, null, Color.White, turtle3trip.rotation, turtle3trip.center, 0.5f, SpriteEffects.None, (0));
                    }
                }
                // Player 2's hit overlay uses turtle2's position with the same smack-over-trip
                // priority.
                if (!flagGameOver2)
                {
                    if (flagsmack2)
                    {
                        spriteBatch.Draw(turtle2smack.sprite, turtle2.Position, null, Color.White, turtle2smack.rotation, turtle2smack.center, 0.5f, SpriteEffects.None, (0));
                    }
                    else if (flagtrip2)
                    {
                        spriteBatch.Draw(turtle2trip.sprite, turtle2.Position, null, Color.White, turtle2trip.rotation, turtle2trip.center, 0.5f, SpriteEffects.None, (0));
                    }
                }
                // Player 1's hit overlay is drawn last of the four, so it covers the other
                // players' overlays where they overlap.
                if (!flagGameOver)
                {
                    if (flagsmack)
                    {
                        spriteBatch.Draw(turtlesmack.sprite, turtle.Position, null, Color.White, turtlesmack.rotation, turtlesmack.center, 0.5f, SpriteEffects.None, (0));
                    }
                    else if (flagtrip)
                    {
                        spriteBatch.Draw(turtletrip.sprite, turtle.Position, null, Color.White, turtletrip.rotation, turtletrip.center, 0.5f, SpriteEffects.None, (0));
                    }
                }

                // A player whose game is over is still shown, using the jumping animation at that
                // turtle's last position. It is drawn after the hit overlays, so it sits above
                // obstacles. Like the overlays, this does not check the player-count flag.
                if (flagGameOver4)
                {
                    jumping4.DrawFrame(spriteBatch, turtle4.Position, 0.5f, false);                                                         // jumping redraw .Draw(spritebatch, disposiston, scale, draw black)
                }
                if (flagGameOver3)
                {
                    jumping3.DrawFrame(spriteBatch, turtle3.Position, 0.5f, false);
                }
                if (flagGameOver2)
                {
                    jumping2.DrawFrame(spriteBatch, turtle2.Position, 0.5f, false);
                }
                if (flagGameOver)
                {
                    jumping.DrawFrame(spriteBatch, turtle.Position, 0.5f, false);
                }

                // The bonus text is drawn 50 pixels above the turtle and follows it each frame
                // while the flag is set. For example, a turtle at (300, 400) puts its bonus at
                // (300, 350).
                if (flagJumpScored)
                {
                    spriteBatch.DrawString(font, scoreBonus.ToString(), new Vector2(turtle.Position.X, turtle.Position.Y - 50), Color.White);
                }
                if (flagJumpScored2)
                {
                    spriteBatch.DrawString(font, scoreBonus2.ToString(), new Vector2(turtle2.Position.X, turtle2.Position.Y - 50), Color.White);
                }
                if (flagJumpScored3)
                {
                    spriteBatch.DrawString(font, scoreBonus3.ToString(), new Vector2(turtle3.Position.X, turtle3.Position.Y - 50), Color.White);
                }
                if (flagJumpScored4)
                {
                    spriteBatch.DrawString(font, scoreBonus4.ToString(), new Vector2(turtle4.Position.X, turtle4.Position.Y - 50), Color.White);
                }


                // Player 1's HUD is always drawn. The life count sits 30 pixels right of and above
                // the icon. The {0:D1} format prints an integer with at least one digit, so 3
                // lives shows "X3" and 12 shows "X12".
                spriteBatch.Draw(lifeIcon.sprite, lifeIcon.position, null, Color.White, lifeIcon.rotation, lifeIcon.center, 1f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, string.Format("X{0:D1}", lives), lifeIcon.position + new Vector2(30, -30), Color.White);
                spriteBatch.DrawString(font, string.Format("{0:D1}", score), scoreDrawPoint, Color.White);
                // "GAME OVER" appears in red at this player's own HUD point, while the other
                // players' HUDs carry on unchanged.
                if (flagGameOver) spriteBatch.DrawString(font, string.Format("GAME OVER"), gameoverDrawPoint, Color.Red);

                // Players 2 to 4 each draw their life icon, life count, score and game-over text
                // only when their player flag is set, each at its own draw points.
                if (flag2Player)
                {
                    spriteBatch.Draw(lifeIcon2.sprite, lifeIcon2.position, null, Color.White, lifeIcon2.rotation, lifeIcon2.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, string.Format("X{0:D1}", lives2), lifeIcon2.position + new Vector2(30, -30), Color.White);
                    spriteBatch.DrawString(font, string.Format("{0:D1}", score2), score2DrawPoint, Color.White);

                    if (flagGameOver2) spriteBatch.DrawString(font, string.Format("GAME OVER"), gameover2DrawPoint, Color.Red);
                }
                if (flag3Player)
                {
                    spriteBatch.Draw(lifeIcon3.sprite, lifeIcon3.position, null, Color.White, lifeIcon3.rotation, lifeIcon3.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, string.Format("X{0:D1}", lives3), lifeIcon3.position + new Vector2(30, -30), Color.White);
                    spriteBatch.DrawString(font, string.Format("{0:D1}", score3), score3DrawPoint, Color.White);

                    if (flagGameOver3) spriteBatch.DrawString(font, string.Format("GAME OVER"), gameover3DrawPoint, Color.Red);
                }
                if (flag4Player)
                {
                    spriteBatch.Draw(lifeIcon4.sprite, lifeIcon4.position, null, Color.White, lifeIcon4.rotation, lifeIcon4.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, string.Format("X{0:D1}", lives4), lifeIcon4.position + new Vector2(30, -30), Color.White);
                    spriteBatch.DrawString(font, string.Format("{0:D1}", score4), score4DrawPoint, Color.White);

                    if (flagGameOver4) spriteBatch.DrawString(font, string.Format("GAME OVER"), gameover4DrawPoint, Color.Red);
                }

                // The distance meter is always drawn. Its pointer animation is hidden once
                // flagLevelFinished is set.
                spriteBatch.Draw(distanceMeter.sprite, distanceMeter.position, null, Color.White, distanceMeter.rotation, distanceMeter.center, 1f, SpriteEffects.None, 0);
                if (!flagLevelFinished) distancePointer.DrawFrame(spriteBatch, distancePointer.Position);

                // Each how-to-play card needs its own flag together with a matching level number
                // and swimming state. Cards are drawn late so they sit above the scene and the
                // HUD.
                if (flagHowToPlay && level == 1 && !flagSwimming)
                {
                    spriteBatch.Draw(howtoplay.sprite, howtoplay.position, null, Color.White, howtoplay.rotation, howtoplay.center, 1f, SpriteEffects.None, 0);
                }
                if (flagHowToPlay2 && level == 2 && !flagSwimming)
                {
                    spriteBatch.Draw(howtoplayB.sprite, howtoplayB.position, null, Color.White, howtoplayB.rotation, howtoplayB.center, 1f, SpriteEffects.None, 0);
                }
                if (flagHowToPlay3 && level == 3 && !flagSwimming)
                {
                    spriteBatch.Draw(howtoplayC.sprite, howtoplayC.position, null, Color.White, howtoplayC.rotation, howtoplayC.center, 1f, SpriteEffects.None, 0);
                }
                if (flagHowToPlay4 && levelSwimming == 1 && flagSwimming)
                {
                    spriteBatch.Draw(howtoplayD.sprite, howtoplayD.position, null, Color.White, howtoplayD.rotation, howtoplayD.center, 1f, SpriteEffects.None, 0);
                }
                if (flagHowToPlay5 && levelSwimming == 2 && flagSwimming)
                {
                    spriteBatch.Draw(howtoplayE.sprite, howtoplayE.position, null, Color.White, howtoplayE.rotation, howtoplayE.center, 1f, SpriteEffects.None, 0);
                }
                // The halfway banner animation is drawn at double scale at its own position while
                // its flag is set.
                if (flagBannerAnimHalfway)
                {
                    bannerAnimHalfway.DrawFrame(spriteBatch, bannerAnimHalfway.Position, 2f, false);
                }


                // bannerFaster has no flag. It is visible while its X is below 2000 and drawn at
                // double scale, so placing it at X 2000 or beyond hides it.
                if (bannerFaster.position.X < 2000)
                {
                    spriteBatch.Draw(bannerFaster.sprite, bannerFaster.position, null, Color.White, bannerFaster.rotation, bannerFaster.center, 2f, SpriteEffects.None, 0);
                }



            }

            else if (flagGameplay && !flagPaused && !flagMenu && !flagHiScores && !flagCredits && flagSwimming)                     // gameplay, swimming levels
            {
                // The swimming branch first draws a background for levelSwimming 1 or 2. Any other
                // value matches no case in any of these switches, so no background, waves, sea
                // floor or obstacles are drawn.
                switch (levelSwimming)
                {
                    case 1:
                        spriteBatch.Draw(backgroundD.sprite, backgroundD.position, null, Color.White, backgroundD.rotation, backgroundD.center, 1f, SpriteEffects.None, 0);
                        break;
                    case 2:
                        spriteBatch.Draw(backgroundE.sprite, backgroundE.position, null, Color.White, backgroundE.rotation, backgroundE.center, 1f, SpriteEffects.None, 0);
                        break;
                }




                // Each level draws two copies of its wave strip and two sea floor pieces. The
                // waves are shifted down by half the texture height using integer division: a
                // texture 101 tall moves 50 pixels.
                switch (levelSwimming)
                {
                    case 1:
                        spriteBatch.Draw(wavesBlue.sprite, wavesBlue.position + new Vector2(0, wavesBlue.sprite.Height / 2), null, Color.White, wavesBlue.rotation, wavesBlue.center, 1f, SpriteEffects.None, 0);
                        spriteBatch.Draw(wavesBlue2.sprite, wavesBlue2.position + new Vector2(0, wavesBlue2.sprite.Height / 2), null, Color.White, wavesBlue2.rotation, wavesBlue2.center, 1f, SpriteEffects.None, 0);

                        spriteBatch.Draw(seaFloor.sprite, seaFloor.position, null, Color.White, seaFloor.rotation, seaFloor.center, 1f, SpriteEffects.None, 0);
                        spriteBatch.Draw(seaFloor2.sprite, seaFloor2.position, null, Color.White, seaFloor2.rotation, seaFloor2.center, 1f, SpriteEffects.None, 0);
                        break;
                    case 2:
                        spriteBatch.Draw(wavesPurple.sprite, wavesPurple.position + new Vector2(0, wavesPurple.sprite.Height / 2), null, Color.White, wavesPurple.rotation, wavesPurple.center, 1f, SpriteEffects.None, 0);
                        spriteBatch.Draw(wavesPurple2.sprite, wavesPurple2.position + new Vector2(0, wavesPurple2.sprite.Height / 2), null, Color.White, wavesPurple2.rotation, wavesPurple2.center, 1f, SpriteEffects.None, 0);

                        spriteBatch.Draw(seaFloorRocks.sprite, seaFloorRocks.position, null, Color.White, seaFloorRocks.rotation, seaFloorRocks.center, 1f, SpriteEffects.None, 0);
                        spriteBatch.Draw(seaFloorRocks2.sprite, seaFloorRocks2.position, null, Color.White, seaFloorRocks2.rotation, seaFloorRocks2.center, 1f, SpriteEffects.None, 0);
                        break;
                }


                // The water finish line is drawn at scale 1, unlike the 1.15 scale of the
                // running-level finish line.
                if (flagLevelFinished)
                {
                    spriteBatch.Draw(FinishLineWater.sprite, FinishLineWater.position, null, Color.White, FinishLineWater.rotation, FinishLineWater.center, 1f, SpriteEffects.None, 0);
                }


                // The back half of each ring is drawn before the fish and turtles, and RingsFront
                // is drawn after the turtles. This puts each turtle between the two ring layers.
                for (var i = 0; i < Rings.Length; i++)
                {
                    spriteBatch.Draw(Rings[i].sprite, Rings[i].position, null, Color.White, Rings[i].rotation, Rings[i].center, 0.5f, SpriteEffects.None, (0));
                }

                // In level 1 each fish uses its own animation, at scale 2 when large and 1
                // otherwise. In level 2 each FishBone animation is drawn at the position of the
                // Fish entry with the same index, so Fish must be at least as long as FishBone.
                switch (levelSwimming)
                {
                    case 1:
                        for (var i = 0; i < Fish.Length; i++)
                        {
                            if (!Fish[i].large) Fish[i].DrawFrame(spriteBatch, Fish[i].Position, 1f, false);
                            else Fish[i].DrawFrame(spriteBatch, Fish[i].Position, 2f, false);
                        }
                        break;
                    case 2:
                        for (var i = 0; i < FishBone.Length; i++)
                        {
                            FishBone[i].DrawFrame(spriteBatch, Fish[i].Position, 1f, false);
                        }
                        break;
                }
                // Swimming turtles follow the same order and state rules as the running ones.
                // Positions come from turtle4Swim and the idle animation is turtle4Swim's own,
                // while the jumping animation is the same jumping4 object used on land.
                if (!flagGameOver4 && flag4Player)
                {
                    if (flagsmack4 || flagtrip4)
                    {

                    }
                    else
                    {
                        if (!flagInvinsible4)
                        {
                            if (flagJumping4 || flagFalling4) jumping4.DrawFrame(spriteBatch, turtle4Swim.Position, 0.5f, false);
                            else if (!flagJumping4 & !flagFalling4) turtle4Swim.DrawFrame(spriteBatch, turtle4Swim.Position, 0.5f, false);                  // Main sprites (not shadows)
                        }
                        else
                        {
                            if (true)
                            {
                                if (flagJumping4 || flagFalling4) jumping4.DrawFrame(spriteBatch, turtle4Swim.Position, 0.5f, true);
                                else if (!flagJumping4 & !flagFalling4) turtle4Swim.DrawFrame(spriteBatch, turtle4Swim.Position, 0.5f, true);                   // DrawFrame(spritebatch, disposition, scale, draw black
                            }
                        }
                    }
                }
                // Player 3 swims under the same rules, using turtle3Swim for position and for the
                // idle animation.
                if (!flagGameOver3 && flag3Player)
                {
                    if (flagsmack3 || flagtrip3)
                    {

                    }
                    else
                    {
                        if (!flagInvinsible3)
                        {
                            if (flagJumping3 || flagFalling3) jumping3.DrawFrame(spriteBatch, turtle3Swim.Position, 0.5f, false);
                            else if (!flagJumping3 & !flagFalling3) turtle3Swim.DrawFrame(spriteBatch, turtle3Swim.Position, 0.5f, false);
                        }
                        else
                        {
                            if (true)
                            {
                                if (flagJumping3 || flagFalling3) jumping3.DrawFrame(spriteBatch, turtle3Swim.Position, 0.5f, true);
                                else if (!flagJumping3 & !flagFalling3) turtle3Swim.DrawFrame(spriteBatch, turtle3Swim.Position, 0.5f, true);
                            }
                        }
                    }
                }
                // Player 2 swims under the same rules, using turtle2Swim.
                if (!flagGameOver2 && flag2Player)
                {

                    if (flagsmack2 || flagtrip2)
                    {

                    }
                    else
                    {
                        if (!flagInvinsible2)
                        {
                            if (flagJumping2 || flagFalling2) jumping2.DrawFrame(spriteBatch, turtle2Swim.Position, 0.5f, false);
                            else if (!flagJumping2 & !flagFalling2) turtle2Swim.DrawFrame(spriteBatch, turtle2Swim.Position, 0.5f, false);
                        }
                        else
                        {
                            if (true)
                            {
                                if (flagJumping2 || flagFalling2) jumping2.DrawFrame(spriteBatch, turtle2Swim.Position, 0.5f, true);
                                else if (!flagJumping2 & !flagFalling2) turtle2Swim.DrawFrame(spriteBatch, turtle2Swim.Position, 0.5f, true);
                            }
                        }
                    }
                }
                // Player 1 is drawn last and without a player-count check, so it is on top
                // whenever its game is not over.
                if (!flagGameOver)
                {
                    if (flagsmack || flagtrip)
                    {

                    }
                    else
                    {
                        if (!flagInvinsible)
                        {
                            if (flagJumping || flagFalling) jumping.DrawFrame(spriteBatch, turtleSwim.Position, 0.5f, false);
                            else if (!flagJumping & !flagFalling) turtleSwim.DrawFrame(spriteBatch, turtleSwim.Position, 0.5f, false);
                        }
                        else
                        {
                            if (true)
                            {
                                if (flagJumping || flagFalling) jumping.DrawFrame(spriteBatch, turtleSwim.Position, 0.5f, true);
                                else if (!flagJumping & !flagFalling) turtleSwim.DrawFrame(spriteBatch, turtleSwim.Position, 0.5f, true);
                            }
                        }
                    }



                }



                // Front ring halves at half scale go over the turtles, before the hit overlays. So
                // a smacked or tripped turtle still shows in front of the rings.
                for (var i = 0; i < RingsFront.Length; i++)
                {
                    spriteBatch.Draw(RingsFront[i].sprite, RingsFront[i].position, null, Color.White, RingsFront[i].rotation, RingsFront[i].center, 0.5f, SpriteEffects.None, 0);
                }

                // The hit overlays are the same sprites as on land, placed at the swimming
                // turtles' positions, with smack again taking priority over trip.
                if (!flagGameOver4) // just above black turtle overlays
                {
                    if (flagsmack4)
                    {
                        spriteBatch.Draw(turtle4smack.sprite, turtle4Swim.Position, null, Color.White, turtle4smack.rotation, turtle4smack.center, 0.5f, SpriteEffects.None, (0));
                    }
                    else if (flagtrip4)
                    {
                        spriteBatch.Draw(turtle4trip.sprite, turtle4Swim.Position, null, Color.White, turtle4trip.rotation, turtle4trip.center, 0.5f, SpriteEffects.None, (0));
                    }

                }
                if (!flagGameOver3)
                {
                    if (flagsmack3)
                    {
                        spriteBatch.Draw(turtle3smack.sprite, turtle3Swim.Position, null, Color.White, turtle3smack.rotation, turtle3smack.center, 0.5f, SpriteEffects.None, (0));
                    }
                    else if (flagtrip3)
                    {
                        spriteBatch.Draw(turtle3trip.sprite, turtle3Swim.Position, null, Color.White, turtle3trip.rotation, turtle3trip.center, 0.5f, SpriteEffects.None, (0));
                    }
                }
                if (!flagGameOver2)
                {
                    if (flagsmack2)
                    {
                        spriteBatch.Draw(turtle2smack.sprite, turtle2Swim.Position, null, Color.White, turtle2smack.rotation, turtle2smack.center, 0.5f, SpriteEffects.None, (0));
                    }
                    else if (flagtrip2)
                    {
                        spriteBatch.Draw(turtle2trip.sprite, turtle2Swim.Position, null, Color.White, turtle2trip.rotation, turtle2trip.center, 0.5f, SpriteEffects.None, (0));
                    }
                }
                if (!flagGameOver)
                {
                    if (flagsmack)
                    {
                        spriteBatch.Draw(turtlesmack.sprite, turtleSwim.Position, null, Color.White, turtlesmack.rotation, turtlesmack.center, 0.5f, SpriteEffects.None, (0));
                    }
                    else if (flagtrip)
                    {
                        spriteBatch.Draw(turtletrip.sprite, turtleSwim.Position, null, Color.White, turtletrip.rotation, turtletrip.center, 0.5f, SpriteEffects.None, (0));
                    }
                }

                // A swimmer whose game is over is redrawn with its jumping animation at its
                // swimming position, after the overlays.
                if (flagGameOver4)
                {
                    jumping4.DrawFrame(spriteBatch, turtle4Swim.Position, 0.5f, false);                                                         // jumping redraw .Draw(spritebatch, disposiston, scale, draw black)
                }
                if (flagGameOver3)
                {
                    jumping3.DrawFrame(spriteBatch, turtle3Swim.Position, 0.5f, false);
                }
                if (flagGameOver2)
                {
                    jumping2.DrawFrame(spriteBatch, turtle2Swim.Position, 0.5f, false);
                }
                if (flagGameOver)
                {
                    jumping.DrawFrame(spriteBatch, turtleSwim.Position, 0.5f, false);
                }

                // Swim bonuses show the same scoreBonus values as jump bonuses, 50 pixels above
                // the swimming turtle.
                if (flagSwimScored)
                {
                    spriteBatch.DrawString(font, scoreBonus.ToString(), new Vector2(turtleSwim.Position.X, turtleSwim.Position.Y - 50), Color.White);
                }
                if (flagSwimScored2)
                {
                    spriteBatch.DrawString(font, scoreBonus2.ToString(), new Vector2(turtle2Swim.Position.X, turtle2Swim.Position.Y - 50), Color.White);
                }
                if (flagSwimScored3)
                {
                    spriteBatch.DrawString(font, scoreBonus3.ToString(), new Vector2(turtle3Swim.Position.X, turtle3Swim.Position.Y - 50), Color.White);
                }
                if (flagSwimScored4)
                {
                    spriteBatch.DrawString(font, scoreBonus4.ToString(), new Vector2(turtle4Swim.Position.X, turtle4Swim.Position.Y - 50), Color.White);
                }


                // The HUD here matches the running branch exactly: life icons, counts, scores and
                // game-over text, drawn for each player flag.
                spriteBatch.Draw(lifeIcon.sprite, lifeIcon.position, null, Color.White, lifeIcon.rotation, lifeIcon.center, 1f, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, string.Format("X{0:D1}", lives), lifeIcon.position + new Vector2(30, -30), Color.White);
                spriteBatch.DrawString(font, string.Format("{0:D1}", score), scoreDrawPoint, Color.White);
                if (flagGameOver) spriteBatch.DrawString(font, string.Format("GAME OVER"), gameoverDrawPoint, Color.Red);

                if (flag2Player)
                {
                    spriteBatch.Draw(lifeIcon2.sprite, lifeIcon2.position, null, Color.White, lifeIcon2.rotation, lifeIcon2.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, string.Format("X{0:D1}", lives2), lifeIcon2.position + new Vector2(30, -30), Color.White);
                    spriteBatch.DrawString(font, string.Format("{0:D1}", score2), score2DrawPoint, Color.White);

                    if (flagGameOver2) spriteBatch.DrawString(font, string.Format("GAME OVER"), gameover2DrawPoint, Color.Red);
                }
                if (flag3Player)
                {
                    spriteBatch.Draw(lifeIcon3.sprite, lifeIcon3.position, null, Color.White, lifeIcon3.rotation, lifeIcon3.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, string.Format("X{0:D1}", lives3), lifeIcon3.position + new Vector2(30, -30), Color.White);
                    spriteBatch.DrawString(font, string.Format("{0:D1}", score3), score3DrawPoint, Color.White);

                    if (flagGameOver3) spriteBatch.DrawString(font, string.Format("GAME OVER"), gameover3DrawPoint, Color.Red);
                }
                if (flag4Player)
                {
                    spriteBatch.Draw(lifeIcon4.sprite, lifeIcon4.position, null, Color.White, lifeIcon4.rotation, lifeIcon4.center, 1f, SpriteEffects.None, 0);
                    spriteBatch.DrawString(font, string.Format("X{0:D1}", lives4), lifeIcon4.position + new Vector2(30, -30), Color.White);
                    spriteBatch.DrawString(font, string.Format("{0:D1}", score4), score4DrawPoint, Color.White);

                    if (flagGameOver4) spriteBatch.DrawString(font, string.Format("GAME OVER"), gameover4DrawPoint, Color.Red);
                }

                // The distance meter and pointer work as on land; the pointer is hidden once the
                // level is finished.
                spriteBatch.Draw(distanceMeter.sprite, distanceMeter.position, null, Color.White, distanceMeter.rotation, distanceMeter.center, 1f, SpriteEffects.None, 0);
                if (!flagLevelFinished) distancePointer.DrawFrame(spriteBatch, distancePointer.Position);

                // The same how-to-play checks as on land. Each card still needs its flag, a level
                // number and the swimming state to match.
                if (flagHowToPlay && level == 1 && !flagSwimming)
                {
                    spriteBatch.Draw(howtoplay.sprite, howtoplay.position, null, Color.White, howtoplay.rotation, howtoplay.center, 1f, SpriteEffects.None, 0);
                }
                if (flagHowToPlay2 && level == 2 && !flagSwimming)
                {
                    spriteBatch.Draw(howtoplayB.sprite, howtoplayB.position, null, Color.White, howtoplayB.rotation, howtoplayB.center, 1f, SpriteEffects.None, 0);
                }
                if (flagHowToPlay3 && level == 3 && !flagSwimming)
                {
                    spriteBatch.Draw(howtoplayC.sprite, howtoplayC.position, null, Color.White, howtoplayC.rotation, howtoplayC.center, 1f, SpriteEffects.None, 0);
                }
                if (flagHowToPlay4 && levelSwimming == 1 && flagSwimming)
                {
                    spriteBatch.Draw(howtoplayD.sprite, howtoplayD.position, null, Color.White, howtoplayD.rotation, howtoplayD.center, 1f, SpriteEffects.None, 0);
                }
                if (flagHowToPlay5 && levelSwimming == 2 && flagSwimming)
                {
                    spriteBatch.Draw(howtoplayE.sprite, howtoplayE.position, null, Color.White, howtoplayE.rotation, howtoplayE.center, 1f, SpriteEffects.None, 0);
                }
                if (flagBannerAnimHalfway)
                {
                    bannerAnimHalfway.DrawFrame(spriteBatch, bannerAnimHalfway.Position, 2f, false);
                }


                // bannerFaster is again shown only while its X is below 2000.
                if (bannerFaster.position.X < 2000)
                {
                    spriteBatch.Draw(bannerFaster.sprite, bannerFaster.position, null, Color.White, bannerFaster.rotation, bannerFaster.center, 2f, SpriteEffects.None, 0);
                }
            }                                                                                           //  Gameplay end

            // The pause screen needs flagPaused set with flagGameplay cleared. The gameplay
            // branches require flagPaused cleared, so the two never draw in the same frame.
            if (!flagGameplay && flagPaused && !flagMenu && !flagHiScores && !flagCredits)                       // pause
            {

                spriteBatch.Draw(pause.sprite, pause.position, null, Color.White, pause.rotation, pause.center, 1f, SpriteEffects.None, 0);

            }



            // The game over image appears only when every active player is out. The player count
            // is worked out from the flags: one player when flag2Player is clear, two when
            // flag2Player is set without flag3Player, three when flag3Player is set without
            // flag4Player, and four when flag4Player is set. For example, in a three-player game
            // with players 1 and 2 out but player 3 still running, no clause matches. This check
            // sits outside the gameplay condition, so the image draws over whatever screen is
            // active.
            if ((flag2Player && !flag3Player && flagGameOver && flagGameOver2) || (flag3Player && !flag4Player && flagGameOver && flagGameOver2 && flagGameOver3) || (flag4Player && flagGameOver && flagGameOver2 && flagGameOver3 && flagGameOver4) || (!flag2Player && flagGameOver))
            {                                                                               // game over 
                spriteBatch.Draw(gameover.sprite, gameover.position, null, Color.White, gameover.rotation, gameover.center, 1f, SpriteEffects.None, 0);

            }


            if (!flagGameplay && !flagPaused && !flagMenu && flagHiScores && !flagCredits)                                 // hiscores
            {

            }

            // The credits image needs flagCredits with gameplay, pause, menu and high scores all
            // cleared.
            if (!flagGameplay && !flagPaused && !flagMenu && !flagHiScores && flagCredits)                          // credits
            {
                spriteBatch.Draw(credits.sprite, credits.position, null, Color.White, credits.rotation, credits.center, 1f, SpriteEffects.None, 0);

            }

            // This overlay is checked independently of every other flag and drawn last before End,
            // so it covers everything else drawn this frame.
            if (flag8bit)
            {
                spriteBatch.Draw(Series8bit.sprite, Series8bit.position, null, Color.White, Series8bit.rotation, Series8bit.center, 1f, SpriteEffects.None, 0);
            }

            // End sends the queued sprites to the graphics device in the order they were added. A
            // Draw call on this batch after End, before the next Begin, would throw.
            spriteBatch.End();



            // base.Draw lets the XNA Game draw any registered drawable components. They run after
            // this batch has ended, so they draw over this frame's sprites.
            base.Draw(gameTime);
        }
    }
}
