/*
 * Runs all of the game's per-frame logic as one state machine driven by boolean flags. It covers
 * three timed splash screens, the title menu, sign-in and player lock-in, the level map, running
 * and swimming gameplay, totals, champion, game over, pause, and the score and credit screens.
 * Update reads the four assigned gamepads once at the top, then tests each screen's flag block in
 * a fixed order, so a block that raises the flag of a screen handled further down hands over
 * control within the same frame. Most blocks end by copying this frame's pad states into the
 * previous-state fields, which every "pressed now, released before" test depends on. Gameplay work
 * is delegated to generateObstacle, moveObstacles, checkCollisions, incrementSpeed and
 * UpdateDistanceMeter or their swimming counterparts, and returns to the title go through
 * ResetEverything.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace Hurdle_Turtle_2
{
    public partial class Game1 : Game
    {
        #region - Update -
        /// <summary>
        /// The XNA game loop calls this once per frame. The four states read first come from the
        /// pads stored in controllingPlayer through controllingPlayer4, so they follow whichever
        /// pads were locked in on the player-select screen. The map, totals, champion, pause and
        /// score screens act only on the first of them, player one's pad.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Get the latest state of the controller
            GamePadState currentState = GamePad.GetState(controllingPlayer);
            // Pads two to four are read every frame even in a one-player game. Their states only
            // matter where flag2Player, flag3Player or flag4Player is set, and for the
            // previous-state copies made at the end of each block.
            GamePadState currentState2 = GamePad.GetState(controllingPlayer2);
            GamePadState currentState3 = GamePad.GetState(controllingPlayer3);
            GamePadState currentState4 = GamePad.GetState(controllingPlayer4);

            // Update saved state.
            base.Update(gameTime);

            // Privanix splash screen.
            if(flagSplashPrivanix){
                // Wait for Guide closure
                if(Guide.IsVisible==false){
                    // Start storage selector
                    if(flagSelectedStorage==false){
                        // With no callback, BeginShowSelector returns an IAsyncResult that is
                        // polled below through result.IsCompleted. flagSelectedStorage makes sure
                        // the selector is started only once, on the first frame the Guide is
                        // closed.
                        result = StorageDevice.BeginShowSelector(null, null);

                        // Flag storage has been selected.
                        flagSelectedStorage=true;
                    }
                }

                // The fade does not begin until the player has finished with the storage selector,
                // so this splash holds its current alpha for as long as the selector stays open.
                if(flagSelectedStorage==true){
                    // When storage selector has been complete
                    if(result.IsCompleted){

                        // Menu music starts as soon as storage has been chosen and carries on
                        // through the remaining splashes into the menu. The flag stops Play from
                        // being called again on every frame.
                        if(flagMusicMenuPlaying==false){
                            instMusicMenu.Play();
                            flagMusicMenuPlaying=true;
                        }

                        // Each splash is a fade driven by countTransition. While the counter is
                        // above 150, alpha grows by 0.007 per frame; from 150 down to 1 it shrinks
                        // by the same step. Starting from 300, that is 150 frames up to a peak of
                        // 1.05, then 150 frames back down to about 0.
                        if(countTransition > 150){
                            countSplashAlpha = countSplashAlpha + 0.007f;
                        }
                        if(countTransition <= 150){
                            countSplashAlpha = countSplashAlpha - 0.007f;
                        }
                        // The decrement comes after the alpha step, so the frame on which the
                        // counter reads 150 is counted as a fade-out frame. The end test looks for
                        // exactly zero, so the counter must start above zero for the splash to
                        // finish.
                        countTransition = countTransition - 1;
                            if(countTransition == 0){
                            // Rearming the counter to 300 gives the next splash its full cycle,
                            // and zeroing alpha lets it fade in from transparent. The storage
                            // device is only paired here, after the fade has finished, even though
                            // the selector completed earlier. The Guide's notification popups are
                            // moved to the top center at the same moment.
                            countTransition = 300;
                            countSplashAlpha = 0;

                            // Pair up storage device
                            device = StorageDevice.EndShowSelector(result);

                            // Move popup messages.
                            Guide.NotificationPosition = NotificationPosition.TopCenter;

                            // The second splash's block comes right after this one, so it already
                            // runs in this frame. Its first step takes countTransition from 300 to
                            // 299 and alpha from 0 to 0.007.
                            flagSplashPrivanix = false;
                            flagSplashTaldaria = true;
                        }
                    }
                }
            }

            // Taldaria splash screen.
            if(flagSplashTaldaria){
                // Same fade arithmetic as the first splash, but with no Guide or storage
                // condition. Starting from the 300 set when the first splash ends, it lasts
                // exactly 300 frames.
                if(countTransition > 150){
                    countSplashAlpha = countSplashAlpha + 0.007f;
                }
                if(countTransition <= 150){
                    countSplashAlpha = countSplashAlpha - 0.007f;
                }
                countTransition = countTransition - 1;
                    // At zero the counter is rearmed to 300 for the third splash. That splash's
                    // block follows immediately, so it also takes its first step in this frame.
                    if(countTransition == 0){
                    countTransition = 300;
                    countSplashAlpha = 0;

                    flagSplashTaldaria = false;
                    flagSplash3rdAnniversary = true;
                }
            }

            // Third anniversary splash screen.
            if(flagSplash3rdAnniversary){
                // The third and last splash uses the same 300-frame fade; its end is where the
                // game first reaches the title menu.
                if(countTransition > 150){
                    countSplashAlpha = countSplashAlpha + 0.007f;
                }
                if(countTransition <= 150){
                    countSplashAlpha = countSplashAlpha - 0.007f;
                }
                countTransition = countTransition - 1;
                    if(countTransition == 0){
                    countTransition = 300;
                    countSplashAlpha = 0;

                    // Raising flagMenu here lets the menu block below run in this same frame. High
                    // scores are loaded at this point, from the storage device paired when the
                    // first splash ended, and LoadGame's return value replaces hiscore.
                    flagSplash3rdAnniversary = false;
                    flagMenu = true;

                    // Load high scores.
                    hiscore = LoadGame(device);

                    // Play announce sound.
                    instMenuAnnounce.Play();
                }
            }

            // Menu
            if ((flagGameplay == false) & (flagPaused == false) & (flagMenu == true) & (flagHiScores == false) & (flagCredits == false))
            {
                // Count down kidsmode
                if (countKidsMode > 0) countKidsMode = countKidsMode -1;

                // Play music.
                if(flagMusicMenuPlaying==false){
                    // The menu track starts here whenever flagMusicMenuPlaying is false. One
                    // example is after the player-select confirmation stopped the track and
                    // cleared that flag, and the game later returns to the title.
                    instMusicMenu.Play();
                    flagMusicMenuPlaying=true;
                }

                // Set presence.
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    // Presence is rewritten on every frame the menu is showing, for every
                    // signed-in profile, not only when the menu is entered.
                    signedInGamer.Presence.PresenceMode = GamerPresenceMode.AtMenu;
                }

                // Loop through all connected controllers.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Get gamepad state for this indexed controller.
                    GamePadState indexedCurrentState = GamePad.GetState(i);

                    // Check for opening up a profile. Remember - this is only on the title screen.
                    if ((indexedCurrentState.Buttons.Start == ButtonState.Pressed) & (previousGamePadState.Buttons.Start == ButtonState.Released))
                    {
                        // Start on any pad opens sign-in. All four tags, lock-ins and extra-player
                        // flags go back to their defaults first, so player select always begins
                        // with nobody locked in. Each pad's current Start is compared with
                        // previousGamePadState, the saved state of player one's pad, for every
                        // index in the loop.
                        player1Tag = "Player 1";
                        player2Tag = "Player 2";
                        player3Tag = "Player 3";
                        player4Tag = "Player 4";
                        flagControllerLockedIn = false;
                        flagController2LockedIn = false;
                        flagController3LockedIn = false;
                        flagController4LockedIn = false;
                        flag2Player = false;
                        flag3Player = false;
                        flag4Player = false;
                        instMenuAnnounce.Stop();
                        // The arguments are volume, pitch and pan: 0.3 volume, no pitch shift and
                        // centered pan. Most one-shot effects in this method use the same
                        // arguments.
                        soundStart.Play(0.3f, 0.0f, 0.0f);
                        // Clearing flagMenu keeps the menu block from running on later frames.
                        // flagSignin is picked up by the sign-in block further down, in this same
                        // frame.
                        flagSignin = true;
                        flagMenu = false;
                    }
                }

                // Check for credits button on all controllers.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Get gamepad state for this indexed controller.
                    GamePadState indexedCurrentState = GamePad.GetState(i);

                    // Check for credits.
                    if ((indexedCurrentState.Buttons.RightShoulder == ButtonState.Pressed) & (previousGamePadState.Buttons.RightShoulder == ButtonState.Released))
                    {
                        // RightShoulder on any pad opens the credits. The credits block near the
                        // end of Update already runs in this frame, after this block has copied
                        // the current pad states into the previous-state fields, so a B still held
                        // now cannot close it straight away.
                        flagMenu = false;
                        flagCredits = true;
                    }
                }

                // Check for hiscores on all controllers.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Get gamepad state for this indexed controller.
                    GamePadState indexedCurrentState = GamePad.GetState(i);

                    // Check for high scores.
                    if ((indexedCurrentState.Buttons.LeftShoulder == ButtonState.Pressed) & (previousGamePadState.Buttons.LeftShoulder == ButtonState.Released))
                    {
                        // LeftShoulder raises flag8bit, not flagHiScores, so this screen is
                        // handled by the flag8bit block near the end of Update. The menu block's
                        // condition does not test flag8bit, so clearing flagMenu is what keeps the
                        // menu from running alongside that screen.
                        flagMenu = false;
                        flag8bit = true;
                    }
                }

                // Check for paid upgrade on all controllers.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Get gamepad state for this indexed controller.
                    GamePadState indexedCurrentState = GamePad.GetState(i);

                    // Check for paid upgrade
                    if ((indexedCurrentState.Buttons.Y == ButtonState.Pressed) & (previousGamePadState.Buttons.Y == ButtonState.Released) & (Guide.IsTrialMode == true))
                    {
                        // This is only reached while Guide.IsTrialMode is true. UnlockFullGame
                        // receives the PlayerIndex of the pad that pressed Y, not player one's
                        // index.
                        UnlockFullGame(i);
                    }
                }

                // Check for exit on all controllers.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Get gamepad state for this indexed controller.
                    GamePadState indexedCurrentState = GamePad.GetState(i);

                    // Check for exit.
                    if ((indexedCurrentState.Buttons.Back == ButtonState.Pressed) & (previousGamePadState.Buttons.Back == ButtonState.Released))
                    {
                        // Back on any pad quits straight from the title menu; no SaveGame call is
                        // made on this path.
                        Exit();
                    }
                }

                // Check for kids mode toggle (left stick + right stick + B)
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Check for both sticks clicked and B held.
                    if ((GamePad.GetState(i).Buttons.LeftStick == ButtonState.Pressed) && (GamePad.GetState(i).Buttons.RightStick == ButtonState.Pressed) && (GamePad.GetState(i).Buttons.B == ButtonState.Pressed) && (countKidsMode == 0))
                    {
                        // Is it off?
                        if(flagKidsMode==false){
                            // Play on effect.
                            soundKMOn.Play(0.3f, 0.0f, 0.0f);

                            // Turn it on.
                            flagKidsMode=true;

                            // Start a countdown so it doesn't just flip back and forth.
                            countKidsMode=50;
                        }

                        // Is it on?
                        else if(flagKidsMode==true){
                            // Play off effect.
                            soundKMOff.Play(0.3f, 0.0f, 0.0f);

                            // Turn it off.
                            flagKidsMode=false;

                            // Start a countdown so it doesn't just flip back and forth.
                            countKidsMode=50;
                        }
                    }
                }

                // Capture previous gamepad state.
                previousGamePadState = currentState;
                // The kids-mode chord above is read from held buttons, not from a press edge.
                // Without a limit, holding it would flip the mode every frame. countKidsMode is
                // set to 50 after each toggle and decremented at the top of each menu frame, so a
                // chord held from frame N toggles again at frame N+50, when the decrement brings
                // the counter back to 0.
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }

            // Guide sign in
            if(flagSignin==true){
                // ShowSignIn is asked for four panes with offline profiles allowed, since the
                // second argument is false. It is called once, because flagSignin is cleared right
                // after, and player select begins in this same frame while the Guide is open.
                Guide.ShowSignIn(4, false);
                flagPlayerSelect = true;
                flagSignin = false;
            }
            // Player select: the first pad to press Start becomes player one, then up to three
            // more pads can join, in order. Player one confirms with A to reach the map, and B on
            // any pad returns to the title. A joining pad must differ from every pad already
            // locked in.
            if (flagPlayerSelect == true){
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    signedInGamer.Presence.PresenceMode = GamerPresenceMode.AtMenu;
                }

                // Look for player one lock in only if they're not already logged in.
                if(flagControllerLockedIn==false){
                    // Pads are scanned in index order and the scan stops at the first Start press.
                    // If two pads press Start in the same frame, the lower index becomes player
                    // one.
                    for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                    {
                        // Get gamepad state for this indexed controller.
                        GamePadState indexedCurrentState = GamePad.GetState(i);

                        // Check for selection of playerone.
                        if ((indexedCurrentState.Buttons.Start == ButtonState.Pressed) & (previousGamePadState.Buttons.Start == ButtonState.Released))
                        {
                            soundCollide.Play(0.3f, 0.0f, 0.0f);
                            flagControllerLockedIn = true;
                            // controllingPlayer is also the pad read into currentState at the top
                            // of Update. From the next frame on, player one's controls, pause and
                            // menu input follow this pad.
                            controllingPlayer = i;

                            // Set tag name.
                            gamer = Gamer.SignedInGamers[controllingPlayer];
                            // Indexing SignedInGamers by PlayerIndex yields null when no profile
                            // is signed in on that pad, and the default label is used instead.
                            if(gamer!=null){
                                player1Tag = gamer.Gamertag;
                            }
                            else{
                                player1Tag = "Player 1";
                            }

                            break;
                        }
                    }
                }
                else{
                    if(flagControllerLockedIn==true){
                        // Because this is the else branch, the frame in which Start locks player
                        // one in never also tests A. Confirmation needs a later frame, and only
                        // player one's own pad can give it.
                        GamePadState indexedCurrentState2 = GamePad.GetState(controllingPlayer);
                        // Check for confirmation by playerone.
                        if ((indexedCurrentState2.Buttons.A == ButtonState.Pressed) & (previousGamePadState.Buttons.A == ButtonState.Released))
                        {
                            // The menu track is stopped and its flag cleared, so the menu block
                            // can restart it if the game returns to the title. All four scores go
                            // to zero, including those of players who did not join.
                            instMusicMenu.Stop();
                            flagMusicMenuPlaying = false;
                            instMusicMap.Play();
                            score = 0;
                            score2 = 0;
                            score3 = 0;
                            score4 = 0;
                            // The map block below runs in this same frame. This block copies the
                            // pad states before that happens, so the same A press cannot also
                            // start a level on the map.
                            flagLevelSelect = true;
                            instMusicMap.Play();
                            flagPlayerSelect = false;
                        }
                    }
                }

                // Look for player two lock in only if they're not already logged in.
                if((flagControllerLockedIn==true) & (flagController2LockedIn==false)){
                    // Player two can join only after player one, and player one's pad is skipped.
                    // The loop has no break, so if several other pads press Start in the same
                    // frame, the last of them in index order is kept as player two.
                    for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                    {
                        // Get gamepad state for this indexed controller.
                        GamePadState indexedCurrentState = GamePad.GetState(i);

                        // Check for selection of playertwo.
                        if ((indexedCurrentState.Buttons.Start == ButtonState.Pressed) & (previousGamePadState.Buttons.Start == ButtonState.Released) & (i != controllingPlayer))
                        {
                            soundCollide.Play(0.3f, 0.0f, 0.0f);
                            flagController2LockedIn = true;
                            // From here on, flag2Player is what counts a second player in. It
                            // enables pad two's controls, its pause-on-disconnect check and its
                            // part of the game-over test.
                            flag2Player = true;
                            controllingPlayer2 = i;

                            // Set tag name.
                            gamer2 = Gamer.SignedInGamers[controllingPlayer2];
                            if(gamer2!=null){
                                player2Tag = gamer2.Gamertag;
                            }
                            else{
                                player2Tag = "Player 2";
                            }
                        }
                    }
                }

                // Look for player three lock in only if they're not already logged in, and player two is.
                if((flagController2LockedIn == true) & (flagController3LockedIn==false)){
                    // Player three can join only once player two has. Player counts therefore only
                    // grow in order, and a third player is never counted without a second.
                    for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                    {
                        // Get gamepad state for this indexed controller.
                        GamePadState indexedCurrentState = GamePad.GetState(i);

                        // Check for selection of playerthree.
                        if ((indexedCurrentState.Buttons.Start == ButtonState.Pressed) & (previousGamePadState.Buttons.Start == ButtonState.Released) & ((i != controllingPlayer) & (i != controllingPlayer2)))
                        {
                            soundCollide.Play(0.3f, 0.0f, 0.0f);
                            flagController3LockedIn = true;
                            flag3Player = true;
                            controllingPlayer3 = i;

                            // Set tag name.
                            gamer3 = Gamer.SignedInGamers[controllingPlayer3];
                            if(gamer3!=null){
                                player3Tag = gamer3.Gamertag;
                            }
                            else{
                                player3Tag = "Player 3";
                            }
                        }
                    }
                }

                // Look for player four lock in only if they're not already logged in, and player three is.
                if((flagController3LockedIn==true) & (flagController4LockedIn==false)){
                    // Player four must differ from all three earlier pads. With four players
                    // locked in, the four controllingPlayer fields hold four different indices.
                    for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                    {
                        // Get gamepad state for this indexed controller.
                        GamePadState indexedCurrentState = GamePad.GetState(i);

                        // Check for selection of playerfour.
                        if ((indexedCurrentState.Buttons.Start == ButtonState.Pressed) & (previousGamePadState.Buttons.Start == ButtonState.Released) & ((i != controllingPlayer) & (i != controllingPlayer2)) & (i != controllingPlayer3))
                        {
                            soundCollide.Play(0.3f, 0.0f, 0.0f);
                            flagController4LockedIn = true;
                            flag4Player = true;
                            controllingPlayer4 = i;

                            // Set tag name.
                            gamer4 = Gamer.SignedInGamers[controllingPlayer4];
                            if(gamer4!=null){
                                player4Tag = gamer4.Gamertag;
                            }
                            else{
                                player4Tag = "Player 4";
                            }
                        }
                    }
                }
                
                // Check for cancel on all controllers.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Get gamepad state for this indexed controller.
                    GamePadState indexedCurrentState = GamePad.GetState(i);

                    // Check for cancel.
                    if ((indexedCurrentState.Buttons.B == ButtonState.Pressed) & (previousGamePadState.Buttons.B == ButtonState.Released))
                    {
                        // B on any pad returns to the title. This test follows player one's A
                        // test, so if A and B arrive in the same frame, flagLevelSelect is cleared
                        // again here and the game ends up at the menu. Menu music and the announce
                        // sound are started directly here.
                        ResetEverything();
                        flagPlayerSelect = false;
                        flagLevelSelect = false;
                        instMusicMap.Stop();
                        instMusicMenu.Play();
                        flagMenu = true;
                        instMenuAnnounce.Play();
                    }
                }

                // Capture previous gamepad states.
                previousGamePadState = currentState;
                // Copying all four states here means every Start, A and B test on this screen
                // needs a fresh press in a later frame.
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }

            // Map
            if (flagLevelSelect == true)
            {
                // Calculate time since last frame.
                float timeElapsed = (float)(gameTime.ElapsedGameTime.TotalSeconds);

                // Update selector anim with light speed.
                selector.UpdateFrame(timeElapsed / 2.0f);

                // Set presence.
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    // On the map the selector animation advances at half the frame time. Only
                    // player one's pad moves the selector and starts a level, while B on any pad
                    // cancels.
                    signedInGamer.Presence.PresenceMode = GamerPresenceMode.AtMenu;
                }

                // Check for down.
                if ((currentState.DPad.Down == ButtonState.Pressed) & (previousGamePadState.DPad.Down == ButtonState.Released) || (currentState.ThumbSticks.Left.Y < 0) & (previousGamePadState.ThumbSticks.Left.Y >= 0))
                {
                    // Map slots: 1 is running level 1, 2 is swimming level 1, 3 is running level
                    // 2, 4 is swimming level 2 and 5 is running level 3. Each move sets
                    // selector.Position and then level or levelSwimming together with
                    // flagSwimming, which is how the gameplay blocks know what to run. Down links
                    // only slot 3 to 4, gated by flagLevel5Unlocked, and slot 5 back to 4. A move
                    // counts on a d-pad press, or when the stick crosses from zero or above to
                    // below zero.
                    if (selectorpos == 3)
                    {
                        if (flagLevel5Unlocked == true)
                        {
                            selectorpos++;
                            soundSelect.Play(0.3f, 0.0f, 0.0f);
                            selector.Position = posMapLevel4;
                            levelSwimming = 2;
                            flagSwimming = true;
                        }
                        else
                        {
                            soundCantGo.Play(0.3f, 0.0f, 0.0f);
                        }
                    }
                    // This test follows the one above without an else. A move from slot 3 lands on
                    // slot 4, not 5, so one press never moves two slots.
                    if (selectorpos == 5)
                    {
                        selectorpos--;
                        soundSelect.Play(0.3f, 0.0f, 0.0f);
                        selector.Position = posMapLevel4;
                        levelSwimming = 2;
                        flagSwimming = true;
                    }
                }

                // Check for right.
                if ((currentState.DPad.Right == ButtonState.Pressed) & (previousGamePadState.DPad.Right == ButtonState.Released) || (currentState.ThumbSticks.Left.X > 0) & (previousGamePadState.ThumbSticks.Left.X <= 0))
                {
                    // Right steps from 1 to 2 when flagLevel4Unlocked is set and from 2 to 3 when
                    // flagLevel2Unlocked is set. It moves 5 and 4 back one slot with no unlock
                    // check. At slot 3, right does nothing.
                    switch (selectorpos)
                    {
                        case 1:
                            if (flagLevel4Unlocked == true)
                            {
                                selectorpos++;
                                soundSelect.Play(0.3f, 0.0f, 0.0f);
                                selector.Position = posMapLevel2;
                                levelSwimming = 1;
                                flagSwimming = true;
                            }
                            else
                            {
                                soundCantGo.Play(0.3f, 0.0f, 0.0f);
                            }
                            break;
                        case 2:
                            if (flagLevel2Unlocked == true)
                            {
                                selectorpos++;
                                soundSelect.Play(0.3f, 0.0f, 0.0f);
                                selector.Position = posMapLevel3;
                                level = 2;
                                flagSwimming = false;
                            }
                            else
                            {
                                soundCantGo.Play(0.3f, 0.0f, 0.0f);
                            }
                            break;
                        case 5:
                            selectorpos--;
                            soundSelect.Play(0.3f, 0.0f, 0.0f);
                            selector.Position = posMapLevel4;
                            levelSwimming = 2;
                            flagSwimming = true;
                            break;
                        case 4:
                            selectorpos--;
                            soundSelect.Play(0.3f, 0.0f, 0.0f);
                            selector.Position = posMapLevel3;
                            level = 2;
                            flagSwimming = false;
                            break;
                    }
                }

                // Check for left.
                if ((currentState.DPad.Left == ButtonState.Pressed) & (previousGamePadState.DPad.Left == ButtonState.Released) || (currentState.ThumbSticks.Left.X < 0) & (previousGamePadState.ThumbSticks.Left.X >= 0))
                {
                    // Left steps from 4 to 5 when flagLevel3Unlocked is set, and moves 2 to 1 and
                    // 3 to 2 freely. The three tests run in sequence without else. Their order (4,
                    // then 2, then 3) keeps each press to one step: if the test for 3 came before
                    // the test for 2, a press at slot 3 would run on to slot 1.
                    if (selectorpos == 4)
                    {
                        if (flagLevel3Unlocked == true)
                        {
                            selectorpos++;
                            soundSelect.Play(0.3f, 0.0f, 0.0f);
                            selector.Position = posMapLevel5;
                            level = 3;
                            flagSwimming = false;
                        }
                        else
                        {
                            soundCantGo.Play(0.3f, 0.0f, 0.0f);
                        }
                    }
                    if (selectorpos == 2)
                    {
                        selectorpos--;
                        soundSelect.Play(0.3f, 0.0f, 0.0f);
                        selector.Position = posMapLevel1;
                        level = 1;
                        flagSwimming = false;
                    }
                    if (selectorpos == 3)
                    {
                        selectorpos--;
                        soundSelect.Play(0.3f, 0.0f, 0.0f);
                        selector.Position = posMapLevel2;
                        levelSwimming = 1;
                        flagSwimming = true;
                    }
                }

                // Check for start.
                if ((currentState.Buttons.A == ButtonState.Pressed) & (previousGamePadState.Buttons.A == ButtonState.Released))
                {
                    // In trial mode slots 3 to 5 only give a buzz, so a trial player can start
                    // only slots 1 and 2: running level 1 and swimming level 1.
                    if ((Guide.IsTrialMode == true) && (selectorpos >= 3))
                    {
                        soundBuzz.Play(0.3f, 0.0f, 0.0f);
                    }
                    else
                    {
                        // Starting a level zeroes all four scores and hands over to the running or
                        // swimming block. The choice between them is flagSwimming, as left by the
                        // last selector move.
                        instMusicMap.Stop();
                        score = 0;
                        score2 = 0;
                        score3 = 0;
                        score4 = 0;
                        flagGameplay = true;
                        flagLevelSelect = false;
                        instMusicMap.Stop();
                    }
                }

                // Check for cancel.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Get gamepad state for this indexed controller.
                    GamePadState indexedCurrentState = GamePad.GetState(i);

                    // B on any pad returns to the title through ResetEverything. Unlike the
                    // player-select cancel, this path does not start the menu track itself; the
                    // menu block starts it on its next frame whenever flagMusicMenuPlaying is
                    // false.
                    if ((indexedCurrentState.Buttons.B == ButtonState.Pressed) & (previousGamePadState.Buttons.B == ButtonState.Released))
                    {
                        ResetEverything();
                        flagLevelSelect = false;
                        instMusicMap.Stop();
                        flagMenu = true;
                        instMenuAnnounce.Play();
                    }
                }

                // Capture previous gamepad states.
                previousGamePadState = currentState;
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }

            // Total up
            if (flagTotals == true)
            {
                // Set presence.
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    signedInGamer.Presence.PresenceMode = GamerPresenceMode.VersusComputer;
                }

                // Play total sound effect.
                if (flagTotalsEffectPlaying == false)
                {
                    // The two effects play once per visit. flagTotalsEffectPlaying latches on the
                    // first frame and is cleared again when the player continues.
                    soundLevelComplete.Play();
                    soundCrowdCheering.Play();
                    flagTotalsEffectPlaying = true;
                }
                // Only player one's pad, read directly through controllingPlayer, can dismiss the
                // totals.
                GamePadState indexedCurrentState = GamePad.GetState(controllingPlayer);

                // Check for continue.
                if ((indexedCurrentState.Buttons.A == ButtonState.Pressed) & (previousGamePadState.Buttons.A == ButtonState.Released))
                {
                    // Clear local variables.
                    totalsGamertag = "";
                    // The totals fields are emptied so the next totals screen starts from a blank
                    // name, zero scores and no unlock notice.
                    totalsSetNewScore = false;
                    totalsHiscore = 0;
                    totalsLevelUnlocked = false;
                    totalsLevel = 0;

                    // Clear sound effect playing flag.
                    flagTotalsEffectPlaying = false;

                    // Clear total screen flag.
                    flagTotals = false;

                    // Trigger champion at 3rd level.
                    if ((level == 3) && (flagSwimming == false))
                    {
                        // Running level 3 is the last map slot, so finishing it leads to the
                        // champion screen instead of the map. Every other level goes back to the
                        // map with its music. Either way, SaveGame then writes all five hiscore
                        // fields to the device paired during the first splash, each time the
                        // totals are dismissed.
                        flagChampion = true;
                    }

                    // Or keep going.
                    else
                    {
                        flagLevelSelect = true;
                        instMusicMap.Play();
                    }

                    // Save progress.
                    SaveGame(device, hiscore, hiscore2, hiscore3, hiscore4, hiscore5);
                }

                // Capture previous gamepad states.
                previousGamePadState = currentState;
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }

            // Champion
            if (flagChampion == true)
            {
                // Set presence.
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    // The champion screen reuses flagTotalsEffectPlaying. The totals screen has
                    // just cleared that flag, so the crowd cheering starts again here once.
                    signedInGamer.Presence.PresenceMode = GamerPresenceMode.WonTheGame;
                }

                // Play crowd sound effect.
                if (flagTotalsEffectPlaying == false)
                {
                    soundCrowdCheering.Play();
                    flagTotalsEffectPlaying = true;
                }
                GamePadState indexedCurrentState = GamePad.GetState(controllingPlayer);

                // Check for button.
                if ((indexedCurrentState.Buttons.A == ButtonState.Pressed) & (previousGamePadState.Buttons.A == ButtonState.Released))
                {
                    // Dismissing clears the shared effect flag and returns to the map. No save is
                    // made here; the save already happened when the totals were dismissed.
                    flagChampion = false;
                    flagTotalsEffectPlaying = false;
                    flagLevelSelect = true;
                    instMusicMap.Play();
                }

                // Capture previous gamepad states.
                previousGamePadState = currentState;
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }

            // Game over
            if (((flag2Player == false) && (flagGameOver == true)) || ((flag2Player == true) && (flag3Player == false) && (flagGameOver == true) && (flagGameOver2 == true)) || ((flag3Player == true) && (flag4Player == false) && (flagGameOver == true) && (flagGameOver2 == true) && (flagGameOver3 == true)) || ((flag4Player == true) && (flagGameOver == true) && (flagGameOver2 == true) && (flagGameOver3 == true) && (flagGameOver4 == true)))
            {
                // Set presence.
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    // The four clauses choose by how many players joined. One player needs
                    // flagGameOver; two need flagGameOver and flagGameOver2; three add
                    // flagGameOver3; four add flagGameOver4. The round ends only when every joined
                    // player is out. For example, with three players and flagGameOver3 still
                    // false, this block does not run and player three plays on. This block comes
                    // before the gameplay blocks, so clearing flagGameplay stops them in this same
                    // frame.
                    signedInGamer.Presence.PresenceMode = GamerPresenceMode.GameOver;
                }

                //Stop gameplay so you have to redo the whole level.
                flagGameplay = false;

                // Play effect.
                if (flagGameOverPlaying == false)
                {
                    // Stop normal music.
                    if (level == 1) instMusic.Stop();
                    // The music is stopped once, guarded by flagGameOverPlaying. Both level and
                    // levelSwimming are tested whatever flagSwimming says, so any track matching
                    // either value gets Stop called.
                    if (level == 2) instMusic2.Stop();
                    if (level == 3) instMusic3.Stop();
                    if (levelSwimming == 1) instMusic4.Stop();
                    if (levelSwimming == 2) instMusic5.Stop();

                    // Play game over effect.
                    soundGameOver.Play(0.3f, 0.0f, 0.0f);

                    //Flag effect playing.
                    flagGameOverPlaying = true;
                }

                //Let them see themselves hit, dead turtle, then restart the level after time elapsed.
                countTransition = countTransition - 1;
                // countTransition is decremented on every frame this block runs, and
                // ResetEverything runs when it reaches exactly 0. If the counter holds 300, as the
                // splash screens leave it, that is a 300-frame pause before the reset.
                if (countTransition == 0)
                {
                    ResetEverything();
                }
            }

            // Gameplay
            if ((flagGameplay == true) & (flagPaused == false) & (flagMenu == false) & (flagHiScores == false) & (flagCredits == false) & (flagSwimming == false))
            {
                // Pause if the guide comes up or a controller disconnects.
                if (((Guide.IsVisible == true) || (currentState.IsConnected == false) || ((currentState2.IsConnected == false) & (flag2Player == true)) || ((currentState3.IsConnected == false) & (flag3Player == true)) || ((currentState4.IsConnected == false) & (flag4Player == true))) && (flagLevelFinished == false))
                {
                    // Pausing for the Guide overlay or a lost pad only counts the pads of players
                    // who joined, and is skipped once the level is finished. The rest of this
                    // block still runs in this frame, and the paused block near the end of Update
                    // takes over later in the same frame.
                    flagPaused = true;
                    flagGameplay = false;
                    if (level == 1) instMusic.Pause();
                    if (level == 2) instMusic2.Pause();
                    if (level == 3) instMusic3.Pause();
                }

                // Set presence.
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    signedInGamer.Presence.PresenceMode = GamerPresenceMode.VersusComputer;
                }

                //Toggle music and monitor music continuance.
                if (((flagMusicPlaying == false) && (flagHowToPlay == false || level != 1) && (flagHowToPlay2 == false || level != 2) && (flagHowToPlay3 == false || level != 3)))
                {
                    // Each running level has its own how-to-play flag, and music stays off while
                    // the current level's how-to-play is showing. A clause such as (flagHowToPlay
                    // == false || level != 1) only blocks when level is 1 and that screen is up.
                    if (level == 1) instMusic.Play();
                    if (level == 2) instMusic2.Play();
                    if (level == 3) instMusic3.Play();
                    flagMusicPlaying = true;
                }

                //Toggle instructions screen.
                if ((currentState.Buttons.A == ButtonState.Pressed) & (previousGamePadState.Buttons.A == ButtonState.Released) && ((flagHowToPlay == true) && (level == 1) || (flagHowToPlay2 == true) && (level == 2) || (flagHowToPlay3 == true) && (level == 3)))
                {
                    //Close how to play
                    if (level == 1) flagHowToPlay = false;
                    if (level == 2) flagHowToPlay2 = false;
                    if (level == 3) flagHowToPlay3 = false;
                    if (flagMusicPlaying == false)
                    {
                        if (level == 1) instMusic.Play();
                        if (level == 2) instMusic2.Play();
                        if (level == 3) instMusic3.Play();
                        flagMusicPlaying = true;
                    }

                    //Capture last gamepad states so it doesn't carry over and open the game menu right away.
                    previousGamePadState = currentState;
                    // Copying the states here also keeps this same A press from starting a jump
                    // further down, because the jump test needs previousGamePadState.A to be
                    // released.
                    previousGamePadState2 = currentState2;
                    previousGamePadState3 = currentState3;
                    previousGamePadState4 = currentState4;
                }

                //Set presence.
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    signedInGamer.Presence.PresenceMode = GamerPresenceMode.VersusComputer;
                }

                // Calculate elapsed time for animation.
                float timeElapsed = (float)(gameTime.ElapsedGameTime.TotalSeconds);

                // Animate
                // Turtle running
                turtle.UpdateFrame(timeElapsed + footspeed);
                // Turtle jumping
                jumping.UpdateFrame(timeElapsed);
                // Turtle(s) running 2P
                turtle2.UpdateFrame(timeElapsed + footspeed);
                // Turtle(s) jumping 2P
                jumping2.UpdateFrame(timeElapsed);
                // Turtle(s) running 3P
                turtle3.UpdateFrame(timeElapsed + footspeed);
                // Turtle(s) jumping 3P
                jumping3.UpdateFrame(timeElapsed);
                // Turtle(s) running 4P
                turtle4.UpdateFrame(timeElapsed + footspeed);
                // Turtle(s) jumping 4P
                jumping4.UpdateFrame(timeElapsed);
                // Fireballs
                for (int i = 0; i < animFireball.Length; i++)
                {
                    // Running sprites and the distance pointer get footspeed added to the frame
                    // time, so they animate faster as footspeed grows. Jump sprites, fireballs,
                    // zombies and the halfway banner use plain frame time.
                    animFireball[i].UpdateFrame(timeElapsed);
                }
                // Zombies
                for (int i = 0; i < animZombie.Length; i++)
                {
                    animZombie[i].UpdateFrame(timeElapsed);
                }
                // Distance meter animation
                distancePointer.UpdateFrame(timeElapsed + footspeed);
                // Distance flasher.
                bannerAnimHalfway.UpdateFrame(timeElapsed);

                // Scroll Background
                if (flagLevelFinished == false)
                {
                    // Background layers move left by a fixed number of pixels per frame, not per
                    // second, and stop once flagLevelFinished is set. A layer that passes -639 is
                    // moved to 1920. For example, a forest strip at -638 moves by 2 to -640 and is
                    // placed at 1920 in the same frame.
                    switch (level)
                    {
                        // In level 1 the cloud strips move 1 pixel per frame and the black clouds
                        // half that, which gives the parallax depth.
                        case 1:
                            // Stretch Clouds
                            range.position.X -= 1.00f;
                            range2.position.X -= 1.00f;
                            range3.position.X -= 1.00f;
                            range4.position.X -= 1.00f;
                            // Parallax Black Clouds
                            parallaxCloud.position.X -= 0.5f;
                            parallaxCloud2.position.X -= 0.5f;
                            // Reset position if off the screen
                            if (range.position.X < -639) range.position.X = 1920f;
                            if (range2.position.X < -639) range2.position.X = 1920f;
                            if (range3.position.X < -639) range3.position.X = 1920f;
                            if (range4.position.X < -639) range4.position.X = 1920f;
                            if (parallaxCloud.position.X < -639) parallaxCloud.position.X = 1920f;
                            if (parallaxCloud2.position.X < -639) parallaxCloud2.position.X = 1920f;
                            break;
                        // Level 2 has three depths: forest at 2, trees at 1 and black clouds at
                        // 0.5 pixels per frame.
                        case 2:
                            // Stretch Forest
                            forest.position.X -= 2.00f;
                            forest2.position.X -= 2.00f;
                            forest3.position.X -= 2.00f;
                            forest4.position.X -= 2.00f;
                            // Reset position if off the screen
                            if (forest.position.X < -639) forest.position.X = 1920f;
                            if (forest2.position.X < -639) forest2.position.X = 1920f;
                            if (forest3.position.X < -639) forest3.position.X = 1920f;
                            if (forest4.position.X < -639) forest4.position.X = 1920f;
                            // Parallax Trees
                            forestParallax.position.X -= 1;
                            forestParallax2.position.X -= 1;
                            forestParallax3.position.X -= 1;
                            forestParallax4.position.X -= 1;
                            // Reset position if off the screen
                            if (forestParallax.position.X < -639) forestParallax.position.X = 1920f;
                            if (forestParallax2.position.X < -639) forestParallax2.position.X = 1920f;
                            if (forestParallax3.position.X < -639) forestParallax3.position.X = 1920f;
                            if (forestParallax4.position.X < -639) forestParallax4.position.X = 1920f;
                            // Parallax Black Clouds
                            parallaxCloudBlack.position.X -= 0.5f;
                            parallaxCloudBlack2.position.X -= 0.5f;
                            // Reset position if off the screen
                            if (parallaxCloudBlack.position.X < -639) parallaxCloudBlack.position.X = 1920f;
                            if (parallaxCloudBlack2.position.X < -639) parallaxCloudBlack2.position.X = 1920f;
                            break;
                        // In level 3 the volcano strips and their tops both move at 2 pixels per
                        // frame and wrap at the same threshold.
                        case 3:
                            // Stretch Volcanoes
                            volcanoes.position.X -= 2.00f;
                            volcanoes2.position.X -= 2.00f;
                            volcanoes3.position.X -= 2.00f;
                            volcanoes4.position.X -= 2.00f;
                            // Reset position if off the screen
                            if (volcanoes.position.X < -639) volcanoes.position.X = 1920f;
                            if (volcanoes2.position.X < -639) volcanoes2.position.X = 1920f;
                            if (volcanoes3.position.X < -639) volcanoes3.position.X = 1920f;
                            if (volcanoes4.position.X < -639) volcanoes4.position.X = 1920f;
                            // Stretch Volcanoes Tops
                            volcanoesTops.position.X -= 2.00f;
                            volcanoesTops2.position.X -= 2.00f;
                            volcanoesTops3.position.X -= 2.00f;
                            volcanoesTops4.position.X -= 2.00f;
                            // Reset position if off the screen
                            if (volcanoesTops.position.X < -639) volcanoesTops.position.X = 1920f;
                            if (volcanoesTops2.position.X < -639) volcanoesTops2.position.X = 1920f;
                            if (volcanoesTops3.position.X < -639) volcanoesTops3.position.X = 1920f;
                            if (volcanoesTops4.position.X < -639) volcanoesTops4.position.X = 1920f;
                            break;
                    }
                }

                // Scroll Random Obstacles and then check for collision between player and obstacle, increment speed
                if ((flagHowToPlay == false || level != 1) && (flagHowToPlay2 == false || level != 2) && (flagHowToPlay3 == false || level != 3))
                {
                    // Generate obstacles
                    generateObstacle();

                    // Move obstacles
                    moveObstacles();

                    // Kids Mode blocks collisions
                    if (flagKidsMode == false)
                    {
                        // Check for collisions
                        checkCollisions();

                        // Speed up the players speed
                        incrementSpeed();

                        // Update the distance meter.
                        UpdateDistanceMeter();
                    }
                }

                //Toggle level collide to end level animation and disable movement. The turtle slides around in the background as it runs through the level with the gameover animation.
                if ((flagGameOver == true) && (turtle.Position.Y > -500f))
                {
                    // Obstacles are only generated and moved while the current level's how-to-play
                    // is closed. In kids mode, collisions, speed increases and the distance meter
                    // are all skipped. A player who is out slides up and left by 15 pixels a frame
                    // until Y is no longer above -500; from Y 400 that takes 60 frames.
                    turtle.Position.X -= 15;
                    turtle.Position.Y -= 15;
                }
                if ((flagGameOver2 == true) && (turtle2.Position.Y > -500f))
                {
                    turtle2.Position.X -= 15;
                    turtle2.Position.Y -= 15;
                }
                if ((flagGameOver3 == true) && (turtle3.Position.Y > -500f))
                {
                    turtle3.Position.X -= 15;
                    turtle3.Position.Y -= 15;
                }
                if ((flagGameOver4 == true) && (turtle4.Position.Y > -500f))
                {
                    turtle4.Position.X -= 15;
                    turtle4.Position.Y -= 15;
                }

                // Player 1
                if ((flagGameOver == false) & (flagsmack == false) & (flagtrip == false))
                {

                    // T-MOVE LEFT/RIGHT
                    if (((currentState.DPad.Left == ButtonState.Pressed) || (currentState.ThumbSticks.Left.X < 0)) && (turtle.Position.X > 64f))
                    {
                        // Player one moves only while not out, smacked or tripped. Sideways
                        // movement is held, not edge-triggered, at 6 pixels per frame, with the
                        // shadow moving by the same amount. The limit is checked before the step,
                        // so X can go one step past it, for example from 65 to 59. Left wins when
                        // both directions are held.
                        turtle.Position.X = turtle.Position.X - 6;
                        shadow.position.X = shadow.position.X - 6;
                    }
                    else if (((currentState.DPad.Right == ButtonState.Pressed) || (currentState.ThumbSticks.Left.X > 0)) && (turtle.Position.X < 1152f))
                    {

                        turtle.Position.X = turtle.Position.X + 6;
                        shadow.position.X = shadow.position.X + 6;
                    }

                    // T-MOVE UP/DOWN
                    if (!((flagJumping == true) || (flagFalling == true)))
                    {
                        // Change lane up.
                        if ((currentState.DPad.Up == ButtonState.Pressed) & (previousGamePadState.DPad.Up == ButtonState.Released) || (currentState.ThumbSticks.Left.Y > 0) & (previousGamePadState.ThumbSticks.Left.Y <= 0))
                        {
                            // Lane changes need a fresh press: a d-pad edge or the stick crossing
                            // zero. They are refused mid-jump, and countLane is kept within 1 to
                            // 4.
                            if (countLane > 1) countLane--;
                        }
                        // Change lane down.
                        else if ((currentState.DPad.Down == ButtonState.Pressed) & (previousGamePadState.DPad.Down == ButtonState.Released) || (currentState.ThumbSticks.Left.Y < 0) & (previousGamePadState.ThumbSticks.Left.Y >= 0))
                        {
                            if (countLane < 4) countLane++;
                        }

                        // Snap to the lane.
                        switch (countLane)
                        {
                            case 1:
                                turtle.Position.Y = coordLane1Y;
                                break;
                            case 2:
                                turtle.Position.Y = coordLane2Y;
                                break;
                            case 3:
                                turtle.Position.Y = coordLane3Y;
                                break;
                            case 4:
                                turtle.Position.Y = coordLane4Y;
                                break;
                        }
                        // The turtle is snapped to its lane's Y on every grounded frame, and the
                        // shadow is rebuilt 32 pixels right and below it. During a jump only the
                        // shadow's X follows the turtle, so the shadow stays on the ground line.
                        shadow.position = turtle.Position + new Vector2(32f, 32f);
                    }

                    // T-MOVE JUMP 1
                    if ((currentState.Buttons.A == ButtonState.Pressed) & (previousGamePadState.Buttons.A == ButtonState.Released) & ((flagJumping == false) && (flagFalling == false) && ((flagHowToPlay == false || level != 1) && (flagHowToPlay2 == false || level != 2) && (flagHowToPlay3 == false || level != 3))))
                    {
                        // A jump needs a fresh A press while on the ground, with the current
                        // level's how-to-play closed. The rise starts in this same frame, in the
                        // branch just below.
                        flagJumping = true;
                        soundJump.Play(0.3f, 0.0f, 0.0f);
                    }

                    // T-MOVE JUMP 2
                    if (flagJumping == true)
                    {
                        // The rise lasts 20 frames of 6 pixels, 120 pixels in all, and on the 20th
                        // frame the turtle switches to falling. The fall counts countJump back
                        // down at 6 pixels a frame, so after another 20 frames the turtle is back
                        // at take-off height, 40 frames after the press.
                        countJump = countJump + 1;
                        turtle.Position.Y = turtle.Position.Y - 6;
                        if (countJump == 20)
                        {
                            flagJumping = false;
                            flagFalling = true;
                        }
                    }

                    // T-MOVE JUMP 3
                    else if (flagFalling == true)
                    {
                        countJump--;
                        turtle.Position.Y = turtle.Position.Y + 6;
                        // Either end condition resets countJump to 0, ready for the next jump. The
                        // shadow's Y is fixed at lane Y plus 32 during the arc, so whether the 622
                        // limit ends a fall early depends on the lane the jump began from.
                        if ((countJump == 0) || (shadow.position.Y > 622f))
                        {
                            flagFalling = false;
                            countJump = 0;
                        }
                    }

                }

                // Player 2
                if ((flag2Player == true) & (flagGameOver2 == false) & (flagsmack2 == false) & (flagtrip2 == false))
                {

                    // T-MOVE LEFT/RIGHT
                    if (((currentState2.DPad.Left == ButtonState.Pressed) || (currentState2.ThumbSticks.Left.X < 0)) && (turtle2.Position.X > 64f))
                    {
                        // Player two follows the same rules as player one, using currentState2,
                        // previousGamePadState2, countLane2 and shadow2, and only while
                        // flag2Player is set.
                        turtle2.Position.X = turtle2.Position.X - 6;
                        shadow2.position.X = shadow2.position.X - 6;
                    }
                    else if (((currentState2.DPad.Right == ButtonState.Pressed) || (currentState2.ThumbSticks.Left.X > 0)) && (turtle2.Position.X < 1152f))
                    {

                        turtle2.Position.X = turtle2.Position.X + 6;
                        shadow2.position.X = shadow2.position.X + 6;
                    }

                    // T-MOVE UP/DOWN
                    if (!((flagJumping2 == true) || (flagFalling2 == true)))
                    {
                        // Change lane up.
                        if ((currentState2.DPad.Up == ButtonState.Pressed) & (previousGamePadState2.DPad.Up == ButtonState.Released) || (currentState2.ThumbSticks.Left.Y > 0) & (previousGamePadState2.ThumbSticks.Left.Y <= 0))
                        {
                            if (countLane2 > 1) countLane2--;
                        }
                        // Change lane down.
                        else if ((currentState2.DPad.Down == ButtonState.Pressed) & (previousGamePadState2.DPad.Down == ButtonState.Released) || (currentState2.ThumbSticks.Left.Y < 0) & (previousGamePadState2.ThumbSticks.Left.Y >= 0))
                        {
                            if (countLane2 < 4) countLane2++;
                        }

                        // Snap to the lane.
                        switch (countLane2)
                        {
                            case 1:
                                turtle2.Position.Y = coordLane1Y;
                                break;
                            case 2:
                                turtle2.Position.Y = coordLane2Y;
                                break;
                            case 3:
                                turtle2.Position.Y = coordLane3Y;
                                break;
                            case 4:
                                turtle2.Position.Y = coordLane4Y;
                                break;
                        }
                        // The shadow is rebuilt from player two's turtle on every grounded frame,
                        // with the same 32-pixel offset as player one's.
                        shadow2.position = turtle2.Position + new Vector2(32f, 32f);
                    }

                    // T-MOVE JUMP 1
                    if ((currentState2.Buttons.A == ButtonState.Pressed) & (previousGamePadState2.Buttons.A == ButtonState.Released) && ((flagJumping2 == false) & (flagFalling2 == false)))
                    {
                        // Unlike player one's jump, this press does not check the how-to-play
                        // flags.
                        flagJumping2 = true;
                        soundJump.Play(0.3f, 0.0f, 0.0f);
                    }

                    // T-MOVE JUMP 2
                    if (flagJumping2 == true)
                    {
                        countJump2 = countJump2 + 1;
                        turtle2.Position.Y = turtle2.Position.Y - 6;
                        if (countJump2 == 20)
                        {
                            flagJumping2 = false;
                            flagFalling2 = true;
                        }
                    }

                    // T-MOVE JUMP 3
                    else if (flagFalling2 == true)
                    {
                        countJump2 = countJump2 - 1;
                        turtle2.Position.Y = turtle2.Position.Y + 6;
                        // Player two's fall uses 623 as the shadow limit, where player one uses
                        // 622.
                        if ((countJump2 == 0) || (shadow2.position.Y > 623f))
                        {
                            flagFalling2 = false;
                            countJump2 = 0;
                        }
                    }
                }

                // Player 3
                if ((flag3Player == true) & (flagGameOver3 == false) & (flagsmack3 == false) & (flagtrip3 == false))
                {

                    // T-MOVE LEFT/RIGHT
                    if (((currentState3.DPad.Left == ButtonState.Pressed) || (currentState3.ThumbSticks.Left.X < 0)) && (turtle3.Position.X > 64f))
                    {
                        // Player three moves, changes lanes and jumps like player two, using
                        // currentState3, countLane3 and shadow3.
                        turtle3.Position.X = turtle3.Position.X - 6;
                        shadow3.position.X = shadow3.position.X - 6;
                    }
                    else if (((currentState3.DPad.Right == ButtonState.Pressed) || (currentState3.ThumbSticks.Left.X > 0)) && (turtle3.Position.X < 1152f))
                    {

                        turtle3.Position.X = turtle3.Position.X + 6;
                        shadow3.position.X = shadow3.position.X + 6;
                    }

                    // T-MOVE UP/DOWN
                    if (!((flagJumping3 == true) || (flagFalling3 == true)))
                    {
                        // Change lane up.
                        if ((currentState3.DPad.Up == ButtonState.Pressed) & (previousGamePadState3.DPad.Up == ButtonState.Released) || (currentState3.ThumbSticks.Left.Y > 0) & (previousGamePadState3.ThumbSticks.Left.Y <= 0))
                        {
                            if (countLane3 > 1) countLane3--;
                        }
                        // Change lane down.
                        else if ((currentState3.DPad.Down == ButtonState.Pressed) & (previousGamePadState3.DPad.Down == ButtonState.Released) || (currentState3.ThumbSticks.Left.Y < 0) & (previousGamePadState3.ThumbSticks.Left.Y >= 0))
                        {
                            if (countLane3 < 4) countLane3++;
                        }

                        // Snap to the lane.
                        switch (countLane3)
                        {
                            case 1:
                                turtle3.Position.Y = coordLane1Y;
                                break;
                            case 2:
                                turtle3.Position.Y = coordLane2Y;
                                break;
                            case 3:
                                turtle3.Position.Y = coordLane3Y;
                                break;
                            case 4:
                                turtle3.Position.Y = coordLane4Y;
                                break;
                        }
                        // The shadow is rebuilt 32 pixels right and below player three's turtle on
                        // every grounded frame.
                        shadow3.position = turtle3.Position + new Vector2(32f, 32f);
                    }

                    // T-MOVE JUMP 1
                    if ((currentState3.Buttons.A == ButtonState.Pressed) & (previousGamePadState3.Buttons.A == ButtonState.Released) & ((flagJumping3 == false) & (flagFalling3 == false)))
                    {
                        flagJumping3 = true;
                        soundJump.Play(0.3f, 0.0f, 0.0f);
                    }

                    // T-MOVE JUMP 2
                    if (flagJumping3 == true)
                    {
                        countJump3 = countJump3 + 1;
                        turtle3.Position.Y = turtle3.Position.Y - 6;
                        if (countJump3 == 20)
                        {
                            flagJumping3 = false;
                            flagFalling3 = true;
                        }
                    }

                    // T-MOVE JUMP 3
                    else if (flagFalling3 == true)
                    {
                        countJump3 = countJump3 - 1;
                        turtle3.Position.Y = turtle3.Position.Y + 6;
                        if ((countJump3 == 0) || (shadow3.position.Y > 623f))
                        {
                            flagFalling3 = false;
                            countJump3 = 0;
                        }
                    }

                }

                // Player 4
                if ((flag4Player == true) & (flagGameOver4 == false) & (flagsmack4 == false) & (flagtrip4 == false))
                {

                    // T-MOVE LEFT/RIGHT
                    if (((currentState4.DPad.Left == ButtonState.Pressed) || (currentState4.ThumbSticks.Left.X < 0)) && (turtle4.Position.X > 64f))
                    {
                        // Player four moves, changes lanes and jumps like player two, using
                        // currentState4, countLane4 and shadow4.
                        turtle4.Position.X = turtle4.Position.X - 6;
                        shadow4.position.X = shadow4.position.X - 6;
                    }
                    else if (((currentState4.DPad.Right == ButtonState.Pressed) || (currentState4.ThumbSticks.Left.X > 0)) && (turtle4.Position.X < 1152f))
                    {

                        turtle4.Position.X = turtle4.Position.X + 6;
                        shadow4.position.X = shadow4.position.X + 6;
                    }

                    // T-MOVE UP/DOWN
                    if (!((flagJumping4 == true) || (flagFalling4 == true)))
                    {
                        // Change lane up.
                        if ((currentState4.DPad.Up == ButtonState.Pressed) & (previousGamePadState4.DPad.Up == ButtonState.Released) || (currentState4.ThumbSticks.Left.Y > 0) & (previousGamePadState4.ThumbSticks.Left.Y <= 0))
                        {
                            if (countLane4 > 1) countLane4--;
                        }
                        // Change lane down.
                        else if ((currentState4.DPad.Down == ButtonState.Pressed) & (previousGamePadState4.DPad.Down == ButtonState.Released) || (currentState4.ThumbSticks.Left.Y < 0) & (previousGamePadState4.ThumbSticks.Left.Y >= 0))
                        {
                            if (countLane4 < 4) countLane4++;
                        }

                        // Snap to the lane.
                        switch (countLane4)
                        {
                            case 1:
                                turtle4.Position.Y = coordLane1Y;
                                break;
                            case 2:
                                turtle4.Position.Y = coordLane2Y;
                                break;
                            case 3:
                                turtle4.Position.Y = coordLane3Y;
                                break;
                            case 4:
                                turtle4.Position.Y = coordLane4Y;
                                break;
                        }
                        shadow4.position = turtle4.Position + new Vector2(32f, 32f);
                    }

                    // T-MOVE JUMP 1
                    if ((currentState4.Buttons.A == ButtonState.Pressed) & (previousGamePadState4.Buttons.A == ButtonState.Released) & ((flagJumping4 == false) & (flagFalling4 == false)))
                    {
                        flagJumping4 = true;
                        soundJump.Play(0.3f, 0.0f, 0.0f);
                    }

                    // T-MOVE JUMP 2
                    if (flagJumping4 == true)
                    {
                        countJump4 = countJump4 + 1;
                        turtle4.Position.Y = turtle4.Position.Y - 6;
                        if (countJump4 == 20)
                        {
                            flagJumping4 = false;
                            flagFalling4 = true;
                        }
                    }

                    // T-MOVE JUMP 3
                    else if (flagFalling4 == true)
                    {
                        countJump4 = countJump4 - 1;
                        turtle4.Position.Y = turtle4.Position.Y + 6;
                        if ((countJump4 == 0) || (shadow4.position.Y > 623f))
                        {
                            flagFalling4 = false;
                            countJump4 = 0;
                        }
                    }

                }

                // T-CLICK PAUSE
                if ((currentState.Buttons.Start == ButtonState.Pressed) & (previousGamePadState.Buttons.Start == ButtonState.Released) & (flagLevelFinished == false))
                {
                    // Only player one's Start pauses, and not once the level is finished. The
                    // paused block near the end of Update takes over within this same frame.
                    flagPaused = true;
                    flagGameplay = false;
                    if (level == 1) instMusic.Pause();
                    if (level == 2) instMusic2.Pause();
                    if (level == 3) instMusic3.Pause();
                }

                // Capture previous gamepad states.
                previousGamePadState = currentState;
                // These copies come after every player's edge tests, so each press is seen in
                // exactly one frame.
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }
            else{
                // Swimming gameplay
                if ((flagGameplay == true) & (flagPaused == false) & (flagMenu == false) & (flagHiScores == false) & (flagCredits == false) & (flagSwimming == true))
                {
                    // Pause if the guide comes up or a controller disconnects.
                    if ((Guide.IsVisible == true) || (currentState.IsConnected == false) || ((currentState2.IsConnected == false) & (flag2Player == true)) || ((currentState3.IsConnected == false) & (flag3Player == true)) || ((currentState4.IsConnected == false) & (flag4Player == true)))
                    {
                        // The swimming block sits in the else of the running block and runs only
                        // with flagSwimming set. Unlike the running check, this pause test does
                        // not look at flagLevelFinished.
                        flagPaused = true;
                        flagGameplay = false;
                        if (levelSwimming == 1) instMusic4.Pause();
                        if (levelSwimming == 2) instMusic5.Pause();
                    }

                    //Set presence.
                    foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                    {
                        signedInGamer.Presence.PresenceMode = GamerPresenceMode.VersusComputer;
                    }

                    //Toggle music and monitor music continuance.
                    if (((flagMusicPlaying == false) & (flagHowToPlay4 == false || levelSwimming != 1) & (flagHowToPlay5 == false || levelSwimming != 2)))
                    {
                        // Swimming levels 1 and 2 use instMusic4 and instMusic5 and their own
                        // how-to-play flags, flagHowToPlay4 and flagHowToPlay5.
                        if (levelSwimming == 1) instMusic4.Play();
                        if (levelSwimming == 2) instMusic5.Play();
                        flagMusicPlaying = true;
                    }

                    //Toggle instructions screen.
                    if ((currentState.Buttons.A == ButtonState.Pressed) & (previousGamePadState.Buttons.A == ButtonState.Released) && ((flagHowToPlay4 == true) && (levelSwimming == 1) || (flagHowToPlay5 == true) && (levelSwimming == 2)))
                    {
                        //Close how to play
                        if (levelSwimming == 1) flagHowToPlay4 = false;
                        if (levelSwimming == 2) flagHowToPlay5 = false;
                        if (flagMusicPlaying == false)
                        {
                            if (levelSwimming == 1) instMusic4.Play();
                            if (levelSwimming == 2) instMusic5.Play();
                            flagMusicPlaying = true;
                        }

                        //Capture last gamepad states so it doesn't carry over and open the game menu right away.
                        previousGamePadState = currentState;
                        // As in running mode, copying the states here keeps this A press from also
                        // starting a jump below.
                        previousGamePadState2 = currentState2;
                        previousGamePadState3 = currentState3;
                        previousGamePadState4 = currentState4;
                    }

                    //Set presence.
                    foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                    {
                        signedInGamer.Presence.PresenceMode = GamerPresenceMode.VersusComputer;
                    }

                    // Calculate elapsed time for animation.
                    float timeElapsed = (float)(gameTime.ElapsedGameTime.TotalSeconds);

                    // Animate
                    // Turtle swimming
                    turtleSwim.UpdateFrame(timeElapsed + footspeed);
                    // Turtle swimming jumping
                    jumping.UpdateFrame(timeElapsed);
                    // Turtle(s) swimming 2P
                    turtle2Swim.UpdateFrame(timeElapsed + footspeed);
                    // Turtle(s) swimming jumping 2P
                    jumping2.UpdateFrame(timeElapsed);
                    // Turtle(s) swimming 3P
                    turtle3Swim.UpdateFrame(timeElapsed + footspeed);
                    // Turtle(s) swimming jumping 3P
                    jumping3.UpdateFrame(timeElapsed);
                    // Turtle(s) swimming 4P
                    turtle4Swim.UpdateFrame(timeElapsed + footspeed);
                    // Turtle(s) swimming jumping 4P
                    jumping4.UpdateFrame(timeElapsed);
                    // Fish
                    for (int i = 0; i < Fish.Length; i++)
                    {
                        // Swimming turtles animate their own sprites with footspeed added, while
                        // the jump sprites are shared with running mode. Fish and fish bones use
                        // plain frame time.
                        Fish[i].UpdateFrame(timeElapsed);
                    }
                    // Fish Bone
                    for (int i = 0; i < FishBone.Length; i++)
                    {
                        FishBone[i].UpdateFrame(timeElapsed);
                    }
                    // Distance meter animation
                    distancePointer.UpdateFrame(timeElapsed + footspeed);
                    // Distance flasher.
                    bannerAnimHalfway.UpdateFrame(timeElapsed);

                    // Scroll Background
                    switch (levelSwimming)
                    {
                        // Here the sea layers scroll with no flagLevelFinished check: waves at 2
                        // and sea floor at 4 pixels per frame, wrapping past -639 to 1920 like the
                        // running backgrounds.
                        case 1:
                            // Stretch blue sea.
                            wavesBlue.position.X -= 2.00f;
                            wavesBlue2.position.X -= 2.00f;
                            // Reset position if off the screen
                            if (wavesBlue.position.X < -639) wavesBlue.position.X = 1920f;
                            if (wavesBlue2.position.X < -639) wavesBlue2.position.X = 1920f;
                            // Stretch sea floor.
                            seaFloor.position.X -= 4.00f;
                            seaFloor2.position.X -= 4.00f;
                            // Reset position if off the screen
                            if (seaFloor.position.X < -639) seaFloor.position.X = 1920f;
                            if (seaFloor2.position.X < -639) seaFloor2.position.X = 1920f;
                            break;
                        case 2:
                            // Stretch purple sea.
                            wavesPurple.position.X -= 2.00f;
                            wavesPurple2.position.X -= 2.00f;
                            // Reset position if off the screen
                            if (wavesPurple.position.X < -639) wavesPurple.position.X = 1920f;
                            if (wavesPurple2.position.X < -639) wavesPurple2.position.X = 1920f;
                            // Stretch rocky sea floor.
                            seaFloorRocks.position.X -= 4.00f;
                            seaFloorRocks2.position.X -= 4.00f;
                            // Reset position if off the screen
                            if (seaFloorRocks.position.X < -639) seaFloorRocks.position.X = 1920f;
                            if (seaFloorRocks2.position.X < -639) seaFloorRocks2.position.X = 1920f;
                            break;
                    }

                    // Scroll Random Obstacles and then check for collision between player and obstacle, increment speed
                    if ((flagHowToPlay4 == false || levelSwimming != 1) && (flagHowToPlay5 == false || levelSwimming != 2))
                    {
                        // Generate obstacles
                        generateObstacleSwim();

                        // Move obstacles
                        moveObstaclesSwim();

                        // Kids Mode blocks collisions
                        if (flagKidsMode == false)
                        {

                            // Check for collisions
                            checkCollisionsSwim();

                            // Speed up the players speed
                            incrementSpeedSwim();

                            // Update the distance meter.
                            UpdateDistanceMeter();
                        }
                    }

                    //Toggle level collide to end level animation and disable movement. The turtle slides around in the background as it runs through the level with the gameover animation.
                    if ((flagGameOver == true) && (turtleSwim.Position.Y > -500f))
                    {
                        // The same slide-away for a player who is out, applied to the swimming
                        // sprites.
                        turtleSwim.Position.X -= 15;
                        turtleSwim.Position.Y -= 15;
                    }
                    if ((flagGameOver2 == true) && (turtle2Swim.Position.Y > -500f))
                    {
                        turtle2Swim.Position.X -= 15;
                        turtle2Swim.Position.Y -= 15;
                    }
                    if ((flagGameOver3 == true) && (turtle3Swim.Position.Y > -500f))
                    {
                        turtle3Swim.Position.X -= 15;
                        turtle3Swim.Position.Y -= 15;
                    }
                    if ((flagGameOver4 == true) && (turtle4Swim.Position.Y > -500f))
                    {
                        turtle4Swim.Position.X -= 15;
                        turtle4Swim.Position.Y -= 15;
                    }

                    // Player 1
                    if ((flagGameOver == false) & (flagsmack == false) & (flagtrip == false))
                    {

                        // T-MOVE LEFT/RIGHT
                        if (((currentState.DPad.Left == ButtonState.Pressed) || (currentState.ThumbSticks.Left.X < 0)) && (turtleSwim.Position.X > 64f))
                        {
                            // Sideways swimming follows the running rules: 6 pixels a frame while
                            // X is above 64 or below 1152, with the shadow following.
                            turtleSwim.Position.X = turtleSwim.Position.X - 6;
                            shadow.position.X = shadow.position.X - 6;
                        }
                        else if (((currentState.DPad.Right == ButtonState.Pressed) || (currentState.ThumbSticks.Left.X > 0)) && (turtleSwim.Position.X < 1152f))
                        {

                            turtleSwim.Position.X = turtleSwim.Position.X + 6;
                            shadow.position.X = shadow.position.X + 6;
                        }

                        // T-MOVE UP/DOWN
                        // Swim up.
                        if (!((flagJumping == true) || (flagFalling == true)))
                        {
                            // Swimming has no lanes. Up and down are held and move turtle and
                            // shadow 6 pixels a frame: up while Y is above posTopSwimmingBoundary,
                            // down while Y is below 600. Up wins when both are held, and neither
                            // works mid-jump.
                            if (((currentState.DPad.Up == ButtonState.Pressed) && (turtleSwim.Position.Y > posTopSwimmingBoundary)) || ((currentState.ThumbSticks.Left.Y > 0) && (turtleSwim.Position.Y > posTopSwimmingBoundary)))
                            {
                                turtleSwim.Position.Y = turtleSwim.Position.Y - 6;
                                shadow.position.Y = shadow.position.Y - 6;
                            }
                            else
                            {
                                // Swim down.
                                if (((currentState.DPad.Down == ButtonState.Pressed) && (turtleSwim.Position.Y < 600f)) || ((currentState.ThumbSticks.Left.Y < 0) && (turtleSwim.Position.Y < 600f)))
                                {
                                    turtleSwim.Position.Y = turtleSwim.Position.Y + 6;
                                    shadow.position.Y = shadow.position.Y + 6;
                                }
                            }
                        }

                        // T-MOVE JUMP 1
                        if ((currentState.Buttons.A == ButtonState.Pressed) & (previousGamePadState.Buttons.A == ButtonState.Released) & ((flagJumping == false) && (flagFalling == false) && ((flagHowToPlay4 == false || levelSwimming != 1) && (flagHowToPlay5 == false || levelSwimming != 2))))
                        {
                            // A jump out of the water is only allowed while Y is below 307. A
                            // press with the turtle at 307 or deeper does nothing.
                            if(turtleSwim.Position.Y < 307f)
                            {
                                flagJumping = true;
                                soundJump.Play(0.3f, 0.0f, 0.0f);
                            }
                        }

                        // T-MOVE JUMP 2
                        if (flagJumping == true)
                        {
                            // The arc is the same 20-frame, 120-pixel one as on land, and the
                            // shadow's Y is not moved during it.
                            countJump = countJump + 1;
                            turtleSwim.Position.Y = turtleSwim.Position.Y - 6;
                            if (countJump == 20)
                            {
                                flagJumping = false;
                                flagFalling = true;
                            }
                        }

                        // T-MOVE JUMP 3
                        else if (flagFalling == true)
                        {
                            countJump--;
                            turtleSwim.Position.Y = turtleSwim.Position.Y + 6;
                            // While swimming, the shadow's Y follows the swimmer's depth but is
                            // frozen during the arc, so whether the 622 limit ends a fall early
                            // depends on the depth at take-off.
                            if ((countJump == 0) || (shadow.position.Y > 622f))
                            {
                                flagFalling = false;
                                countJump = 0;
                            }
                        }

                    }

                    // Player 2
                    if ((flag2Player == true) & (flagGameOver2 == false) & (flagsmack2 == false) & (flagtrip2 == false))
                    {

                        // T-MOVE LEFT/RIGHT
                        if (((currentState2.DPad.Left == ButtonState.Pressed) || (currentState2.ThumbSticks.Left.X < 0)) && (turtle2Swim.Position.X > 64f))
                        {
                            // Players two to four follow player one's swimming rules on their own
                            // pad, sprite and shadow, using 623 as the shadow limit.
                            turtle2Swim.Position.X = turtle2Swim.Position.X - 6;
                            shadow2.position.X = shadow2.position.X - 6;
                        }
                        else if (((currentState2.DPad.Right == ButtonState.Pressed) || (currentState2.ThumbSticks.Left.X > 0)) && (turtle2Swim.Position.X < 1152f))
                        {

                            turtle2Swim.Position.X = turtle2Swim.Position.X + 6;
                            shadow2.position.X = shadow2.position.X + 6;
                        }

                        // T-MOVE UP/DOWN
                        // Swim up.
                        if (!((flagJumping2 == true) || (flagFalling2 == true)))
                        {
                            if (((currentState2.DPad.Up == ButtonState.Pressed) && (turtle2Swim.Position.Y > posTopSwimmingBoundary)) || ((currentState2.ThumbSticks.Left.Y > 0) && (turtle2Swim.Position.Y > posTopSwimmingBoundary)))
                            {
                                turtle2Swim.Position.Y = turtle2Swim.Position.Y - 6;
                                shadow2.position.Y = shadow2.position.Y - 6;
                            }
                            else
                            {
                                // Swim down.
                                if (((currentState2.DPad.Down == ButtonState.Pressed) && (turtle2Swim.Position.Y < 600f)) || ((currentState2.ThumbSticks.Left.Y < 0) && (turtle2Swim.Position.Y < 600f)))
                                {
                                    turtle2Swim.Position.Y = turtle2Swim.Position.Y + 6;
                                    shadow2.position.Y = shadow2.position.Y + 6;
                                }
                            }
                        }

                        // T-MOVE JUMP 1
                        if ((currentState2.Buttons.A == ButtonState.Pressed) & (previousGamePadState2.Buttons.A == ButtonState.Released) & ((flagJumping2 == false) & (flagFalling2 == false)))
                        {
                            // The same 307 take-off limit applies. As on land, this press does not
                            // check the how-to-play flags.
                            if(turtle2Swim.Position.Y < 307f)
                            {
                                flagJumping2 = true;
                                soundJump.Play(0.3f, 0.0f, 0.0f);
                            }
                        }

                        // T-MOVE JUMP 2
                        if (flagJumping2 == true)
                        {
                            countJump2 = countJump2 + 1;
                            turtle2Swim.Position.Y = turtle2Swim.Position.Y - 6;
                            if (countJump2 == 20)
                            {
                                flagJumping2 = false;
                                flagFalling2 = true;
                            }
                        }

                        // T-MOVE JUMP 3
                        else if (flagFalling2 == true)
                        {
                            countJump2 = countJump2 - 1;
                            turtle2Swim.Position.Y = turtle2Swim.Position.Y + 6;
                            if ((countJump2 == 0) || (shadow2.position.Y > 623f))
                            {
                                flagFalling2 = false;
                                countJump2 = 0;
                            }
                        }
                    }

                    // Player 3
                    if ((flag3Player == true) & (flagGameOver3 == false) & (flagsmack3 == false) & (flagtrip3 == false))
                    {

                        // T-MOVE LEFT/RIGHT
                        if (((currentState3.DPad.Left == ButtonState.Pressed) || (currentState3.ThumbSticks.Left.X < 0)) && (turtle3Swim.Position.X > 64f))
                        {
                            // Player three swims with currentState3, turtle3Swim and shadow3 under
                            // the same limits.
                            turtle3Swim.Position.X = turtle3Swim.Position.X - 6;
                            shadow3.position.X = shadow3.position.X - 6;
                        }
                        else if (((currentState3.DPad.Right == ButtonState.Pressed) || (currentState3.ThumbSticks.Left.X > 0)) && (turtle3Swim.Position.X < 1152f))
                        {

                            turtle3Swim.Position.X = turtle3Swim.Position.X + 6;
                            shadow3.position.X = shadow3.position.X + 6;
                        }

                        // T-MOVE UP/DOWN
                        // Swim up.
                        if (!((flagJumping3 == true) || (flagFalling3 == true)))
                        {
                            if (((currentState3.DPad.Up == ButtonState.Pressed) && (turtle3Swim.Position.Y > posTopSwimmingBoundary)) || ((currentState3.ThumbSticks.Left.Y > 0) && (turtle3Swim.Position.Y > posTopSwimmingBoundary)))
                            {
                                turtle3Swim.Position.Y = turtle3Swim.Position.Y - 6;
                                shadow3.position.Y = shadow3.position.Y - 6;
                            }
                            else
                            {
                                // Swim down.
                                if (((currentState3.DPad.Down == ButtonState.Pressed) && (turtle3Swim.Position.Y < 600f)) || ((currentState3.ThumbSticks.Left.Y < 0) && (turtle3Swim.Position.Y < 600f)))
                                {
                                    turtle3Swim.Position.Y = turtle3Swim.Position.Y + 6;
                                    shadow3.position.Y = shadow3.position.Y + 6;
                                }
                            }
                        }

                        // T-MOVE JUMP 1
                        if ((currentState3.Buttons.A == ButtonState.Pressed) & (previousGamePadState3.Buttons.A == ButtonState.Released) & ((flagJumping3 == false) & (flagFalling3 == false)))
                        {
                            if(turtle3Swim.Position.Y < 307f)
                            {
                                flagJumping3 = true;
                                soundJump.Play(0.3f, 0.0f, 0.0f);
                            }
                        }

                        // T-MOVE JUMP 2
                        if (flagJumping3 == true)
                        {
                            countJump3 = countJump3 + 1;
                            turtle3Swim.Position.Y = turtle3Swim.Position.Y - 6;
                            if (countJump3 == 20)
                            {
                                flagJumping3 = false;
                                flagFalling3 = true;
                            }
                        }

                        // T-MOVE JUMP 3
                        else if (flagFalling3 == true)
                        {
                            countJump3 = countJump3 - 1;
                            turtle3Swim.Position.Y = turtle3Swim.Position.Y + 6;
                            if ((countJump3 == 0) || (shadow3.position.Y > 623f))
                            {
                                flagFalling3 = false;
                                countJump3 = 0;
                            }
                        }

                    }

                    // Player 4
                    if ((flag4Player == true) & (flagGameOver4 == false) & (flagsmack4 == false) & (flagtrip4 == false))
                    {

                        // T-MOVE LEFT/RIGHT
                        if (((currentState4.DPad.Left == ButtonState.Pressed) || (currentState4.ThumbSticks.Left.X < 0)) && (turtle4Swim.Position.X > 64f))
                        {
                            // Player four swims with currentState4, turtle4Swim and shadow4 under
                            // the same limits.
                            turtle4Swim.Position.X = turtle4Swim.Position.X - 6;
                            shadow4.position.X = shadow4.position.X - 6;
                        }
                        else if (((currentState4.DPad.Right == ButtonState.Pressed) || (currentState4.ThumbSticks.Left.X > 0)) && (turtle4Swim.Position.X < 1152f))
                        {

                            turtle4Swim.Position.X = turtle4Swim.Position.X + 6;
                            shadow4.position.X = shadow4.position.X + 6;
                        }

                        // T-MOVE UP/DOWN
                        // Swim up.
                        if (!((flagJumping4 == true) || (flagFalling4 == true)))
                        {
                            if (((currentState4.DPad.Up == ButtonState.Pressed) && (turtle4Swim.Position.Y > posTopSwimmingBoundary)) || ((currentState4.ThumbSticks.Left.Y > 0) && (turtle4Swim.Position.Y > posTopSwimmingBoundary)))
                            {
                                turtle4Swim.Position.Y = turtle4Swim.Position.Y - 6;
                                shadow4.position.Y = shadow4.position.Y - 6;
                            }
                            else
                            {
                                // Swim down.
                                if (((currentState4.DPad.Down == ButtonState.Pressed) && (turtle4Swim.Position.Y < 600f)) || ((currentState4.ThumbSticks.Left.Y < 0) && (turtle4Swim.Position.Y < 600f)))
                                {
                                    turtle4Swim.Position.Y = turtle4Swim.Position.Y + 6;
                                    shadow4.position.Y = shadow4.position.Y + 6;
                                }
                            }
                        }

                        // T-MOVE JUMP 1
                        if ((currentState4.Buttons.A == ButtonState.Pressed) & (previousGamePadState4.Buttons.A == ButtonState.Released) & ((flagJumping4 == false) & (flagFalling4 == false)))
                        {
                            if(turtle4Swim.Position.Y < 307f)
                            {
                                flagJumping4 = true;
                                soundJump.Play(0.3f, 0.0f, 0.0f);
                            }
                        }

                        // T-MOVE JUMP 2
                        if (flagJumping4 == true)
                        {
                            countJump4 = countJump4 + 1;
                            turtle4Swim.Position.Y = turtle4Swim.Position.Y - 6;
                            if (countJump4 == 20)
                            {
                                flagJumping4 = false;
                                flagFalling4 = true;
                            }
                        }

                        // T-MOVE JUMP 3
                        else if (flagFalling4 == true)
                        {
                            countJump4 = countJump4 - 1;
                            turtle4Swim.Position.Y = turtle4Swim.Position.Y + 6;
                            if ((countJump4 == 0) || (shadow4.position.Y > 623f))
                            {
                                flagFalling4 = false;
                                countJump4 = 0;
                            }
                        }
                    }

                    // T-CLICK PAUSE
                    if ((currentState.Buttons.Start == ButtonState.Pressed) & (previousGamePadState.Buttons.Start == ButtonState.Released) & (flagLevelFinished == false))
                    {
                        // Player one's Start pauses swimming only before the level is finished,
                        // and pauses whichever swimming track levelSwimming selects.
                        flagPaused = true;
                        flagGameplay = false;
                        if (levelSwimming == 1) instMusic4.Pause();
                        if (levelSwimming == 2) instMusic5.Pause();
                    }

                    // Capture previous gamepad states.
                    previousGamePadState = currentState;
                    previousGamePadState2 = currentState2;
                    previousGamePadState3 = currentState3;
                    previousGamePadState4 = currentState4;
                }
            }

            // Paused
            if ((flagGameplay == false) & (flagPaused == true) & (flagMenu == false) & (flagHiScores == false) & (flagCredits == false))
            {

                // Set presence.
                foreach (SignedInGamer signedInGamer in Gamer.SignedInGamers)
                {
                    // This is reached from either gameplay block, after it cleared flagGameplay
                    // and set flagPaused.
                    signedInGamer.Presence.PresenceMode = GamerPresenceMode.Paused;
                }

                // T-CLICK RESUME
                if ((currentState.Buttons.B == ButtonState.Pressed) & (previousGamePadState.Buttons.B == ButtonState.Released))
                {
                    // B on player one's pad resumes. flagSwimming chooses between the running
                    // tracks picked by level and the swimming tracks picked by levelSwimming, and
                    // Resume continues each track from where Pause stopped it.
                    flagGameplay = true;
                    flagPaused = false;
                    if (flagSwimming == false)
                    {
                        if (level == 1) instMusic.Resume();
                        if (level == 2) instMusic2.Resume();
                        if (level == 3) instMusic3.Resume();
                    }
                    else
                    {
                        if (flagSwimming == true)
                        {
                            if (levelSwimming == 1) instMusic4.Resume();
                            if (levelSwimming == 2) instMusic5.Resume();
                        }
                    }
                }

                // T-START OVER
                if ((currentState.Buttons.Back == ButtonState.Pressed) & (previousGamePadState.Buttons.Back == ButtonState.Released))
                {
                    // Back abandons the level through ResetEverything; only player one's pad is
                    // read here.
                    ResetEverything();
                }

                // Capture previous gamepad states.
                previousGamePadState = currentState;
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }

            // High scores
            if ((flagGameplay == false) & (flagPaused == false) & (flagMenu == false) & (flagHiScores == true) & (flagCredits == false))
            {
                // Check for close.
                if ((currentState.Buttons.X == ButtonState.Pressed) & (previousGamePadState.Buttons.X == ButtonState.Released))
                {
                    // This screen closes with X on player one's pad only. It is entered through
                    // flagHiScores, which the menu's LeftShoulder does not set.
                    flagHiScores = false;
                    flagMenu = true;
                }

                // Capture previous gamepad states.
                previousGamePadState = currentState;
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }

            // High scores 8 bit
            if (flag8bit == true)
            {
                // Check for close on all controllers.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Get gamepad state for this indexed controller.
                    GamePadState indexedCurrentState = GamePad.GetState(i);

                    // Check for exit on 8 bit mode.
                    if ((indexedCurrentState.Buttons.B == ButtonState.Pressed) & (previousGamePadState.Buttons.B == ButtonState.Released))
                    {
                        // B on any pad leaves the flag8bit screen for the menu. As on the title
                        // screen, each pad is compared against previousGamePadState.
                        flag8bit = false;
                        flagMenu = true;
                    }
                }

                // Capture previous gamepad states.
                previousGamePadState = currentState;
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }

            // Credits
            if ((flagGameplay == false) & (flagPaused == false) & (flagMenu == false) & (flagHiScores == false) & (flagCredits == true))
            {
                // Check for close on all controllers.
                for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                {
                    // Get gamepad state for this indexed controller.
                    GamePadState indexedCurrentState = GamePad.GetState(i);

                    // Check for exit on menu.
                    if ((indexedCurrentState.Buttons.B == ButtonState.Pressed) & (previousGamePadState.Buttons.B == ButtonState.Released))
                    {
                        // The menu block runs before this one, so a menu reopened here becomes
                        // active only on the next frame.
                        flagCredits = false;
                        flagMenu = true;
                    }
                }


                // Capture previous gamepad states.
                previousGamePadState = currentState;
                // Several blocks may copy the pad states in one frame. Each copy writes the same
                // values read at the top of Update, so the later ones change nothing.
                previousGamePadState2 = currentState2;
                previousGamePadState3 = currentState3;
                previousGamePadState4 = currentState4;
            }
        }
        #endregion
    }
}
