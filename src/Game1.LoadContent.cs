/*
 * Loads every texture, animation strip, font and sound the game uses into fields of the partial
 * Game1 class, and gives each visual object its starting position. XNA calls LoadContent once
 * after Initialize, so all the assets here are in memory before the first Update or Draw.
 * Full-screen images are centred on the viewport. Pooled obstacles such as walls, hurdles, rings
 * and fish are parked at (1500, -500) with alive set to false until gameplay code activates them.
 * Music is wrapped in looping SoundEffectInstance objects so it can play continuously, while short
 * effects stay as plain SoundEffect fields.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;

namespace Hurdle_Turtle_2
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Several things must already hold when this runs. The graphics device must exist, because
        /// both the SpriteBatch and every Viewport read depend on it. The pooled arrays (Walls,
        /// TopWalls, Hurdles, Rings, RingsFront, Fish, FishBone, animFireball, animZombie) must
        /// already be allocated to their final lengths. The posMapLevel positions and
        /// constDistancePointerStart must also hold their values, since they are read here to place
        /// objects.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //Load the Background
            menu = new GameObject(Content.Load<Texture2D>(@"Backgrounds\menu"));
            // Viewport Width and Height are ints, so halving them uses integer division. A
            // 1280x720 viewport gives (640, 360). An odd width such as 1281 truncates to 640.
            // Every full-screen background below uses this same centre point.
            menu.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            // The trial and full variants of each menu screen are both loaded up front. Either one
            // can then be drawn later without another load from disk.
            menuTrial = new GameObject(Content.Load<Texture2D>(@"Backgrounds\menuTrial"));
            menuTrial.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            black = new GameObject(Content.Load<Texture2D>(@"Backgrounds\black"));
            black.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            blacktrial = new GameObject(Content.Load<Texture2D>(@"Backgrounds\blacktrial"));
            blacktrial.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            levelselect = new GameObject(Content.Load<Texture2D>(@"Backgrounds\levelselect"));
            levelselect.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            levelselectTrial = new GameObject(Content.Load<Texture2D>(@"Backgrounds\levelselectTrial"));
            levelselectTrial.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            levelselectHUD = new GameObject(Content.Load<Texture2D>(@"Backgrounds\levelselectHUD"));
            levelselectHUD.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            //Load the Level Select Icon
            levelOneIcon = new GameObject(Content.Load<Texture2D>(@"Sprites\levelOneIcon"));
            // The icon is shifted right and down by half its own texture size from posMapLevel1.
            // For a 64x64 texture, that places it 32 pixels right of and 32 pixels below the map
            // point. The other four level icons use the same offset rule with their own map
            // points.
            levelOneIcon.position = posMapLevel1 + new Vector2(levelOneIcon.sprite.Width / 2, levelOneIcon.sprite.Height / 2);

            levelTwoIcon = new GameObject(Content.Load<Texture2D>(@"Sprites\levelTwoIcon"));
            levelTwoIcon.position = posMapLevel2 + new Vector2(levelTwoIcon.sprite.Width / 2, levelTwoIcon.sprite.Height / 2);

            levelThreeIcon = new GameObject(Content.Load<Texture2D>(@"Sprites\levelThreeIcon"));
            levelThreeIcon.position = posMapLevel3 + new Vector2(levelThreeIcon.sprite.Width / 2, levelThreeIcon.sprite.Height / 2);

            levelFourIcon = new GameObject(Content.Load<Texture2D>(@"Sprites\levelFourIcon"));
            levelFourIcon.position = posMapLevel4 + new Vector2(levelFourIcon.sprite.Width / 2, levelFourIcon.sprite.Height / 2);

            levelFiveIcon = new GameObject(Content.Load<Texture2D>(@"Sprites\levelFiveIcon"));
            levelFiveIcon.position = posMapLevel5 + new Vector2(levelFiveIcon.sprite.Width / 2, levelFiveIcon.sprite.Height / 2);

            // Only the texture is loaded here, and this method assigns no position for it.
            levelLockedIcon = new GameObject(Content.Load<Texture2D>(@"Sprites\levelLockedIcon"));

            //Load the Credits
            credits = new GameObject(Content.Load<Texture2D>(@"Backgrounds\Credits"));
            // The credits, series and game-over screens share the viewport centre with the other
            // full-screen backgrounds.
            credits.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            Series8bit = new GameObject(Content.Load<Texture2D>(@"Backgrounds\8bitSeries"));
            Series8bit.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            gameover = new GameObject(Content.Load<Texture2D>(@"Backgrounds\gameover"));
            gameover.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            //Load the splash
            splashPrivanix = new GameObject(Content.Load<Texture2D>(@"Backgrounds\splashPrivanix"));
            splashPrivanix.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            splashTaldaria = new GameObject(Content.Load<Texture2D>(@"Backgrounds\splashTaldaria"));
            splashTaldaria.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            splash3rdAnniversary = new GameObject(Content.Load<Texture2D>(@"Backgrounds\splash3rdAnniversary"));
            splash3rdAnniversary.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            pressStart = new GameObject(Content.Load<Texture2D>(@"Sprites\1pPressStart"));
            // The player-one prompt sits one quarter of the way across. On a 1280-wide viewport
            // that is x = 320, at mid-height.
            pressStart.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 4, graphics.GraphicsDevice.Viewport.Height / 2);

            pressStart2 = new GameObject(Content.Load<Texture2D>(@"Sprites\2pPressStart"));
            // Width minus a quarter of Width mirrors player one's position about the centre. With
            // a width of 1280 this gives 1280 - 320 = 960.
            pressStart2.position = new Vector2(graphics.GraphicsDevice.Viewport.Width - graphics.GraphicsDevice.Viewport.Width / 4, graphics.GraphicsDevice.Viewport.Height / 2);

            selected = new GameObject(Content.Load<Texture2D>(@"Sprites\1pSelected"));
            selected.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 4, graphics.GraphicsDevice.Viewport.Height / 2);

            selected2 = new GameObject(Content.Load<Texture2D>(@"Sprites\2pSelected"));
            selected2.position = new Vector2(graphics.GraphicsDevice.Viewport.Width - graphics.GraphicsDevice.Viewport.Width / 4, graphics.GraphicsDevice.Viewport.Height / 2);

            // The wait, pressStart2 and selected2 images all share the same right-hand spot.
            // Whichever one is drawn occupies that slot.
            wait = new GameObject(Content.Load<Texture2D>(@"Sprites\2pWait"));
            wait.position = new Vector2(graphics.GraphicsDevice.Viewport.Width - graphics.GraphicsDevice.Viewport.Width / 4, graphics.GraphicsDevice.Viewport.Height / 2);

            pressA = new GameObject(Content.Load<Texture2D>(@"Sprites\1pPressA"));
            // The y value of 673 is a fixed pixel coordinate, not derived from the viewport
            // height. Only the horizontal centring adapts to the viewport size.
            pressA.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 673f);

            pressACont = new GameObject(Content.Load<Texture2D>(@"Sprites\PressAContinue"));
            pressACont.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 673f);

            pressY = new GameObject(Content.Load<Texture2D>(@"Sprites\buttonUnlockMe"));
            // This one is also pinned to a fixed y of 470 and centred horizontally.
            pressY.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 470f);

            //Load my player type varieties
            playerSelect0 = new GameObject(Content.Load<Texture2D>(@"Sprites\playerselect0"));
            // All five player-select images share the viewport centre. Drawing any one of them
            // shows that choice in the same place.
            playerSelect0.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            playerSelect1 = new GameObject(Content.Load<Texture2D>(@"Sprites\playerselect1"));
            playerSelect1.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            playerSelect2 = new GameObject(Content.Load<Texture2D>(@"Sprites\playerselect2"));
            playerSelect2.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            playerSelect3 = new GameObject(Content.Load<Texture2D>(@"Sprites\playerselect3"));
            playerSelect3.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            playerSelect4 = new GameObject(Content.Load<Texture2D>(@"Sprites\playerselect4"));
            playerSelect4.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            //Load the Background
            background = new GameObject(Content.Load<Texture2D>(@"Backgrounds\Background"));
            // The level backgrounds, the totals screen and the champion screen are centred like
            // the menu screens. They all stay loaded at once.
            background.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            backgroundB = new GameObject(Content.Load<Texture2D>(@"Backgrounds\BackgroundB"));
            backgroundB.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            backgroundC = new GameObject(Content.Load<Texture2D>(@"Backgrounds\BackgroundC"));
            backgroundC.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            backgroundD = new GameObject(Content.Load<Texture2D>(@"Backgrounds\BackgroundD"));
            backgroundD.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            backgroundE = new GameObject(Content.Load<Texture2D>(@"Backgrounds\BackgroundE"));
            backgroundE.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            backgroundTotals = new GameObject(Content.Load<Texture2D>(@"Backgrounds\BackgroundTotals"));
            backgroundTotals.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            backgroundChampion = new GameObject(Content.Load<Texture2D>(@"Backgrounds\FinishedAllLevels"));
            backgroundChampion.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            // Load the Status Bar
            statusBar = new GameObject(Content.Load<Texture2D>(@"Backgrounds\barStatus"));
            // The status bar texture is also centred on the whole viewport rather than anchored to
            // an edge.
            statusBar.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            //Load the Distance Indicator
            distanceMeter = new GameObject(Content.Load<Texture2D>(@"Sprites\DistanceMeter"));
            // The distance meter uses fixed pixel coordinates, independent of the viewport size.
            distanceMeter.position = new Vector2(630f, 660f);

            // Load is called on an existing distancePointer object rather than a new one being
            // assigned. The field must therefore already hold an instance when this runs. Its
            // start position comes from constDistancePointerStart.
            distancePointer.Load(this.Content, @"Sprites\MrTurtle", 2, 4);
            distancePointer.Position = constDistancePointerStart;

            bannerAnimHalfway.Load(this.Content, @"Sprites\bannerAnimHalfway", 9, 18);
            // The banner is placed 440 pixels left of and 220 pixels above the viewport centre.
            // For 1280x720 that gives (200, 140).
            bannerAnimHalfway.Position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2 - 440, graphics.GraphicsDevice.Viewport.Height / 2 - 220);

            bannerFaster = new GameObject(Content.Load<Texture2D>(@"Sprites\bannerFaster"));
            // An x of 2000 starts the banner to the right of any viewport narrower than 2000
            // pixels. Its y is 150 above mid-height.
            bannerFaster.position = new Vector2(2000, graphics.GraphicsDevice.Viewport.Height / 2 - 150);

            //Load the animated background and walls
            range = new GameObject(Content.Load<Texture2D>(@"Sprites\Range"));
            // Four copies of the Range texture are laid in a row at x = 0, 640, 1280 and 1920,
            // each 640 apart at the same y of 272. The forest, forest parallax and volcano rows
            // below repeat this 640-step layout at their own heights.
            range.position = new Vector2(0f, 272f);

            range2 = new GameObject(Content.Load<Texture2D>(@"Sprites\Range"));
            range2.position = new Vector2(0f + 640f, 272f);

            range3 = new GameObject(Content.Load<Texture2D>(@"Sprites\Range"));
            range3.position = new Vector2(0f + 1280f, 272f);

            range4 = new GameObject(Content.Load<Texture2D>(@"Sprites\Range"));
            range4.position = new Vector2(0f + 1920f, 272f);

            parallaxCloud = new GameObject(Content.Load<Texture2D>(@"Sprites\ParallaxCloud"));
            // The clouds come in pairs. The first copy starts at the viewport's horizontal centre
            // and the second at a fixed x of 1920. The wave and sea-floor pairs later use the same
            // pattern.
            parallaxCloud.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 200f);

            parallaxCloud2 = new GameObject(Content.Load<Texture2D>(@"Sprites\ParallaxCloud"));
            parallaxCloud2.position = new Vector2(1920f, 200f);

            parallaxCloudBlack = new GameObject(Content.Load<Texture2D>(@"Sprites\ParallaxCloudBlack"));
            parallaxCloudBlack.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 150f);

            parallaxCloudBlack2 = new GameObject(Content.Load<Texture2D>(@"Sprites\ParallaxCloudBlack"));
            parallaxCloudBlack2.position = new Vector2(1920f, 150f);

            forest = new GameObject(Content.Load<Texture2D>(@"Sprites\Trees"));
            forest.position = new Vector2(0f, 272f);

            forest2 = new GameObject(Content.Load<Texture2D>(@"Sprites\Trees"));
            forest2.position = new Vector2(0f + 640f, 272f);

            forest3 = new GameObject(Content.Load<Texture2D>(@"Sprites\Trees"));
            forest3.position = new Vector2(0f + 1280f, 272f);

            forest4 = new GameObject(Content.Load<Texture2D>(@"Sprites\Trees"));
            forest4.position = new Vector2(0f + 1920f, 272f);

            forestParallax = new GameObject(Content.Load<Texture2D>(@"Sprites\TreesParallax"));
            // The parallax tree row sits at y = 212, 60 pixels above the main tree row at 272.
            forestParallax.position = new Vector2(0f, 212f);

            forestParallax2 = new GameObject(Content.Load<Texture2D>(@"Sprites\TreesParallax"));
            forestParallax2.position = new Vector2(0f + 640f, 212f);

            forestParallax3 = new GameObject(Content.Load<Texture2D>(@"Sprites\TreesParallax"));
            forestParallax3.position = new Vector2(0f + 1280f, 212f);

            forestParallax4 = new GameObject(Content.Load<Texture2D>(@"Sprites\TreesParallax"));
            forestParallax4.position = new Vector2(0f + 1920f, 212f);

            volcanoes = new GameObject(Content.Load<Texture2D>(@"Sprites\NeenoTeenos"));
            volcanoes.position = new Vector2(0f, 272f);

            volcanoes2 = new GameObject(Content.Load<Texture2D>(@"Sprites\NeenoTeenos"));
            volcanoes2.position = new Vector2(0f + 640f, 272f);

            volcanoes3 = new GameObject(Content.Load<Texture2D>(@"Sprites\NeenoTeenos"));
            volcanoes3.position = new Vector2(0f + 1280f, 272f);

            volcanoes4 = new GameObject(Content.Load<Texture2D>(@"Sprites\NeenoTeenos"));
            volcanoes4.position = new Vector2(0f + 1920f, 272f);

            volcanoesTops = new GameObject(Content.Load<Texture2D>(@"Sprites\NeenoTeenosTops"));
            // The volcano tops sit at y = 160 - 16 = 144. Each of the four tops shares its x with
            // the matching volcano piece.
            volcanoesTops.position = new Vector2(0f, 160f - 16);

            volcanoesTops2 = new GameObject(Content.Load<Texture2D>(@"Sprites\NeenoTeenosTops"));
            volcanoesTops2.position = new Vector2(0f + 640f, 160f - 16);

            volcanoesTops3 = new GameObject(Content.Load<Texture2D>(@"Sprites\NeenoTeenosTops"));
            volcanoesTops3.position = new Vector2(0f + 1280f, 160f - 16);

            volcanoesTops4 = new GameObject(Content.Load<Texture2D>(@"Sprites\NeenoTeenosTops"));
            volcanoesTops4.position = new Vector2(0f + 1920f, 160f - 16);

            wavesBlue = new GameObject(Content.Load<Texture2D>(@"Sprites\WavesBlue"));
            // The wave layers are pinned to the top edge with y = 0.
            wavesBlue.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 0f);

            wavesBlue2 = new GameObject(Content.Load<Texture2D>(@"Sprites\WavesBlue"));
            wavesBlue2.position = new Vector2(1920f, 0f);

            wavesPurple = new GameObject(Content.Load<Texture2D>(@"Sprites\WavesPurple"));
            wavesPurple.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 0f);

            wavesPurple2 = new GameObject(Content.Load<Texture2D>(@"Sprites\WavesPurple"));
            wavesPurple2.position = new Vector2(1920f, 0f);

            seaFloor = new GameObject(Content.Load<Texture2D>(@"Sprites\SeaFloor"));
            // The sea floor and lava floor layers are pinned at a fixed y of 700.
            seaFloor.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 700f);

            seaFloor2 = new GameObject(Content.Load<Texture2D>(@"Sprites\SeaFloor"));
            seaFloor2.position = new Vector2(1920f, 700f);

            seaFloorRocks = new GameObject(Content.Load<Texture2D>(@"Sprites\LavaFloor"));
            seaFloorRocks.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, 700f);

            seaFloorRocks2 = new GameObject(Content.Load<Texture2D>(@"Sprites\LavaFloor"));
            seaFloorRocks2.position = new Vector2(1920f, 700f);

            howtoplay = new GameObject(Content.Load<Texture2D>(@"Sprites\howtoplay"));
            // The how-to-play screens are centred like the other full-screen images.
            howtoplay.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            howtoplayB = new GameObject(Content.Load<Texture2D>(@"Sprites\howtoplayB"));
            howtoplayB.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            howtoplayC = new GameObject(Content.Load<Texture2D>(@"Sprites\howtoplayC"));
            howtoplayC.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            howtoplayD = new GameObject(Content.Load<Texture2D>(@"Sprites\howtoplayC"));
            howtoplayD.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            howtoplayE = new GameObject(Content.Load<Texture2D>(@"Sprites\howtoplayC"));
            howtoplayE.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            pause = new GameObject(Content.Load<Texture2D>(@"Backgrounds\pause"));
            // The pause overlay is centred on the viewport as well.
            pause.position = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);

            sun = new GameObject(Content.Load<Texture2D>(@"Sprites\Sun"));
            // The sun and moon share the same fixed position, (1080, 200).
            sun.position = new Vector2(1080f, 200f);

            moon = new GameObject(Content.Load<Texture2D>(@"Sprites\Moon"));
            moon.position = new Vector2(1080f, 200f);

            // This loop fills every slot of the Walls array, so the array length decides the pool
            // size. Each wall starts parked at (1500, -500) and not alive.
            for (int i = 0; i < Walls.Length; i++)///////////////Loads walls
            {
                // ContentManager caches assets by name. Repeated loads of the same path return the
                // same Texture2D, so all pooled walls share one texture and this loop does not
                // multiply the memory used.
                Walls[i] = new GameObject(Content.Load<Texture2D>(@"Sprites\Wall"));
                Walls[i].position = new Vector2(1500, -500);
                Walls[i].alive = false;
            }

            // The top walls form a separate pool sized by their own array. They are parked and
            // deactivated the same way as the walls.
            for (int i = 0; i < TopWalls.Length; i++)
            {
                //Load the Top walls
                TopWalls[i] = new GameObject(Content.Load<Texture2D>(@"Sprites\TopWall"));
                TopWalls[i].position = new Vector2(1500, -500);
                TopWalls[i].alive = false;
            }

            Deer = new GameObject(Content.Load<Texture2D>(@"Sprites\Deer"));
            // Deer, Threehorn, Log and Rex are single objects rather than arrays. Their alive flag
            // is not set here; they are only moved to the parking position.
            Deer.position = new Vector2(1500, -500);

            Threehorn = new GameObject(Content.Load<Texture2D>(@"Sprites\Threehorn"));
            Threehorn.position = new Vector2(1500, -500);

            //Load the Obstacles
            for (int i = 0; i < Hurdles.Length; i++)
            {
                // The hurdle pool follows the same pattern as the walls: every slot is loaded,
                // parked and marked not alive.
                Hurdles[i] = new GameObject(Content.Load<Texture2D>(@"Sprites\Hurdle"));
                Hurdles[i].position = new Vector2(1500, -500);
                Hurdles[i].alive = false;
            }

            Log = new GameObject(Content.Load<Texture2D>(@"Sprites\Log"));
            Log.position = new Vector2(1500, -500);

            Rex = new GameObject(Content.Load<Texture2D>(@"Sprites\T-Rex"));
            Rex.position = new Vector2(1500, -500);

            FinishLine = new GameObject(Content.Load<Texture2D>(@"Sprites\FinishLine"));
            // The land finish line is placed at (1100, 498). The water version sits 3 pixels
            // higher, at y = 495.
            FinishLine.position = new Vector2(1100, 498);

            FinishLineWater = new GameObject(Content.Load<Texture2D>(@"Sprites\FinishLineWater"));
            FinishLineWater.position = new Vector2(1100, 495);

            //Load the life icons
            lifeIcon = new GameObject(Content.Load<Texture2D>(@"Sprites\lifeIcon"));
            // The four life icons form a two-by-two grid. x = 128 is the left column and 1092 the
            // right; y = 64 is the top row and 164 the bottom. Icons one and two share the top
            // row, and three and four share the bottom.
            lifeIcon.position = new Vector2(128f, 64f);

            lifeIcon2 = new GameObject(Content.Load<Texture2D>(@"Sprites\lifeIcon2"));
            lifeIcon2.position = new Vector2(1092f, 64f);

            lifeIcon3 = new GameObject(Content.Load<Texture2D>(@"Sprites\lifeIcon3"));
            lifeIcon3.position = new Vector2(128f, 164f);

            lifeIcon4 = new GameObject(Content.Load<Texture2D>(@"Sprites\lifeIcon4"));
            lifeIcon4.position = new Vector2(1092f, 164f);

            // The ring backs and ring fronts are loaded into two separate pools. Each loop runs to
            // its own array's length.
            for (int i = 0; i < Rings.Length; i++)
            {
                //Load the Rings
                Rings[i] = new GameObject(Content.Load<Texture2D>(@"Sprites\RingBack"));
                Rings[i].position = new Vector2(1500, -500);
                Rings[i].alive = false;
            }

            for (int i = 0; i < RingsFront.Length; i++)
            {
                //Load the Fronts of Rings
                RingsFront[i] = new GameObject(Content.Load<Texture2D>(@"Sprites\RingFront"));
                RingsFront[i].position = new Vector2(1500, -500);
                RingsFront[i].alive = false;
            }

            for (int i = 0; i < Fish.Length; i++)
            {
                //Load the Fish
                Fish[i].Load(this.Content, @"Sprites\Piranha", 2, 8);
                Fish[i].Position = new Vector2(1500, -500);
                Fish[i].alive = false;
            }

            for (int i = 0; i < FishBone.Length; i++)
            {
                //Load the Fish Bones
                FishBone[i].Load(this.Content, @"Sprites\FishBone", 2, 8);
                FishBone[i].Position = new Vector2(1500, -500);
                FishBone[i].alive = false;
            }

            for (int i = 0; i < animFireball.Length; i++)
            {
                //Load the Fireball Animation
                animFireball[i].Load(this.Content, @"Sprites\AnimThreehorn", 2, 10);
                animFireball[i].Position = new Vector2(1500, -500);
                animFireball[i].alive = false;
            }

            for (int i = 0; i < animZombie.Length; i++)
            {
                //Load the Zombie Animation
                animZombie[i].Load(this.Content, @"Sprites\AnimDeer", 2, 1);
                animZombie[i].Position = new Vector2(1500, -500);
                animZombie[i].alive = false;
            }

            //Load the collision boxes
            collisionTurtle = new GameObject(Content.Load<Texture2D>(@"Sprites\collisionTurtle"));
            // The collision images are loaded without a position. This method only provides their
            // textures.
            collisionFish = new GameObject(Content.Load<Texture2D>(@"Sprites\collisionPiranha"));

            //Load Turtle animation
            turtle.Load(this.Content, @"Sprites\Turtle", 2, 4);
            // Player one's walking and swimming animations start at the same point, (100, 400).
            // Either one can stand in for the other without a jump in position.
            turtle.Position = new Vector2(100f, 400f);

            turtleSwim.Load(this.Content, @"Sprites\TurtleSwim", 2, 4);
            turtleSwim.Position = new Vector2(100f, 400f);

            //Load other stuff for the first turtle
            turtletrip = new GameObject(Content.Load<Texture2D>(@"Sprites\Turtletrip"));
            turtlesmack = new GameObject(Content.Load<Texture2D>(@"Sprites\Turtlesmack"));

            jumping.Load(this.Content, @"Sprites\Jumping", 10, 40);
            // The jump animation copies the turtle's position, so it must come after
            // turtle.Position is set. Vector2 is a struct, so later moves of the turtle do not
            // carry over to this copy.
            jumping.Position = turtle.Position;

            shadow = new GameObject(Content.Load<Texture2D>(@"Sprites\Shadow"));
            // The shadow is offset 32 pixels right and down from the turtle. From (100, 400) that
            // gives (132, 432).
            shadow.position = turtle.Position + new Vector2(32f, 32f);

            turtle2.Load(this.Content, @"Sprites\Turtle2", 2, 4);
            // Player two starts 50 pixels below player one, at y = 450. Its shadow therefore lands
            // at (132, 482).
            turtle2.Position = new Vector2(100f, 450f);

            turtle2Swim.Load(this.Content, @"Sprites\Turtle2Swim", 2, 4);
            turtle2Swim.Position = new Vector2(100f, 450f);

            //Load other stuff for the second turtle
            turtle2trip = new GameObject(Content.Load<Texture2D>(@"Sprites\Turtle2trip"));
            turtle2smack = new GameObject(Content.Load<Texture2D>(@"Sprites\Turtle2smack"));

            jumping2.Load(this.Content, @"Sprites\Jumping2", 10, 40);
            jumping2.Position = turtle2.Position;

            shadow2 = new GameObject(Content.Load<Texture2D>(@"Sprites\Shadow"));
            shadow2.position = turtle2.Position + new Vector2(32f, 32f);

            turtle3.Load(this.Content, @"Sprites\Turtle3", 2, 4);
            // The starting rows are not in player order. Player three is at y = 350, then player
            // one at 400, player two at 450 and player four at 500. Each shadow sits 32 pixels
            // right and down from its turtle.
            turtle3.Position = new Vector2(100f, 350f);

            turtle3Swim.Load(this.Content, @"Sprites\Turtle3Swim", 2, 4);
            turtle3Swim.Position = new Vector2(100f, 350f);

            //Load other stuff for the third turtle
            turtle3trip = new GameObject(Content.Load<Texture2D>(@"Sprites\Turtle3trip"));
            turtle3smack = new GameObject(Content.Load<Texture2D>(@"Sprites\Turtle3smack"));

            jumping3.Load(this.Content, @"Sprites\Jumping3", 10, 40);
            jumping3.Position = turtle3.Position;

            shadow3 = new GameObject(Content.Load<Texture2D>(@"Sprites\Shadow"));
            shadow3.position = turtle3.Position + new Vector2(32f, 32f);

            turtle4.Load(this.Content, @"Sprites\Turtle4", 2, 4);
            turtle4.Position = new Vector2(100f, 500f);

            turtle4Swim.Load(this.Content, @"Sprites\Turtle4Swim", 2, 4);
            turtle4Swim.Position = new Vector2(100f, 500f);

            //Load other stuff for the fourth turtle
            turtle4trip = new GameObject(Content.Load<Texture2D>(@"Sprites\Turtle4trip"));
            turtle4smack = new GameObject(Content.Load<Texture2D>(@"Sprites\Turtle4smack"));

            jumping4.Load(this.Content, @"Sprites\Jumping4", 10, 40);
            jumping4.Position = turtle4.Position;

            shadow4 = new GameObject(Content.Load<Texture2D>(@"Sprites\Shadow"));
            shadow4.position = turtle4.Position + new Vector2(32f, 32f);

            //Load the selector
            selector.Load(this.Content, @"Sprites\selector", 2, 4);
            // The selector starts exactly on posMapLevel1, without the half-texture offset that
            // the level icons receive.
            selector.Position = posMapLevel1;

            //Load the font
            font = Content.Load<SpriteFont>(@"Fonts\GameFont");

            //Load the sounds and music
            musicMap = Content.Load<SoundEffect>(@"Sounds\musicMap");
            // CreateInstance wraps the effect in a SoundEffectInstance. Unlike a one-shot
            // SoundEffect.Play, the instance can loop and can be stopped or have its volume
            // changed. The map and menu music keep full volume.
            instMusicMap = musicMap.CreateInstance();
            instMusicMap.IsLooped = true;
            musicMenu = Content.Load<SoundEffect>(@"Sounds\musicMenu");
            instMusicMenu = musicMenu.CreateInstance();
            instMusicMenu.IsLooped = true;
            music = Content.Load<SoundEffect>(@"Sounds\musicLevel1");
            instMusic = music.CreateInstance();
            instMusic.IsLooped = true;
            // The level music instances are set to half volume (0.5 on the 0 to 1 scale), which
            // leaves the sound effects louder by comparison.
            instMusic.Volume = .5f;
            music2 = Content.Load<SoundEffect>(@"Sounds\musicLevel3");
            instMusic2 = music2.CreateInstance();
            instMusic2.IsLooped = true;
            instMusic2.Volume = .5f;
            music3 = Content.Load<SoundEffect>(@"Sounds\musicLevel5");
            instMusic3 = music3.CreateInstance();
            instMusic3.IsLooped = true;
            instMusic3.Volume = .5f;
            music4 = Content.Load<SoundEffect>(@"Sounds\musicLevelWater");
            instMusic4 = music4.CreateInstance();
            instMusic4.IsLooped = true;
            instMusic4.Volume = .5f;
            music5 = Content.Load<SoundEffect>(@"Sounds\musicLevelWater");
            instMusic5 = music5.CreateInstance();
            instMusic5.IsLooped = true;
            instMusic5.Volume = .5f;
            // These effects are kept as plain SoundEffect objects with no instance. Each play is a
            // fire-and-forget call.
            soundStart = Content.Load<SoundEffect>(@"Sounds\soundStart");
            soundSelect = Content.Load<SoundEffect>(@"Sounds\soundSelect");
            soundBuzz = Content.Load<SoundEffect>(@"Sounds\soundBuzz");
            soundJump = Content.Load<SoundEffect>(@"Sounds\soundJump");
            soundJumpp1 = Content.Load<SoundEffect>(@"Sounds\soundJumpp1");
            soundJumpp2 = Content.Load<SoundEffect>(@"Sounds\soundJumpp2");
            soundJumpp3 = Content.Load<SoundEffect>(@"Sounds\soundJumpp3");
            soundJumpp4 = Content.Load<SoundEffect>(@"Sounds\soundJumpp4");
            soundJumpp5 = Content.Load<SoundEffect>(@"Sounds\soundJumpp5");
            soundCollide = Content.Load<SoundEffect>(@"Sounds\soundCollide");
            soundSpeedUp = Content.Load<SoundEffect>(@"Sounds\soundSpeedUp");
            soundFinishRunning = Content.Load<SoundEffect>(@"Sounds\soundFinishRunning");
            soundFinishSplashing = Content.Load<SoundEffect>(@"Sounds\soundFinishSplashing");
            soundCrowdCheering = Content.Load<SoundEffect>(@"Sounds\soundCrowdCheering");
            soundHTGO = Content.Load<SoundEffect>(@"Sounds\soundHTGO");
            soundGameOver = Content.Load<SoundEffect>(@"Sounds\soundGameOver");
            soundHalfway = Content.Load<SoundEffect>(@"Sounds\soundHalfway");
            soundLevelComplete = Content.Load<SoundEffect>(@"Sounds\soundLevelComplete");

            soundMenuAnnounce = Content.Load<SoundEffect>(@"Sounds\soundMenuAnnounce");
            // The announcement gets its own instance, with looping turned off. Each Play on it
            // runs the clip once.
            instMenuAnnounce = soundMenuAnnounce.CreateInstance();
            instMenuAnnounce.IsLooped = false;

            soundCantGo = Content.Load<SoundEffect>(@"Sounds\soundCantGo");
            soundKMOn = Content.Load<SoundEffect>(@"Sounds\soundKMOn");
            soundKMOff = Content.Load<SoundEffect>(@"Sounds\soundKMOff");

            // The rectangle covers the whole viewport from (0, 0). It is captured once at load
            // time, so later viewport changes are not reflected in it unless something recomputes
            // it.
            viewportRect = new Rectangle(0, 0, graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);

            // The base Game.LoadContent is called last, after every field above has been assigned.
            base.LoadContent();
        }
    }
}
