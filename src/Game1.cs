/*
 * Holds the whole state of a one-to-four-player turtle hurdle race as fields: screens, animations,
 * scenery, sounds, lane positions, scores and the flags that pick which screen is active.
 * Per-player fields come in four copies, unsuffixed for the first player and then suffixed 2, 3
 * and 4. The constructor requests a 1280x720 back buffer, points content loading at the Content
 * folder, creates every animation object with the same starting arguments and registers the gamer
 * services component. Initialize only hands over to the base Game.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;

namespace Hurdle_Turtle_2
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // Resource management
        GraphicsDeviceManager graphics;
        Rectangle viewportRect;
        SpriteBatch spriteBatch;
        SpriteFont font;

        // Screens
        GameObject menu, menuTrial, black, blacktrial, levelselect, levelselectTrial, levelselectHUD, levelOneIcon, levelTwoIcon, levelThreeIcon, levelFourIcon, levelFiveIcon, levelLockedIcon, credits, Series8bit, gameover, splashPrivanix, splashTaldaria, splash3rdAnniversary, pressStart, selected, pressStart2, selected2, wait, pressA, pressACont, pressY, playerSelect0, playerSelect1, playerSelect2, playerSelect3, playerSelect4, howtoplay, howtoplayB, howtoplayC, howtoplayD, howtoplayE;
        GameObject lifeIcon, lifeIcon2, lifeIcon3, lifeIcon4;
       	GameObject distanceMeter;
        GameObject pause;

        // Animations
        AnimatedTexture turtle, turtle2, turtle3, turtle4, turtleSwim, turtle2Swim, turtle3Swim, turtle4Swim, jumping, jumping2, jumping3, jumping4, selector, distancePointer, bannerAnimHalfway;
		/// <summary>
		/// The constructor fills all four slots of Fish, FishBone, animFireball and animZombie, so
		/// indexes 0 to 3 are non-null once the game object exists.
		/// </summary>
		AnimatedTexture[] Fish=new AnimatedTexture[4];
        AnimatedTexture[] FishBone=new AnimatedTexture[4];
		GameObject collisionTurtle, collisionFish;
		AnimatedTexture[] animFireball = new AnimatedTexture[4];
		AnimatedTexture[] animZombie = new AnimatedTexture[4];

        // Background/Foreground Objects
        GameObject background, backgroundB, backgroundC, backgroundD, backgroundE, backgroundTotals, backgroundChampion, statusBar,
								range, range2, range3, range4,
                                parallaxCloud, parallaxCloud2, parallaxCloudBlack, parallaxCloudBlack2,
                                forest, forest2, forest3, forest4,
                                forestParallax, forestParallax2, forestParallax3, forestParallax4,
                                volcanoes, volcanoes2, volcanoes3, volcanoes4,
                                volcanoesTops, volcanoesTops2, volcanoesTops3, volcanoesTops4,
                                wavesBlue, wavesBlue2, seaFloor, seaFloor2, wavesPurple, wavesPurple2, seaFloorRocks, seaFloorRocks2,
                                Log, Deer, Rex, Threehorn, RingBack, RingFront, sun, moon, shadow, shadow2, shadow3, shadow4,
								turtletrip, turtlesmack, turtle2trip, turtle2smack, turtle3trip, turtle3smack, turtle4trip, turtle4smack;

        GameObject FinishLine, FinishLineWater;

        GameObject bannerFaster;

        /// <summary>
        /// The four player lane counters start on different lanes, 2, 3, 1 and 4, so no two players
        /// begin on the same value.
        /// </summary>
        int countLane = 2, countLane2 = 3, countLane3 = 1, countLane4 = 4, countLaneObstacle = 2, countSelectedLaneYHurdle, countSelectedLaneYWall;
        float distance = 0.0f;
        float targetDistance = 100f;
        float percentageDistance = 0.0f;
        /// <summary>
        /// Each score starts at 0, and each per-player bonus starts at 100.
        /// </summary>
        int score = 0, score2 = 0, score3 = 0, score4 = 0;
        int scoreBonus = 100, scoreBonus2 = 100, scoreBonus3 = 100, scoreBonus4 = 100;
        int countConsecutiveJumps = 1, countConsecutiveJumps2 = 1, countConsecutiveJumps3 = 1, countConsecutiveJumps4 = 1;
        int countConsecutiveRings = 1, countConsecutiveRings2 = 1, countConsecutiveRings3 = 1, countConsecutiveRings4 = 1;
        int counterJump = 100, counterJump2 = 100, counterJump3 = 100, counterJump4 = 100;
        int counterSwim = 100, counterSwim2 = 100, counterSwim3 = 100, counterSwim4 = 100;
        /// <summary>
        /// countTransition starts at 300, separate from the per-player jump counters on this line.
        /// </summary>
        int countJump = 0, countJump2 = 0, countJump3 = 0, countJump4 = 0, countTransition = 300;
        /// <summary>
        /// Each of these counters starts equal to its top value, 100, as countGenerate does with
        /// topGenerate below.
        /// </summary>
        int countMeter = 100, topMeter = 100;
        int countKidsMode = 50;
        /// <summary>
        /// All four invincibility counters start at 200, and every invincibility flag below starts
        /// false.
        /// </summary>
        int countInvinsible = 200, countInvinsible2 = 200, countInvinsible3 = 200, countInvinsible4 = 200;
        int countGenerate = 100, topGenerate = 100, countObstacles;
        float speedFactor = 1.0f;
        float footspeed = 0;
        /// <summary>
        /// Every player starts with 3 lives.
        /// </summary>
        int lives = 3, lives2 = 3, lives3 = 3, lives4 = 3;
        int countObType = 0, countWall, countTopWall, countHurdle, countRings, countFish, countBannerAnimHalfway=200;
        bool flagSelectedStorage = false;
        /// <summary>
        /// Of the splash flags, only this first one starts true, and flagGameplay and flagMenu
        /// start false.
        /// </summary>
        bool flagSplashPrivanix = true;
        bool flagSplashTaldaria = false;
        bool flagSplash3rdAnniversary = false;
        bool flagGameplay = false;
        bool flagMenu = false;
        bool flagSignin = false;
        bool flagPlayerSelect = false;
        bool flagLevelSelect = false;
        bool flagTotals = false;
        bool flagChampion = false;
        bool flagJumpScored = false;
        bool flagJumpScored2 = false;
        bool flagJumpScored3 = false;
        bool flagJumpScored4 = false;
        bool flagSwimScored = false;
        bool flagSwimScored2 = false;
        bool flagSwimScored3 = false;
        bool flagSwimScored4 = false;
        bool flagLevelFinished = false;
        bool flagFinishEffectPlaying = false;
        bool flagTotalsEffectPlaying = false;
        bool flagGameOver = false;
        bool flagGameOver2 = false;
        bool flagGameOver3 = false;
        bool flagGameOver4 = false;
        bool flagHiScores = false;
        bool flagCredits = false;
        bool flag8bit = false;
        /// <summary>
        /// The how-to-play flags are the only per-player flags that start true.
        /// </summary>
        bool flagHowToPlay = true, flagHowToPlay2 = true, flagHowToPlay3 = true, flagHowToPlay4 = true;
        bool flagHowToPlay5 = true;
        bool flagPaused = false;
        bool flagMusicPlaying = false;
        bool flagMusicMenuPlaying = false;
        bool flagGameOverPlaying = false;
        bool flagControllerLockedIn = false;
        bool flagController2LockedIn = false;
        bool flagController3LockedIn = false;
        bool flagController4LockedIn = false;
        bool flagJumping = false;
        bool flagJumping2 = false;
        bool flagJumping3 = false;
        bool flagJumping4 = false;
        bool flagFalling = false;
        bool flagFalling2 = false;
        bool flagFalling3 = false;
        bool flagFalling4 = false;
        bool flag2Player = false;
        bool flag3Player = false;
        bool flag4Player = false;
        bool flagInvinsible = false;
        bool flagInvinsible2 = false;
        bool flagInvinsible3 = false;
        bool flagInvinsible4 = false;
        bool flagsmack = false, flagtrip = false;
        bool flagsmack2 = false, flagtrip2 = false;
        bool flagsmack3 = false, flagtrip3 = false;
        bool flagsmack4 = false, flagtrip4 = false;
        bool flagKidsMode = false;
        bool flagSwimming = false;
        /// <summary>
        /// Only levels 2 to 5 have unlock flags, and all start false, so level 1 is the only level
        /// not gated by a flag.
        /// </summary>
        bool flagLevel2Unlocked = false;
        bool flagLevel3Unlocked = false;
        bool flagLevel4Unlocked = false;
        bool flagLevel5Unlocked = false;
        bool flagBannerAnimHalfway=false, flagHalfwaySoundPlaying=false;

        // Music
        float countSplashAlpha = 0;
        /// <summary>
        /// Each music track is kept as a SoundEffect paired with a SoundEffectInstance, because
        /// only an instance can be paused, stopped, looped or have its volume changed after it
        /// starts. The short effects further down have no instance and can only be fired with
        /// SoundEffect.Play.
        /// </summary>
        SoundEffect musicMenu;
        SoundEffectInstance instMusicMenu;
        SoundEffect musicMap;
        SoundEffectInstance instMusicMap;
        SoundEffect music;
        SoundEffectInstance instMusic;
        SoundEffect music2;
        SoundEffectInstance instMusic2;
        SoundEffect music3;
        SoundEffectInstance instMusic3;
        SoundEffect music4;
        SoundEffectInstance instMusic4;
        SoundEffect music5;
        SoundEffectInstance instMusic5;
        SoundEffect soundStart;
        SoundEffect soundSelect;
        SoundEffect soundBuzz;
        SoundEffect soundJump;
        SoundEffect soundJumpp1;
        SoundEffect soundJumpp2;
        SoundEffect soundJumpp3;
        SoundEffect soundJumpp4;
        SoundEffect soundJumpp5;
        SoundEffect soundCollide;
        SoundEffect soundSpeedUp;
        SoundEffect soundFinishRunning;
        SoundEffect soundFinishSplashing;
        SoundEffect soundCrowdCheering;
        SoundEffect soundHTGO;
        SoundEffect soundGameOver;
        SoundEffect soundHalfway;
        SoundEffect soundLevelComplete;
        SoundEffect soundMenuAnnounce;
        SoundEffectInstance instMenuAnnounce;
        SoundEffect soundCantGo;
        SoundEffect soundKMOff;
        SoundEffect soundKMOn;

        // Player data
        PlayerIndex controllingPlayer;
        PlayerIndex controllingPlayer2;
        PlayerIndex controllingPlayer3;
        PlayerIndex controllingPlayer4;
        SignedInGamer gamer;
        SignedInGamer gamer2;
        SignedInGamer gamer3;
        SignedInGamer gamer4;
        IAsyncResult result;
        StorageDevice device;
        /// <summary>
        /// A single Random is shared by the whole game. On the .NET Framework, Random objects
        /// created in quick succession can share a time-based seed and return identical sequences.
        /// </summary>
        System.Random rand = new
          System.Random();

        // Explicit control variables
        GamePadState previousGamePadState = GamePad.GetState(PlayerIndex.One);
        GamePadState previousGamePadState2 = GamePad.GetState(PlayerIndex.Two);
        GamePadState previousGamePadState3 = GamePad.GetState(PlayerIndex.Three);
        GamePadState previousGamePadState4 = GamePad.GetState(PlayerIndex.Four);

        // Menu control variables
        int selectorpos = 1, level = 1, levelSwimming = 1;

        // Staging line positions
        const int coordLane1Y = 400;
        const int coordLane2Y = 456;
        const int coordLane3Y = 511;
        const int coordLane4Y = 566;

        /// <summary>
        /// Hurdle lines sit 30, 32, 31 and 38 pixels below the matching lane base lines, so the gap
        /// is not constant and each lane needs its own value.
        /// </summary>
        const int coordLane1YHurdle = 430;
        const int coordLane2YHurdle = 488;
        const int coordLane3YHurdle = 542;
        const int coordLane4YHurdle = 604;

        /// <summary>
        /// Wall lines sit between the base and hurdle lines, 16, 15, 19 and 22 pixels below the
        /// base.
        /// </summary>
        const int coordLane1YWall = 416;
        const int coordLane2YWall = 471;
        const int coordLane3YWall = 530;
        const int coordLane4YWall = 588;

        /// <summary>
        /// The swimming boundary at y 300 is 100 pixels above the top lane line at 400.
        /// </summary>
        const int posTopSwimmingBoundary = 300;

        /// <summary>
        /// The constructor fills none of these five obstacle arrays, so each element stays null
        /// until it is assigned, and reading a member through a null element throws
        /// NullReferenceException.
        /// </summary>
        GameObject[] Walls = new GameObject[4];
        GameObject[] TopWalls = new GameObject[4];
        GameObject[] Hurdles = new GameObject[4];
        GameObject[] Rings = new GameObject[4];
        GameObject[] RingsFront = new GameObject[4];


        // Distance meter
        Vector2 constDistancePointerStart = new Vector2(298.0f, 625.0f);

        // Tags on player status bars
        Vector2 posPlayerTag1 = new Vector2(150, 550);
        /// <summary>
        /// Player tags sit at y 550 with x values 300 pixels apart: 150, 450, 750 and 1050.
        /// </summary>
        Vector2 posPlayerTag2 = new Vector2(450, 550);
        Vector2 posPlayerTag3 = new Vector2(750, 550);
        Vector2 posPlayerTag4 = new Vector2(1050, 550);

        // Level select map positions
        Vector2 posMapLevel1 = new Vector2(128, 140);
        Vector2 posMapLevel2 = new Vector2(545, 140);
        Vector2 posMapLevel3 = new Vector2(1088, 204);
        Vector2 posMapLevel4 = new Vector2(768, 524);
        Vector2 posMapLevel5 = new Vector2(320, 588);
        Vector2 posMapLevelTitle = new Vector2(128, 44);
        Vector2 posMapHiscore = new Vector2(589, 44);
        Vector2 posMapGamertag = new Vector2(950, 44);

        /// <summary>
        /// All five high scores start at 50 with default tag strings, and these are public while
        /// most other fields are private.
        /// </summary>
        public int hiscore = 50;
        public int hiscore2 = 50;
        public int hiscore3 = 50;
        public int hiscore4 = 50;
        public int hiscore5 = 50;
        public string player1Tag = "Player 1", player2Tag = "Player 2", player3Tag = "Player 3", player4Tag = "Player 4";
        public string hiscoreTag = "Shellster", hiscoreTag2 = "Turtle", hiscoreTag3 = "Hard", hiscoreTag4 = "Hurdle", hiscoreTag5 = "Rocks";

        /// <summary>
        /// These two points hold values between 0 and 1 rather than pixels. On the 1280x720 buffer,
        /// 0.16 of the width is 204.8, and 0.861 of the height is about 620.
        /// </summary>
        Vector2 hiscoreDrawPoint = new Vector2(0.16f, 0.01f);
        Vector2 ingamehiscoreDrawPoint = new Vector2(0.16f, 0.861f);
        /// <summary>
        /// Score points mirror across the screen: 1280 minus 1122 leaves 158, the same margin as
        /// the left column. The second row is 100 pixels lower than the first.
        /// </summary>
        Vector2 scoreDrawPoint = new Vector2(158, 64);
        Vector2 score2DrawPoint = new Vector2(1122, 64);
        Vector2 score3DrawPoint = new Vector2(158, 164);
        Vector2 score4DrawPoint = new Vector2(1122, 164);
        /// <summary>
        /// Game-over points use x 100 and 1016 and are also 100 pixels apart vertically.
        /// </summary>
        Vector2 gameoverDrawPoint = new Vector2(100, 100);
        Vector2 gameover2DrawPoint = new Vector2(1016, 100);
        Vector2 gameover3DrawPoint = new Vector2(100, 200);
        Vector2 gameover4DrawPoint = new Vector2(1016, 200);
        /// <summary>
        /// An alpha of 98 out of 255 gives white at about 38 percent opacity.
        /// </summary>
        Color transparent = new Color(255, 255, 255, 98);

        // Totals page variables
        string totalsGamertag = "";
        bool totalsSetNewScore = false;
        int totalsHiscore = 0;
        bool totalsLevelUnlocked = false;
        int totalsLevel = 0;

        /// <summary>
        /// The GraphicsDeviceManager has to be created in the constructor, because Game looks for
        /// it as a service when it creates the graphics device.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);

            Content.RootDirectory = "Content";

            // 1280x720 is a request that takes effect when the device is created or the change is
            // applied.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;

            graphics.ApplyChanges();

            // Every animation object gets the same constructor arguments, and no texture is loaded
            // into any of them here.
            turtle = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            turtle2 = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            turtle3 = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            turtle4 = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            jumping = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            jumping2 = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            jumping3 = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            jumping4 = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            turtleSwim = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            turtle2Swim = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            turtle3Swim = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            turtle4Swim = new AnimatedTexture(Vector2.Zero, 0, 1, 0);

            selector = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            distancePointer = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            bannerAnimHalfway = new AnimatedTexture(Vector2.Zero, 0, 1, 0);

            // Each loop is bounded by its array's Length, so all four slots of each array are
            // filled.
            for (int i = 0; i < Fish.Length; i++)
            {
                Fish[i] = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            }
            for (int i = 0; i < FishBone.Length; i++)
            {
                FishBone[i] = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            }
            for (int i = 0; i < animFireball.Length; i++)
            {
                animFireball[i] = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            }
            for (int i = 0; i < animZombie.Length; i++)
            {
                animZombie[i] = new AnimatedTexture(Vector2.Zero, 0, 1, 0);
            }

            // Signed in gamer services
            Components.Add(new GamerServicesComponent(this));
        }

        /// <summary>
        /// base.Initialize initializes the registered components, including gamer services, and
        /// then calls LoadContent.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }
    }
}
