/*
 * Resolves contacts between each player's shadow and the course obstacles in Hurdles, Walls and
 * TopWalls, and turns them into trips, wall smacks, game-over flags and hurdle-jump scores. Player
 * 1 is tested on every call. Players 2 to 4 are tested only when flag2Player, flag3Player or
 * flag4Player is set, and each runs the same three passes with its own numbered copy of the state:
 * shadow, lives, jump and fall flags, trip and smack flags, chain counter, score, bonus and popup
 * timer. A trip or smack sets a flag that keeps that player out of later checks until other code
 * clears it, and each player's invincibility timer counts down at the end of its block. All
 * players share the sound effects and the obstacle lists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace Hurdle_Turtle_2
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Each player is tested only while not invincible, not smacked and not tripped. That guard
        /// is read once, before the obstacle passes, so a trip or smack set partway through still
        /// lets the remaining obstacles of this call be tested. The order per player is hurdles
        /// (trip, score or chain reset), then Walls, then TopWalls, then the invincibility
        /// countdown.
        /// </summary>
        private void checkCollisions()
        {
            //shadow collisions
            if (!flagInvinsible && !flagsmack && !flagtrip)
            {
                // player 1

                Rectangle rectShadow = new Rectangle(
                    (int)shadow.position.X,
                    (int)shadow.position.Y + 48 - 16,
                    48,
                    shadow.sprite.Height - 96);

                // The shadow box built above starts 32 pixels below the shadow position, is 48
                // pixels wide and is 96 pixels shorter than the shadow sprite. For a
                // 128-pixel-tall sprite at (100, 200) it covers x 100 to 148 and y 232 to 264.
                // Each hurdle is then tested against that box in turn.
                foreach (GameObject go in Hurdles)
                {
                    Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                    // Small hurdles get a box inset 11 pixels from the sprite's left and top, one
                    // third of the sprite height tall: a 64x96 sprite at (200, 300) gives (211,
                    // 311, 53, 32). Large hurdles start 32 pixels right of and 32 pixels above the
                    // sprite, and the extra 32 of height puts the box bottom back on the sprite
                    // bottom.
                    if(!go.large)
                        rectLimit = new Rectangle(
                        (int)go.position.X + 11,
                        (int)go.position.Y + 11,
                        go.sprite.Width - 11,
                        go.sprite.Height / 3);
                    else
                        rectLimit = new Rectangle(
                        (int)go.position.X + 32, 
                        (int)go.position.Y - 32,
                        go.sprite.Width - 32,
                        go.sprite.Height + 32);
                    //hit the jump
                    if (rectShadow.Intersects(rectLimit) && !flagJumping && !flagFalling)
                    {
                        // Touching a hurdle while neither jumping nor falling: with lives left the
                        // player trips, otherwise the player is out. This method only reads lives
                        // and never changes it.
                        if(lives > 0)
                        { 
                            soundCollide.Play(0.3f, 0.0f, 0.0f);
                            // flagtrip makes the guard skip this player on later calls, so the
                            // trip is not repeated on every call while the shadow still overlaps
                            // the hurdle.
                            flagtrip = true;
                            // Clearing flagJumpScored ends any pending score popup and stops its
                            // countdown below, while counterJump keeps whatever value it had
                            // reached.
                            flagJumpScored = false;
                            // The bonus goes back to the first chain value of 100.
                            // countConsecutiveJumps itself is left unchanged here.
                            scoreBonus = 100;
                            //tripped
                        }
                        else
                        {
                            // The game-over sound plays only on the first contact after this
                            // player runs out, while flagGameOver is still clear. At least one of
                            // the other three game-over flags must be clear, and it must be a 2-,
                            // 3- or 4-player game, so a single-player game never plays it from
                            // this method.
                            if (!flagGameOver && (!flagGameOver2 || !flagGameOver3 || !flagGameOver4) && (flag2Player || flag3Player || flag4Player))
                            { soundHTGO.Play(0.3f, 0.0f, 0.0f);
                        }
                            // Set whether or not the sound played, so later contacts skip the
                            // sound through the !flagGameOver test.
                            flagGameOver = true;
                            flagJumpScored = false;
                            scoreBonus = 100;
                        }
                    }
                    //jumping the jump
                    else if (rectShadow.Intersects(rectLimit) && (flagJumping || flagFalling))
                    {

                        // The shadow overlaps a hurdle for several calls while passing over it,
                        // and scoredFrom makes each hurdle pay player 1 only once. Each player has
                        // a separate flag on the hurdle, so several players can score from the
                        // same hurdle.
                        if (!go.scoredFrom)
                        {
                            // The bonus doubles along the chain: countConsecutiveJumps 1 to 5
                            // gives 100, 200, 400, 800 and 1600, each with its own sound. A value
                            // outside 1 to 5 matches no case, and the previous scoreBonus is added
                            // again unchanged.
                            switch (countConsecutiveJumps)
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

                            // The score is raised before checkHiscores runs, so it receives the
                            // new total along with player1Tag.
                            score += scoreBonus;
                            checkHiscores(score, player1Tag);

                            // The cap keeps the counter within the switch cases. After the fifth
                            // clearance in a row, every further one pays 1600 until the dead zone
                            // resets the chain. Example: four clearances from a fresh chain pay
                            // 100 + 200 + 400 + 800 = 1500 and leave the counter at 5.
                            if (countConsecutiveJumps < 5)
                                countConsecutiveJumps++;
                            go.scoredFrom = true;
                            // Starts the popup countdown handled at the end of this loop body.
                            flagJumpScored = true;
                        }
                    }

                    //dead zone
                    else if (rectShadow.Left >= rectLimit.Left && rectShadow.Left <= rectLimit.Right && !(rectShadow.Intersects(rectLimit) && (!flagInvinsible || flagJumping)))
                    {
                        // Any overlap takes one of the two branches above, and flagInvinsible is
                        // false inside the guard, so this branch is reached only when the boxes do
                        // not overlap. The test therefore comes down to whether the shadow's left
                        // edge lies within the hurdle box's horizontal span, Left to Right
                        // inclusive. Passing a hurdle in those columns without touching it breaks
                        // the chain, and the next clearance pays 100 again.
                        countConsecutiveJumps = 1;
                    }

                    //show score

                    if (flagJumpScored)
                    {
                        // This runs once per hurdle in the list, not once per call, so with three
                        // hurdles the timer drops by three on each call.
                        counterJump--;

                        // Counting from 200, the popup ends on the 201st decrement, when the timer
                        // reaches -1. It is then reloaded to 200, ready for the next score.
                        if (counterJump < 0)
                        {
                            counterJump = 200;
                            flagJumpScored = false;
                        }
                    }
                }


                // Walls are tested whether or not the player is jumping or falling, so a jump
                // never carries a player over a wall.
                foreach (GameObject go in Walls)
                {
                
                    Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                    // Wall boxes sit lower than hurdle boxes. Small ones start 30 pixels down.
                    // Large ones start 75 pixels down and 32 in, with half the remaining width and
                    // height: a 128x175 large wall at (400, 100) gives (432, 175, 48, 50).
                    if (!go.large)
                        rectLimit = new Rectangle(
                        (int)go.position.X + 11,
                        (int)go.position.Y + 30,
                        go.sprite.Width - 11,
                        go.sprite.Height / 3);
                    else
                        rectLimit = new Rectangle(
                        (int)go.position.X + 32,
                        (int)go.position.Y + 75,
                        (go.sprite.Width-32)/2,
                        (go.sprite.Height-75)/2);

                    //hit the walls

                    if (rectShadow.Intersects(rectLimit))
                    {
                        // With lives left the player is smacked; otherwise the player is out, as
                        // on a hurdle.
                        if (lives > 0)
                        {
                            // As part of the smack, the shadow is pushed 32 pixels toward positive
                            // X.
                            shadow.position.X += 32;
                            soundCollide.Play(0.3f, 0.0f, 0.0f);
                            // flagsmack keeps this player out of the guard on later calls, as
                            // flagtrip does for hurdles.
                            flagsmack = true;
                            flagJumpScored = false;
                            scoreBonus = 100;

                            //point veered off course
                        }
                        else
                        {
                            // Same game-over sound rule as for hurdles.
                            if (!flagGameOver && (!flagGameOver2 || !flagGameOver3 || !flagGameOver4) && (flag2Player || flag3Player || flag4Player))
                            {
                                soundHTGO.Play(0.3f, 0.0f, 0.0f);
                            }
                            flagGameOver = true;
                            flagJumpScored = false;
                            scoreBonus = 100;
                        }
                    }
                }

                  
                // TopWalls use the same box sizes and the same smack and game-over handling as
                // Walls; only the list differs.
                foreach (GameObject go in TopWalls)
                {

                    Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                    if (!go.large)
                        rectLimit = new Rectangle(
                        (int)go.position.X + 11,
                        (int)go.position.Y + 30,
                        go.sprite.Width - 11,
                        go.sprite.Height / 3);
                    else
                        rectLimit = new Rectangle(
                        (int)go.position.X + 32,
                        (int)go.position.Y + 75,
                        (go.sprite.Width - 32) / 2,
                        (go.sprite.Height - 75) / 2);

                    //hit the walls

                    if (rectShadow.Intersects(rectLimit))
                    {
                        if (lives > 0)
                        {
                            shadow.position.X += 32;
                            soundCollide.Play(0.3f, 0.0f, 0.0f);
                            flagsmack = true;
                            flagJumpScored = false;
                            scoreBonus = 100;

                            //point veered off course
                        }
                        else
                        {
                            if (!flagGameOver && (!flagGameOver2 || !flagGameOver3 || !flagGameOver4) && (flag2Player || flag3Player || flag4Player))
                            {
                                soundHTGO.Play(0.3f, 0.0f, 0.0f);
                            }
                            flagGameOver = true;
                            flagJumpScored = false;
                            scoreBonus = 100;
                        }
                    }
                }
            }

                        

            // The invincibility countdown sits outside the guard, so it runs on every call while
            // the flag is set. From 200 it takes 200 calls to reach 0. The counter is then
            // reloaded to 200 and the player becomes collidable again. The test is for exactly 0.
            if (flagInvinsible)
            {
                countInvinsible--;

                if (countInvinsible == 0)
                {
                    countInvinsible = 200;
                    flagInvinsible = false;
                }
            }

            // Player 2 repeats player 1's passes with the numbered copy of each field (shadow2,
            // lives2, flagJumping2, countConsecutiveJumps2, score2, counterJump2 and so on), over
            // the same obstacle lists and sounds.
            if (flag2Player)
            {

                // Same guard as for player 1, built from player 2's own invincible, smack and trip
                // flags.
                if (!flagInvinsible2 && !flagsmack2 && !flagtrip2)
                {
                    // player 2

                    Rectangle rectShadow2 = new Rectangle(
                        (int)shadow2.position.X,
                        (int)shadow2.position.Y + 48 - 16,
                        48,
                        shadow2.sprite.Height - 96);

                    
                    foreach (GameObject go in Hurdles)
                    {
                        Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                        if (!go.large)
                            rectLimit = new Rectangle(
                            (int)go.position.X + 11,
                            (int)go.position.Y + 11,
                            go.sprite.Width - 11,
                            go.sprite.Height / 3);
                        else
                            rectLimit = new Rectangle(
                            (int)go.position.X + 32,
                            (int)go.position.Y - 32,
                            go.sprite.Width - 32,
                            go.sprite.Height + 32);

                        //hit the jump
                        if (rectShadow2.Intersects(rectLimit) && !flagJumping2 && !flagFalling2)
                        {
                            // Same trip or game-over rule as for player 1, decided by lives2.
                            if (lives2 > 0)
                            {
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagtrip2 = true;
                                flagJumpScored2 = false;
                                scoreBonus2 = 100;

                                //tripped
                            }
                            else
                            {
                            // Player 2's game-over sound needs flagGameOver2 clear, at least one
                            // of players 1, 3 and 4 not yet out, and a multiplayer game.
                            if (!flagGameOver2 && (!flagGameOver || !flagGameOver3 || !flagGameOver4) && (flag2Player || flag3Player || flag4Player))
                            { soundHTGO.Play(0.3f, 0.0f, 0.0f);
                            }
                                flagGameOver2 = true;
                                flagJumpScored2 = false;
                                scoreBonus2 = 100;
                            }
                        }

                        else if (rectShadow2.Intersects(rectLimit) && (flagJumping2 || flagFalling2))
                        {

                            // scoredFrom2 is player 2's own flag on the hurdle, independent of the
                            // one player 1 sets, so both can score the same hurdle.
                            if (!go.scoredFrom2)
                            {
                                // Same doubling table as for player 1, from 100 up to 1600.
                                switch (countConsecutiveJumps2)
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

                                // Raised before checkHiscores so the new total goes out with
                                // player2Tag.
                                score2 += scoreBonus2;
                                checkHiscores(score2, player2Tag);

                                // Same cap of 5, so a long chain keeps paying 1600.
                                if (countConsecutiveJumps2 < 5)
                                    countConsecutiveJumps2++;
                                go.scoredFrom2 = true;
                                flagJumpScored2 = true;
                            }
                        }

                        //dead zone
                        else if (rectShadow2.Left >= rectLimit.Left && rectShadow2.Left <= rectLimit.Right && !(rectShadow2.Intersects(rectLimit) && (!flagInvinsible2 || flagJumping2)))
                        {
                            // As for player 1, reaching here already means no overlap, so the
                            // chain resets when shadow2's left edge lies within the hurdle box's
                            // horizontal span.
                            countConsecutiveJumps2 = 1;
                        }

                        //show score

                        if (flagJumpScored2)
                        {
                            // Decremented once per hurdle per call, like counterJump.
                            counterJump2--;

                            if (counterJump2 < 0)
                            {
                                counterJump2 = 200;
                                flagJumpScored2 = false;
                            }
                        }
                    }


                    // Walls for player 2, tested regardless of jumping or falling.
                    foreach (GameObject go in Walls)
                    {

                        Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                        if (!go.large)
                            rectLimit = new Rectangle(
                            (int)go.position.X + 11,
                            (int)go.position.Y + 30,
                            go.sprite.Width - 11,
                            go.sprite.Height / 3);
                        else
                            rectLimit = new Rectangle(
                            (int)go.position.X + 32,
                            (int)go.position.Y + 75,
                            (go.sprite.Width - 32) / 2,
                            (go.sprite.Height - 75) / 2);

                        //hit the walls

                        if (rectShadow2.Intersects(rectLimit))
                        {
                            if (lives2 > 0)
                            {
                                // Same 32-pixel push toward positive X as for player 1.
                                shadow2.position.X += 32;
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagsmack2 = true;
                                flagJumpScored2 = false;
                                scoreBonus2 = 100;

                                //point veered off course
                            }
                            else
                            {
                                // Same game-over sound rule as in player 2's hurdle pass.
                                if (!flagGameOver2 && (!flagGameOver || !flagGameOver3 || !flagGameOver4) && (flag2Player || flag3Player || flag4Player))
                                {   soundHTGO.Play(0.3f, 0.0f, 0.0f);
                                }
                                flagGameOver2 = true;
                                flagJumpScored2 = false;
                                scoreBonus2 = 100;
                            }
                        }
                    }


                    // TopWalls for player 2, handled exactly like Walls.
                    foreach (GameObject go in TopWalls)
                    {

                        Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                        if (!go.large)
                            rectLimit = new Rectangle(
                            (int)go.position.X + 11,
                            (int)go.position.Y + 30,
                            go.sprite.Width - 11,
                            go.sprite.Height / 3);
                        else
                            rectLimit = new Rectangle(
                            (int)go.position.X + 32,
                            (int)go.position.Y + 75,
                            (go.sprite.Width - 32) / 2,
                            (go.sprite.Height - 75) / 2);

                        //hit the walls

                        if (rectShadow2.Intersects(rectLimit))
                        {
                            if (lives2 > 0)
                            {
                                shadow2.position.X += 32;
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagsmack2 = true;
                                flagJumpScored2 = false;
                                scoreBonus2 = 100;

                                //point veered off course
                            }
                            else
                            {
                                if (!flagGameOver2 && (!flagGameOver || !flagGameOver3 || !flagGameOver4) && (flag2Player || flag3Player || flag4Player))
                                {   soundHTGO.Play(0.3f, 0.0f, 0.0f);
                                }
                                flagGameOver2 = true;
                                flagJumpScored2 = false;
                                scoreBonus2 = 100;
                            }
                        }
                    }
                }
                // Player 2's countdown is inside the flag2Player block but outside its guard, so
                // it runs only in games with player 2 enabled.
                if (flagInvinsible2)
                {
                    countInvinsible2--;

                    if (countInvinsible2 == 0)
                    {
                        countInvinsible2 = 200;
                        flagInvinsible2 = false;
                    }
                }
            }

            // Player 3 is gated by flag3Player alone, independently of flag2Player, and repeats
            // the same passes with the numbered-3 fields.
            if (flag3Player)
            {

                // Guard from player 3's own invincible, smack and trip flags.
                if (!flagInvinsible3 && !flagsmack3 && !flagtrip3)
                {
                    // player 3

                    Rectangle rectShadow3 = new Rectangle(
                        (int)shadow3.position.X,
                        (int)shadow3.position.Y + 48 - 16,
                        48,
                        shadow3.sprite.Height - 96);

                    
                    foreach (GameObject go in Hurdles)
                    {
                        Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                        if (!go.large)
                            rectLimit = new Rectangle(
                            (int)go.position.X + 11,
                            (int)go.position.Y + 11,
                            go.sprite.Width - 11,
                            go.sprite.Height / 3);
                        else
                            rectLimit = new Rectangle(
                            (int)go.position.X + 32,
                            (int)go.position.Y - 32,
                            go.sprite.Width - 32,
                            go.sprite.Height + 32);

                        //hit the jump
                        if (rectShadow3.Intersects(rectLimit) && !flagJumping3 && !flagFalling3)
                        {
                            // Trip or game-over rule for player 3, decided by lives3.
                            if (lives3 > 0)
                            {
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagtrip3 = true;
                                flagJumpScored3 = false;
                                scoreBonus3 = 100;
                                //tripped
                            }
                            else
                            {
                            // Player 3's game-over sound needs flagGameOver3 clear, at least one
                            // of players 1, 2 and 4 not yet out, and a multiplayer game.
                            if (!flagGameOver3 && (!flagGameOver || !flagGameOver2 || !flagGameOver4) && (flag2Player || flag3Player || flag4Player))
                            { soundHTGO.Play(0.3f, 0.0f, 0.0f);
                            }
                                flagGameOver3 = true;
                                flagJumpScored3 = false;
                                scoreBonus3 = 100;
                            }
                        }

                        else if (rectShadow3.Intersects(rectLimit) && (flagJumping3 || flagFalling3))
                        {

                            // scoredFrom3 lets player 3 score each hurdle once, separately from
                            // the other players.
                            if (!go.scoredFrom3)
                            {
                                // Same doubling table, 100 up to 1600.
                                switch (countConsecutiveJumps3)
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

                                // Raised before checkHiscores so the new total goes out with
                                // player3Tag.
                                score3 += scoreBonus3;
                                checkHiscores(score3, player3Tag);

                                // Same cap of 5.
                                if (countConsecutiveJumps3 < 5)
                                    countConsecutiveJumps3++;
                                go.scoredFrom3 = true;
                                flagJumpScored3 = true;
                            }
                        }

                        //dead zone
                        else if (rectShadow3.Left >= rectLimit.Left && rectShadow3.Left <= rectLimit.Right && !(rectShadow3.Intersects(rectLimit) && (!flagInvinsible3 || flagJumping3)))
                        {
                            // Fires only without overlap, when shadow3's left edge lies within the
                            // hurdle box's horizontal span.
                            countConsecutiveJumps3 = 1;
                        }

                        //show score

                        if (flagJumpScored3)
                        {
                            // Decremented once per hurdle per call, as for the other players.
                            counterJump3--;

                            if (counterJump3 < 0)
                            {
                                counterJump3 = 200;
                                flagJumpScored3 = false;
                            }
                        }
                    }


                    foreach (GameObject go in Walls)
                    {

                        Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                        if (!go.large)
                            rectLimit = new Rectangle(
                            (int)go.position.X + 11,
                            (int)go.position.Y + 30,
                            go.sprite.Width - 11,
                            go.sprite.Height / 3);
                        else
                            rectLimit = new Rectangle(
                        (int)go.position.X + 32,
                         (int)go.position.Y + 75,
                         (go.sprite.Width - 32) / 2,
                         (go.sprite.Height - 75) / 2);

                        //hit the walls

                        if (rectShadow3.Intersects(rectLimit))
                        {
                            if (lives3 > 0)
                            {
                                // Same 32-pixel push for player 3.
                                shadow3.position.X += 32;
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagsmack3 = true;
                                flagJumpScored3 = false;
                                scoreBonus3 = 100;

                                //point veered off course
                            }
                            else
                            {
                                // Same game-over sound rule as in player 3's hurdle pass.
                                if (!flagGameOver3 && (!flagGameOver || !flagGameOver2 || !flagGameOver4) && (flag2Player || flag3Player || flag4Player))
                                { soundHTGO.Play(0.3f, 0.0f, 0.0f);
                                }
                                flagGameOver3 = true;
                                flagJumpScored3 = false;
                                scoreBonus3 = 100;
                            }
                        }
                    }


                    // TopWalls for player 3, handled exactly like Walls.
                    foreach (GameObject go in TopWalls)
                    {

                        Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                        if (!go.large)
                            rectLimit = new Rectangle(
                            (int)go.position.X + 11,
                            (int)go.position.Y + 30,
                            go.sprite.Width - 11,
                            go.sprite.Height / 3);
                        else
                            rectLimit = new Rectangle(
                        (int)go.position.X + 32,
                         (int)go.position.Y + 75,
                         (go.sprite.Width - 32) / 2,
                         (go.sprite.Height - 75) / 2);

                        //hit the walls

                        if (rectShadow3.Intersects(rectLimit))
                        {
                            if (lives3 > 0)
                            {
                                shadow3.position.X += 32;
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagsmack3 = true;
                                flagJumpScored3 = false;
                                scoreBonus3 = 100;

                                //point veered off course
                            }
                            else
                            {
                                if (!flagGameOver3 && (!flagGameOver || !flagGameOver2 || !flagGameOver4) && (flag2Player || flag3Player || flag4Player))
                                { soundHTGO.Play(0.3f, 0.0f, 0.0f);
                                }
                                flagGameOver3 = true;
                                flagJumpScored3 = false;
                                scoreBonus3 = 100;
                            }
                        }
                    }
                }
                // Player 3's countdown runs on every call while flagInvinsible3 is set in a game
                // with player 3 enabled.
                if (flagInvinsible3)
                {
                    countInvinsible3--;

                    if (countInvinsible3 == 0)
                    {
                        countInvinsible3 = 200;
                        flagInvinsible3 = false;
                    }
                }
            }

            // Player 4 is gated by flag4Player and repeats the same passes with the numbered-4
            // fields.
            if (flag4Player)
            {

                // Guard from player 4's own invincible, smack and trip flags.
                if (!flagInvinsible4 && !flagsmack4 && !flagtrip4)
                {
                    // player 4

                    Rectangle rectShadow4 = new Rectangle(
                        (int)shadow4.position.X,
                        (int)shadow4.position.Y + 48 - 16,
                        48,
                        shadow4.sprite.Height - 96);
                    
                    foreach (GameObject go in Hurdles)
                    {

                        Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                        if (!go.large)
                            rectLimit = new Rectangle(
                            (int)go.position.X + 11,
                            (int)go.position.Y + 11,
                            go.sprite.Width - 11,
                            go.sprite.Height / 3);
                        else
                            rectLimit = new Rectangle(
                            (int)go.position.X + 32,
                            (int)go.position.Y - 32,
                            go.sprite.Width - 32,
                            go.sprite.Height + 32);

                        //hit the jump
                        if (rectShadow4.Intersects(rectLimit) && !flagJumping4 && !flagFalling4)
                        {
                            // Trip or game-over rule for player 4, decided by lives4.
                            if (lives4 > 0)
                            {
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagtrip4 = true;
                                flagJumpScored4 = false;
                                scoreBonus4 = 100;
                                //tripped
                            }
                            else
                            {
                            // Player 4's sound needs flagGameOver4 clear, at least one of players
                            // 1, 2 and 3 not yet out, and a multiplayer game.
                            if (!flagGameOver4 && (!flagGameOver || !flagGameOver3 || !flagGameOver2) && (flag2Player || flag3Player || flag4Player))
                            { soundHTGO.Play(0.3f, 0.0f, 0.0f);
                            }
                                flagGameOver4 = true;
                                flagJumpScored4 = false;
                                scoreBonus4 = 100;
                            }
                        }

                        else if (rectShadow4.Intersects(rectLimit) && (flagJumping4 || flagFalling4))
                        {

                            // scoredFrom4 lets player 4 score each hurdle once, separately from
                            // the other players.
                            if (!go.scoredFrom4)
                            {
                                // Same doubling table, 100 up to 1600.
                                switch (countConsecutiveJumps4)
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

                                // Raised before checkHiscores so the new total goes out with
                                // player4Tag.
                                score4 += scoreBonus4;
                                checkHiscores(score4, player4Tag);

                                // Same cap of 5.
                                if (countConsecutiveJumps4 < 5)
                                    countConsecutiveJumps4++;
                                go.scoredFrom4 = true;
                                flagJumpScored4 = true;
                            }
                        }

                        //dead zone
                        else if (rectShadow4.Left >= rectLimit.Left && rectShadow4.Left <= rectLimit.Right && !(rectShadow4.Intersects(rectLimit) && (!flagInvinsible4 || flagJumping4)))
                        {
                            // Fires only without overlap, when shadow4's left edge lies within the
                            // hurdle box's horizontal span.
                            countConsecutiveJumps4 = 1;
                        }

                        //show score

                        if (flagJumpScored4)
                        {
                            // Decremented once per hurdle per call, as for the other players.
                            counterJump4--;

                            if (counterJump4 < 0)
                            {
                                counterJump4 = 200;
                                flagJumpScored4 = false;
                            }
                        }
                    }


                    // Walls for player 4, tested regardless of jumping or falling.
                    foreach (GameObject go in Walls)
                    {

                        Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                        if (!go.large)
                            rectLimit = new Rectangle(
                            (int)go.position.X + 11,
                            (int)go.position.Y + 30,
                            go.sprite.Width - 11,
                            go.sprite.Height / 3);
                        else
                            rectLimit = new Rectangle(
                            (int)go.position.X + 32,
                            (int)go.position.Y + 75,
                            (go.sprite.Width - 32) / 2,
                            (go.sprite.Height - 75) / 2);

                        //hit the walls

                        if (rectShadow4.Intersects(rectLimit))
                        {
                            if (lives4 > 0)
                            {
                                // Same 32-pixel push for player 4.
                                shadow4.position.X += 32;
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagsmack4 = true;
                                flagJumpScored4 = false;
                                scoreBonus4 = 100;

                                //point veered off course
                            }
                            else
                            {
                                // Same game-over sound rule as in player 4's hurdle pass.
                                if (!flagGameOver4 && (!flagGameOver || !flagGameOver3 || !flagGameOver2) && (flag2Player || flag3Player || flag4Player))
                                {   soundHTGO.Play(0.3f, 0.0f, 0.0f);
                                }
                                flagGameOver4 = true;
                                flagJumpScored4 = false;
                                scoreBonus4 = 100;
                            }
                        }
                    }
                    
                    // TopWalls for player 4, handled exactly like Walls.
                    foreach (GameObject go in TopWalls)
                    {

                        Rectangle rectLimit = new Rectangle(0, 0, 0, 0);
                        if (!go.large)
                            rectLimit = new Rectangle(
                            (int)go.position.X + 11,
                            (int)go.position.Y + 30,
                            go.sprite.Width - 11,
                            go.sprite.Height / 3);
                        else
                            rectLimit = new Rectangle(
                        (int)go.position.X + 32,
                        (int)go.position.Y + 75,
                        (go.sprite.Width - 32) / 2,
                        (go.sprite.Height - 75) / 2);

                        //hit the walls

                        if (rectShadow4.Intersects(rectLimit))
                        {
                            if (lives4 > 0)
                            {
                                shadow4.position.X += 32;
                                soundCollide.Play(0.3f, 0.0f, 0.0f);
                                flagsmack4 = true;
                                flagJumpScored4 = false;
                                scoreBonus4 = 100;

                                //point veered off course
                            }
                            else
                            {
                                if (!flagGameOver4 && (!flagGameOver || !flagGameOver3 || !flagGameOver2) && (flag2Player || flag3Player || flag4Player))
                                {   soundHTGO.Play(0.3f, 0.0f, 0.0f);
                                }
                                flagGameOver4 = true;
                                flagJumpScored4 = false;
                                scoreBonus4 = 100;
                            }
                        }
                    }
                    
                }
                // Player 4's countdown reloads to 200 and clears flagInvinsible4 once it reaches
                // exactly 0.
                if (flagInvinsible4)
                {
                    countInvinsible4--;

                    if (countInvinsible4 == 0)
                    {
                        countInvinsible4 = 200;
                        flagInvinsible4 = false;
                    }
                }
            }

        }
    }
}
