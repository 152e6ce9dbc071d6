/*
 * Advances the race each frame and resolves the swimming-course collisions. UpdateDistanceMeter
 * turns a frame countdown into distance, converts distance into a percentage that places the
 * progress pointer, and fires the halfway banner and sound. At 100% it stops the music, parks the
 * obstacles, clears the trip and smack flags and runs the turtles off screen until GoToNextLevel
 * is called. checkCollisionsSwim runs the same ring and fish tests for each active swimming
 * turtle, building a ring-chain bonus or registering a hit or game over. Each ring score is passed
 * to checkHiscoresSwim, which keeps a best score per swim level, as checkHiscores does per running
 * level.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Hurdle_Turtle_2
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called once per update; countMeter counts calls down, and each time it hits exactly zero
        /// distance grows by one and the countdown restarts from topMeter. With topMeter 5,
        /// distance rises by one every 5 calls. Because the test is == 0, countMeter must be above
        /// zero before the first call.
        /// </summary>
        private void UpdateDistanceMeter()
        {
            countMeter -= 1;
            if (countMeter == 0)
            {
                distance += 1;
                countMeter = topMeter;
            }
            // Progress is expressed as a percentage of targetDistance; everything below (pointer,
            // halfway banner, finish) keys off this value rather than off distance directly.
            percentageDistance = ((distance / targetDistance) * 100.00f);
            // Maps the percentage onto the meter sprite's width. With a 400-pixel-wide meter at
            // 50% the pointer sits 200 pixels right of constDistancePointerStart; at 100% it sits
            // at the meter's right end.
            distancePointer.Position.X = constDistancePointerStart.X + percentageDistance * ((float)distanceMeter.sprite.Width / 100);
            // The halfway event fires only while progress is strictly between 50 and 55.
            // flagHalfwaySoundPlaying keeps the sound from restarting on every call inside that
            // window.
            if (percentageDistance > 50 && percentageDistance < 55)
            {
                flagBannerAnimHalfway = true;
                if (!flagHalfwaySoundPlaying)
                {
                    soundHalfway.Play();
                    flagHalfwaySoundPlaying = true;
                }
            }
            // The banner stays up for countBannerAnimHalfway calls (reset to 200 afterwards).
            // Clearing both flags at the end means that if progress is still inside the 50–55
            // window, the next call raises the banner and plays the sound again.
            if (flagBannerAnimHalfway)
            {
                countBannerAnimHalfway -= 1;
                if (countBannerAnimHalfway <= 0)
                {
                    countBannerAnimHalfway = 200;
                    flagBannerAnimHalfway = false;
                    flagHalfwaySoundPlaying = false;
                }
            }
            // This block runs on every call once progress reaches 100, not just once, so each step
            // inside it either repeats harmlessly or is guarded by a flag.
            if (percentageDistance >= 100)
            {
                flagLevelFinished = true;
                speedFactor = 0.0f;
                instMusic.Stop();
                instMusic2.Stop();
                instMusic3.Stop();
                instMusic4.Stop();
                instMusic5.Stop();
                // flagFinishEffectPlaying limits the finish sound to one play per finish; it is
                // cleared again just before GoToNextLevel.
                if (!flagFinishEffectPlaying)
                {
                    // The finish sound depends on the course type: running or splashing.
                    if (!flagSwimming)
                        soundFinishRunning.Play();
                    else if (flagSwimming)
                        soundFinishSplashing.Play();
                    flagFinishEffectPlaying = true;
                }

                // Only the obstacle sets belonging to the current course type are parked at (1500,
                // -500); the negative Y puts them above the top of the screen, where no turtle can
                // reach them.
                if (!flagSwimming)
                {
                    for (int i = 0; i < Hurdles.Length; i++)
                        Hurdles[i].position = new Vector2(1500, -500);
                    for (int i = 0; i < Walls.Length; i++)
                        Walls[i].position = new Vector2(1500, -500);
                    for (int i = 0; i < TopWalls.Length; i++)
                        TopWalls[i].position = new Vector2(1500, -500);
                }

                else if (flagSwimming)
                {
                    for (int i = 0; i < Rings.Length; i++)
                        Rings[i].position = new Vector2(1500, -500);
                    for (int i = 0; i < RingsFront.Length; i++)
                        RingsFront[i].position = new Vector2(1500, -500);
                    for (int i = 0; i < Fish.Length; i++)
                        Fish[i].Position = new Vector2(1500, -500);
                }

                // Clearing every trip and smack flag keeps a turtle from staying knocked back
                // while it runs out the finish.
                flagtrip = false;
                flagtrip2 = false;
                flagtrip3 = false;
                flagtrip4 = false;
                flagsmack = false;
                flagsmack2 = false;
                flagsmack3 = false;
                flagsmack4 = false;

                // Every turtle of the current course type moves 15 pixels per call. A turtle
                // starting at X 1000 reaches 2560 after 104 calls; the first turtle to reach 2560
                // ends the level.
                if (flagSwimming)
                {
                    turtleSwim.Position.X += 15;
                    turtle2Swim.Position.X += 15;
                    turtle3Swim.Position.X += 15;
                    turtle4Swim.Position.X += 15;
                    if (turtleSwim.Position.X >= 2560 || turtle2Swim.Position.X >= 2560 || turtle3Swim.Position.X >= 2560 || turtle4Swim.Position.X >= 2560)
                    {
                        // Reset before GoToNextLevel so the next level's finish can play its
                        // sound.
                        flagFinishEffectPlaying = false;
                        GoToNextLevel();
                    }
                }

                else if (!flagSwimming)
                {
                    // The running turtles are moved here instead of the swimming ones; all four
                    // move even if fewer players are active.
                    turtle.Position.X += 15;
                    turtle2.Position.X += 15;
                    turtle3.Position.X += 15;
                    turtle4.Position.X += 15;

                    // The shadows copy only the X of their turtles, so they slide along with them
                    // at their own height.
                    shadow.position.X = turtle.Position.X;
                    shadow2.position.X = turtle2.Position.X;
                    shadow3.position.X = turtle3.Position.X;
                    shadow4.position.X = turtle4.Position.X;

                    if (turtle.Position.X >= 2560 || turtle2.Position.X >= 2560 || turtle3.Position.X >= 2560 || turtle4.Position.X >= 2560)
                    {
                        flagFinishEffectPlaying = false;
                        GoToNextLevel();
                    }
                }
            }
        }

        /// <summary>
        /// Checks each swimming turtle against every ring and fish once per call. Player 1 is
        /// always checked; players 2, 3 and 4 only when flag2Player, flag3Player or flag4Player is
        /// set. A player who is invincible, smacked or tripped skips the ring and fish tests, but
        /// their invincibility countdown still runs.
        /// </summary>
        private void checkCollisionsSwim()
        {
            if (!flagInvinsible && !flagsmack && !flagtrip)
            {
                // The turtle's hitbox uses the collisionTurtle sprite, not the turtle's own
                // sprite: a box a quarter of its size, shifted in by an eighth. For a 128×64
                // sprite that is a 32×16 box starting 16 right and 8 below the turtle's position.
                Rectangle rect1 = new Rectangle((int)turtleSwim.Position.X + collisionTurtle.sprite.Width / 8, (int)turtleSwim.Position.Y + (collisionTurtle.sprite.Height) / 8, (collisionTurtle.sprite.Width) / 4, (collisionTurtle.sprite.Height) / 4);

                foreach (GameObject ring in Rings)
                {
                    // The ring box is a quarter of the ring sprite's size, starting an eighth of
                    // its size up and left of ring.position. A 64-pixel-wide ring gives a box from
                    // X−8 to X+8.
                    Rectangle rect2 = new Rectangle((int)ring.position.X - (ring.sprite.Width / 8), (int)ring.position.Y - (ring.sprite.Height / 8), (ring.sprite.Width / 4), (ring.sprite.Height / 4));

                    if (rect1.Intersects(rect2))
                    {
                        // scoredFrom makes each ring score at most once for player 1. The chain
                        // count picks the bonus, doubling from 100 at 1 to 1600 at 5. If the count
                        // is outside 1–5, no case matches and scoreBonus keeps its previous value
                        // with no sound.
                        if (!ring.scoredFrom)
                        {
                            switch (countConsecutiveRings)
                            {
                                case 1:
                                    scoreBonus = 100;
                                    soundJumpp1.Play(0.3f, 0.0f, 0.0f);
                                    break;
                                case 2:
                                    scoreBonus = 200;
                                    soundJumpp2.Play(0.3f, 0.0f, 0.0f);
                                    break;
                                case 3:
                                    scoreBonus = 400;
                                    soundJumpp3.Play(0.3f, 0.0f, 0.0f);
                                    break;
                                case 4:
                                    scoreBonus = 800;
                                    soundJumpp4.Play(0.3f, 0.0f, 0.0f);
                                    break;
                                case 5:
                                    scoreBonus = 1600;
                                    soundJumpp5.Play(0.3f, 0.0f, 0.0f);
                                    break;
                            }
                            score += scoreBonus;
                            // The running total is checked against the swim high score after every
                            // ring, so a record is set mid-race, not only at the finish.
                            checkHiscoresSwim(score, player1Tag);
                            // Capping at 5 keeps every ring after the fifth in a chain worth 1600.
                            if (countConsecutiveRings < 5)
                                countConsecutiveRings += 1;
                            ring.scoredFrom = true;
                            flagSwimScored = true;
                        }
                    }
                    else
                    {
                        // In this branch the boxes do not intersect, so the reset depends only on
                        // the turtle's left edge lying within the ring's horizontal span. This
                        // means swimming past a ring above or below it breaks the chain back to 1.
                        if (rect1.Left >= rect2.Left && rect1.Left <= rect2.Right && (!(rect1.Intersects(rect2)) || flagInvinsible))
                        {
                            countConsecutiveRings = 1;
                        }
                    }
                    // This countdown runs inside the ring loop, so it drops once per ring per
                    // call. With four rings, a count of 200 goes below zero on the 51st call. It
                    // then resets to 200 and clears flagSwimScored.
                    if (flagSwimScored)
                    {
                        counterSwim -= 1;
                        if (counterSwim < 0)
                        {
                            counterSwim = 200;
                            flagSwimScored = false;
                        }
                    }
                }

                // Fish are tested with boxes built from the shared collisionFish sprite, not each
                // fish's own sprite.
                foreach (AnimatedTexture fish in Fish)
                {
                    // Starts as an empty rectangle so rect2 is always assigned before the
                    // intersection test.
                    Rectangle rect2 = new Rectangle(0, 0, 0, 0);

                    // A small fish uses a box of half the sprite's size, centred on it. For an
                    // 80×40 sprite that is 40×20, starting 20 right and 10 down. A large fish's
                    // box for player 1 starts half a width right and 20 down, one width wide and
                    // twice the height less 20 tall; for 80×40 that is 80×60 at offset (40, 20).
                    if (!fish.large)
                        rect2 = new Rectangle((int)fish.Position.X + collisionFish.sprite.Width / 4, (int)fish.Position.Y + (collisionFish.sprite.Height) / 4, (collisionFish.sprite.Width) / 2, (collisionFish.sprite.Height) / 2);
                    else if (fish.large)
                        rect2 = new Rectangle((int)fish.Position.X + collisionFish.sprite.Width / 2, (int)fish.Position.Y + (20), (collisionFish.sprite.Width), (collisionFish.sprite.Height) * 2 - 20);

                    if (rect1.Intersects(rect2))
                    {
                        // lives is only read here. While lives remain, a hit pushes the shadow 32
                        // pixels right, sets flagsmack (which skips this player's tests on later
                        // calls) and drops the chain bonus back to 100.
                        if (lives > 0)
                        {
                            shadow.position.X += 32;
                            soundCollide.Play(0.3f, 0.0f, 0.0f);
                            flagsmack = true;
                            flagSwimScored = false;
                            scoreBonus = 100;
                        }
                        else
                        {
                            // The game-over jingle plays only in multiplayer modes, only the first
                            // time this player goes out, and only while at least one other
                            // game-over flag is still false. Because flagGameOver is set right
                            // after, a second fish hit in the same loop does not replay it.
                            if (!flagGameOver && (!flagGameOver4 || !flagGameOver3 || !flagGameOver2) && (flag2Player || flag3Player || flag4Player))
                            {
                                soundHTGO.Play(0.3f, 0.0f, 0.0f);
                            }
                            flagGameOver = true;

                            flagSwimScored = false;
                            scoreBonus = 100;
                        }
                    }
                }
            }

            // Runs every call while player 1 is invincible, even though the collision block above
            // was skipped; after the countdown reaches exactly zero it resets to 200 and
            // invincibility ends.
            if (flagInvinsible)
            {
                countInvinsible -= 1;
                if (countInvinsible == 0)
                {
                    countInvinsible = 200;
                    flagInvinsible = false;
                }
            }

            // Player 2 repeats player 1's logic using the fields ending in 2. Its rings keep
            // separate scoredFrom2 marks, so both players can score the same ring.
            if (flag2Player)
            {
                if (!flagInvinsible2 && !flagsmack2 && !flagtrip2)
                {
                    // Same quarter-size collisionTurtle hitbox, placed on turtle2Swim.
                    Rectangle rect1 = new Rectangle((int)turtle2Swim.Position.X + collisionTurtle.sprite.Width / 8, (int)turtle2Swim.Position.Y + (collisionTurtle.sprite.Height) / 8, (collisionTurtle.sprite.Width) / 4, (collisionTurtle.sprite.Height) / 4);

                    foreach (GameObject ring in Rings)
                    {
                        Rectangle rect2 = new Rectangle((int)ring.position.X - (ring.sprite.Width / 8), (int)ring.position.Y - (ring.sprite.Height / 8), (ring.sprite.Width / 4), (ring.sprite.Height / 4));

                        if (rect1.Intersects(rect2))
                        {
                            // Chain bonus for player 2 follows the same 100–1600 ladder driven by
                            // countConsecutiveRings2.
                            if (!ring.scoredFrom2)
                            {
                                switch (countConsecutiveRings2)
                                {
                                    case 1:
                                        scoreBonus2 = 100;
                                        soundJumpp1.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 2:
                                        scoreBonus2 = 200;
                                        soundJumpp2.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 3:
                                        scoreBonus2 = 400;
                                        soundJumpp3.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 4:
                                        scoreBonus2 = 800;
                                        soundJumpp4.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 5:
                                        scoreBonus2 = 1600;
                                        soundJumpp5.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                }
                                score2 += scoreBonus2;
                                // Player 2's running total goes through the same swim high-score
                                // check, tagged with player2Tag.
                                checkHiscoresSwim(score2, player2Tag);
                                if (countConsecutiveRings2 < 5)
                                    countConsecutiveRings2 += 1;
                                ring.scoredFrom2 = true;
                                flagSwimScored2 = true;
                            }
                        }
                        else
                        {
                            // Resets player 2's chain when the turtle's left edge falls within a
                            // ring's horizontal span without touching its box.
                            if (rect1.Left >= rect2.Left && rect1.Left <= rect2.Right && (!(rect1.Intersects(rect2)) || flagInvinsible2))
                            {
                                countConsecutiveRings2 = 1;
                            }
                        }
                        // Player 2's scored-display countdown also drops once per ring per call.
                        if (flagSwimScored2)
                        {
                            counterSwim2 -= 1;
                            if (counterSwim2 < 0)
                            {
                                counterSwim2 = 200;
                                flagSwimScored2 = false;
                            }
                        }
                    }

                    foreach (AnimatedTexture fish in Fish)
                    {
                        Rectangle rect2 = new Rectangle(0, 0, 0, 0);

                        // For players 2–4 a large fish's box starts half the sprite's width and
                        // half its height in from the fish's position and is the full sprite size.
                        // For an 80×40 sprite that is 80×40 at offset (40, 20), unlike player 1's
                        // taller box.
                        if (!fish.large)
                            rect2 = new Rectangle((int)fish.Position.X + collisionFish.sprite.Width / 4, (int)fish.Position.Y + (collisionFish.sprite.Height) / 4, (collisionFish.sprite.Width) / 2, (collisionFish.sprite.Height) / 2);
                        else if (fish.large)
                            rect2 = new Rectangle((int)fish.Position.X + collisionFish.sprite.Width / 2, (int)fish.Position.Y + (collisionFish.sprite.Height) / 2, (collisionFish.sprite.Width), (collisionFish.sprite.Height));

                        if (rect1.Intersects(rect2))
                        {
                            // A hit while lives2 remain sets flagsmack2 and shifts shadow2; with
                            // no lives left, player 2 is marked game over.
                            if (lives2 > 0)
                            {
                                shadow2.position.X += 32;
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagsmack2 = true;
                                flagSwimScored2 = false;
                                scoreBonus2 = 100;
                            }
                            else
                            {
                                // Same jingle rule as player 1: multiplayer only, first time out,
                                // and only while another player's game-over flag is still false.
                                if (!flagGameOver2 && (!flagGameOver4 || !flagGameOver3 || !flagGameOver) && (flag2Player || flag3Player || flag4Player))
                                {
                                    soundHTGO.Play(0.3f, 0.0f, 0.0f);
                                }
                                flagGameOver2 = true;

                                flagSwimScored2 = false;
                                scoreBonus2 = 100;
                            }
                        }
                    }
                }

                // Player 2's invincibility countdown runs only while flag2Player is set.
                if (flagInvinsible2)
                {
                    countInvinsible2 -= 1;
                    if (countInvinsible2 == 0)
                    {
                        countInvinsible2 = 200;
                        flagInvinsible2 = false;
                    }
                }
            }
            // Player 3 repeats the same ring and fish logic with the fields ending in 3, gated on
            // flag3Player.
            if (flag3Player)
            {
                if (!flagInvinsible3 && !flagsmack3 && !flagtrip3)
                {
                    // Hitbox for turtle3Swim, sized from collisionTurtle like the others.
                    Rectangle rect1 = new Rectangle((int)turtle3Swim.Position.X + collisionTurtle.sprite.Width / 8, (int)turtle3Swim.Position.Y + (collisionTurtle.sprite.Height) / 8, (collisionTurtle.sprite.Width) / 4, (collisionTurtle.sprite.Height) / 4);

                    foreach (GameObject ring in Rings)
                    {
                        Rectangle rect2 = new Rectangle((int)ring.position.X - (ring.sprite.Width / 8), (int)ring.position.Y - (ring.sprite.Height / 8), (ring.sprite.Width / 4), (ring.sprite.Height / 4));

                        if (rect1.Intersects(rect2))
                        {
                            // scoredFrom3 lets player 3 score each ring once, independently of the
                            // other players.
                            if (!ring.scoredFrom3)
                            {
                                switch (countConsecutiveRings3)
                                {
                                    case 1:
                                        scoreBonus3 = 100;
                                        soundJumpp1.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 2:
                                        scoreBonus3 = 200;
                                        soundJumpp2.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 3:
                                        scoreBonus3 = 400;
                                        soundJumpp3.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 4:
                                        scoreBonus3 = 800;
                                        soundJumpp4.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 5:
                                        scoreBonus3 = 1600;
                                        soundJumpp5.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                }
                                score3 += scoreBonus3;
                                // Player 3's total is checked against the current swim level's
                                // record under player3Tag.
                                checkHiscoresSwim(score3, player3Tag);
                                if (countConsecutiveRings3 < 5)
                                    countConsecutiveRings3 += 1;
                                ring.scoredFrom3 = true;
                                flagSwimScored3 = true;
                            }
                        }
                        else
                        {
                            // Breaks player 3's chain when passing a ring's span outside its box.
                            if (rect1.Left >= rect2.Left && rect1.Left <= rect2.Right && (!(rect1.Intersects(rect2)) || flagInvinsible3))
                            {
                                countConsecutiveRings3 = 1;
                            }
                        }
                        if (flagSwimScored3)
                        {
                            counterSwim3 -= 1;
                            if (counterSwim3 < 0)
                            {
                                counterSwim3 = 200;
                                flagSwimScored3 = false;
                            }
                        }
                    }

                    foreach (AnimatedTexture fish in Fish)
                    {
                        Rectangle rect2 = new Rectangle(0, 0, 0, 0);

                        // Large-fish boxes for player 3 use the same half-offset, full-size shape
                        // as player 2.
                        if (!fish.large)
                            rect2 = new Rectangle((int)fish.Position.X + collisionFish.sprite.Width / 4, (int)fish.Position.Y + (collisionFish.sprite.Height) / 4, (collisionFish.sprite.Width) / 2, (collisionFish.sprite.Height) / 2);
                        else if (fish.large)
                            rect2 = new Rectangle((int)fish.Position.X + collisionFish.sprite.Width / 2, (int)fish.Position.Y + (collisionFish.sprite.Height) / 2, (collisionFish.sprite.Width), (collisionFish.sprite.Height));

                        if (rect1.Intersects(rect2))
                        {
                            // A hit with lives left sets flagsmack3; otherwise player 3 is marked
                            // game over.
                            if (lives3 > 0)
                            {
                                shadow3.position.X += 32;
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagsmack3 = true;
                                flagSwimScored3 = false;
                                scoreBonus3 = 100;
                            }
                            else
                            {
                                // Jingle plays for player 3 only in multiplayer, on first going
                                // out, while another game-over flag is still false.
                                if (!flagGameOver3 && (!flagGameOver4 || !flagGameOver || !flagGameOver2) && (flag2Player || flag3Player || flag4Player))
                                {
                                    soundHTGO.Play(0.3f, 0.0f, 0.0f);
                                }
                                flagGameOver3 = true;

                                flagSwimScored3 = false;
                                scoreBonus3 = 100;
                            }
                        }
                    }
                }

                // Player 3's invincibility lasts until countInvinsible3 counts down to zero, then
                // resets to 200.
                if (flagInvinsible3)
                {
                    countInvinsible3 -= 1;
                    if (countInvinsible3 == 0)
                    {
                        countInvinsible3 = 200;
                        flagInvinsible3 = false;
                    }
                }
            }
            // Player 4 repeats the same logic with the fields ending in 4, gated on flag4Player.
            if (flag4Player)
            {
                if (!flagInvinsible4 && !flagsmack4 && !flagtrip4)
                {
                    // Hitbox for turtle4Swim, sized from collisionTurtle.
                    Rectangle rect1 = new Rectangle((int)turtle4Swim.Position.X + collisionTurtle.sprite.Width / 8, (int)turtle4Swim.Position.Y + (collisionTurtle.sprite.Height) / 8, (collisionTurtle.sprite.Width) / 4, (collisionTurtle.sprite.Height) / 4);

                    foreach (GameObject ring in Rings)
                    {
                        Rectangle rect2 = new Rectangle((int)ring.position.X - (ring.sprite.Width / 8), (int)ring.position.Y - (ring.sprite.Height / 8), (ring.sprite.Width / 4), (ring.sprite.Height / 4));

                        if (rect1.Intersects(rect2))
                        {
                            // scoredFrom4 keeps player 4's scoring of each ring independent of the
                            // other three players.
                            if (!ring.scoredFrom4)
                            {
                                switch (countConsecutiveRings4)
                                {
                                    case 1:
                                        scoreBonus4 = 100;
                                        soundJumpp1.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 2:
                                        scoreBonus4 = 200;
                                        soundJumpp2.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 3:
                                        scoreBonus4 = 400;
                                        soundJumpp3.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 4:
                                        scoreBonus4 = 800;
                                        soundJumpp4.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                    case 5:
                                        scoreBonus4 = 1600;
                                        soundJumpp5.Play(0.3f, 0.0f, 0.0f);
                                        break;
                                }
                                score4 += scoreBonus4;
                                // Player 4's total is checked against the swim record under
                                // player4Tag.
                                checkHiscoresSwim(score4, player4Tag);
                                if (countConsecutiveRings4 < 5)
                                    countConsecutiveRings4 += 1;
                                ring.scoredFrom4 = true;
                                flagSwimScored4 = true;
                            }
                        }
                        else
                        {
                            // Breaks player 4's chain when passing a ring's span outside its box.
                            if (rect1.Left >= rect2.Left && rect1.Left <= rect2.Right && (!(rect1.Intersects(rect2)) || flagInvinsible4))
                            {
                                countConsecutiveRings4 = 1;
                            }
                        }
                        if (flagSwimScored4)
                        {
                            counterSwim4 -= 1;
                            if (counterSwim4 < 0)
                            {
                                counterSwim4 = 200;
                                flagSwimScored4 = false;
                            }
                        }
                    }

                    foreach (AnimatedTexture fish in Fish)
                    {
                        Rectangle rect2 = new Rectangle(0, 0, 0, 0);

                        // Large-fish boxes for player 4 match those of players 2 and 3.
                        if (!fish.large)
                            rect2 = new Rectangle((int)fish.Position.X + collisionFish.sprite.Width / 4, (int)fish.Position.Y + (collisionFish.sprite.Height) / 4, (collisionFish.sprite.Width) / 2, (collisionFish.sprite.Height) / 2);
                        else if (fish.large)
                            rect2 = new Rectangle((int)fish.Position.X + collisionFish.sprite.Width / 2, (int)fish.Position.Y + (collisionFish.sprite.Height) / 2, (collisionFish.sprite.Width), (collisionFish.sprite.Height));

                        if (rect1.Intersects(rect2))
                        {
                            // A hit with lives4 remaining sets flagsmack4; otherwise player 4 is
                            // marked game over.
                            if (lives4 > 0)
                            {
                                shadow4.position.X += 32;
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagsmack4 = true;
                                flagSwimScored4 = false;
                                scoreBonus4 = 100;
                            }
                            else
                            {
                                // Jingle plays for player 4 only in multiplayer, on first going
                                // out, while another game-over flag is still false.
                                if (!flagGameOver4 && (!flagGameOver || !flagGameOver3 || !flagGameOver2) && (flag2Player || flag3Player || flag4Player))
                                {
                                    soundHTGO.Play(0.3f, 0.0f, 0.0f);
                                }
                                flagGameOver4 = true;

                                flagSwimScored4 = false;
                                scoreBonus4 = 100;
                            }
                        }
                    }
                }

                // Player 4's invincibility countdown runs only while flag4Player is set.
                if (flagInvinsible4)
                {
                    countInvinsible4 -= 1;
                    if (countInvinsible4 == 0)
                    {
                        countInvinsible4 = 200;
                        flagInvinsible4 = false;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps one record per running level 1–3, chosen by level; any other level value changes
        /// nothing. The comparison is strict, so a tie keeps the earlier holder. On a new record
        /// the totals fields are updated, and totalsSetNewScore is set true but never cleared here.
        /// </summary>
        private void checkHiscores(int currentscore, string currentgamer)
        {
            switch (level)
            {
                case 1:
                    if (currentscore > hiscore)
                    {
                        hiscore = currentscore;
                        hiscoreTag = currentgamer;
                        totalsSetNewScore = true;
                        totalsHiscore = hiscore;
                        totalsGamertag = hiscoreTag;
                    }
                    break;
                case 2:
                    if (currentscore > hiscore2)
                    {
                        hiscore2 = currentscore;
                        hiscoreTag2 = currentgamer;
                        totalsSetNewScore = true;
                        totalsHiscore = hiscore2;
                        totalsGamertag = hiscoreTag2;
                    }
                    break;
                case 3:
                    if (currentscore > hiscore3)
                    {
                        hiscore3 = currentscore;
                        hiscoreTag3 = currentgamer;
                        totalsSetNewScore = true;
                        totalsHiscore = hiscore3;
                        totalsGamertag = hiscoreTag3;
                    }
                    break;
            }
        }

        /// <summary>
        /// Swim level 1 uses hiscore4 and swim level 2 uses hiscore5; other values of levelSwimming
        /// change nothing. With hiscore4 at 5000, a player reaching 5100 on swim level 1 becomes
        /// the holder and the totals fields are updated. A tie does not replace the record.
        /// </summary>
        private void checkHiscoresSwim(int currentscore, string currentgamer)
        {
            switch (levelSwimming)
            {
                case 1:
                    if (currentscore > hiscore4)
                    {
                        hiscore4 = currentscore;
                        hiscoreTag4 = currentgamer;
                        totalsSetNewScore = true;
                        totalsHiscore = hiscore4;
                        totalsGamertag = hiscoreTag4;
                    }
                    break;
                case 2:
                    if (currentscore > hiscore5)
                    {
                        hiscore5 = currentscore;
                        hiscoreTag5 = currentgamer;
                        totalsSetNewScore = true;
                        totalsHiscore = hiscore5;
                        totalsGamertag = hiscoreTag5;
                    }
                    break;
            }
        }
    }
}
