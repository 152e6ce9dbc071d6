/*
 * Runs the obstacle side of the running and swimming stages and adds a helper that opens a storage
 * container synchronously. The generate methods count down countGenerate; each time it reaches
 * zero they reset it to topGenerate, bump countObstacles, choose an obstacle kind and place it at
 * X 1350 in the next slot of a four-slot ring buffer (slots 0 to 3). The incrementSpeed methods
 * read countObstacles against per-level thresholds and rewrite speedFactor, footspeed, topGenerate
 * and topMeter, so a faster spawn cadence feeds back into the next countdown reset. The move
 * methods shift every obstacle left by 6 * speedFactor per call, slide the "faster" banner across,
 * and carry a tripped or smacked turtle off screen until it respawns with one life fewer.
 */
using System;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace Hurdle_Turtle_2
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Blocks the calling thread until the storage device finishes opening the named container,
        /// so it should not be called where a stall matters; the container is returned and the wait
        /// handle is released before returning.
        /// </summary>
        static StorageContainer OpenContainer(StorageDevice storageDevice,
                                      string saveGameName)
        {
            // Begin the process of obtaining the container.
            IAsyncResult op = storageDevice.BeginOpenContainer(saveGameName,
                                                               null, null);

            // Wait for the process of obtaining the container to complete. 
            // Call EndOpenContainer when the wait period is complete. 
            op.AsyncWaitHandle.WaitOne();
            StorageContainer container = storageDevice.EndOpenContainer(op);

            // Close the wait handle that was created.
            op.AsyncWaitHandle.Close();

            // Return the newly created container.
            return container;
        }

        /// <summary>
        /// Raises running difficulty in steps keyed on level and the running obstacle count; counts
        /// between thresholds match no case and leave the values unchanged. Each step adds 0.5 to
        /// speedFactor (1.5 up to 4.5) and 0.01 to footspeed, and lowers topGenerate, which keeps
        /// spawn spacing near 650 to 675 px: 9 px per move times 75 calls gives 675, 12 times 56
        /// gives 672, 27 times 24 gives 648.
        /// </summary>
        private void incrementSpeed()
        {
            // Level 1 thresholds are spread out (15, 25, 35, 75, 125, 200, 300 obstacles), so the
            // late speed-ups arrive far apart.
            if (level == 1)
            {
                // countObstacles only changes inside the generate methods, so each case stays
                // selected for the whole countdown that follows that spawn.
                switch (countObstacles)
                {
                    case 15:
                        speedFactor = 1.5f;
                        footspeed = 0.01f;
                        topGenerate = 75;
                        topMeter = 75;
                        // topGenerate has just taken its new value while countGenerate still
                        // counts down from the old one, so if this runs each frame while
                        // countObstacles sits on the threshold the test matches once, as the
                        // countdown passes the new value (for example 75 on the way down from a
                        // larger value). Setting X to -300 restarts the banner, which
                        // moveObstacles then moves 15 px per call and reaches exactly 0 after 20
                        // calls, firing the speed-up sound.
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 25:
                        speedFactor = 2f;
                        footspeed = 0.02f;
                        topGenerate = 56;
                        topMeter = 56;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 35:
                        speedFactor = 2.5f;
                        footspeed = 0.03f;
                        topGenerate = 45;
                        topMeter = 45;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 75:
                        speedFactor = 3f;
                        footspeed = 0.04f;
                        topGenerate = 37;
                        topMeter = 37;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 125:
                        speedFactor = 3.5f;
                        footspeed = 0.05f;
                        topGenerate = 31;
                        topMeter = 31;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 200:
                        speedFactor = 4f;
                        footspeed = 0.06f;
                        topGenerate = 27;
                        topMeter = 27;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 300:
                        speedFactor = 4.5f;
                        footspeed = 0.07f;
                        topGenerate = 24;
                        topMeter = 24;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;
                }
            }
            // Level 2 thresholds sit 15 obstacles apart after the first step at 10, reaching the
            // top speed at 100.
            if (level == 2)
            {
                switch (countObstacles)
                {
                    case 10:
                        speedFactor = 1.5f;
                        footspeed = 0.01f;
                        topGenerate = 75;
                        topMeter = 75;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 25:
                        speedFactor = 2f;
                        footspeed = 0.02f;
                        topGenerate = 56;
                        topMeter = 56;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 40:
                        speedFactor = 2.5f;
                        footspeed = 0.03f;
                        topGenerate = 45;
                        topMeter = 45;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 55:
                        speedFactor = 3f;
                        footspeed = 0.04f;
                        topGenerate = 37;
                        topMeter = 37;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 70:
                        speedFactor = 3.5f;
                        footspeed = 0.05f;
                        topGenerate = 31;
                        topMeter = 31;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 85:
                        speedFactor = 4f;
                        footspeed = 0.06f;
                        topGenerate = 27;
                        topMeter = 27;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 100:
                        speedFactor = 4.5f;
                        footspeed = 0.07f;
                        topGenerate = 24;
                        topMeter = 24;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;
                }
            }
            
            // Level 3 thresholds sit 10 obstacles apart, so the top speed of 4.5 arrives at 70
            // obstacles.
            if (level == 3)
            {
                switch (countObstacles)
                {
                    case 10:
                        speedFactor = 1.5f;
                        footspeed = 0.01f;
                        topGenerate = 75;
                        topMeter = 75;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 20:
                        speedFactor = 2f;
                        footspeed = 0.02f;
                        topGenerate = 56;
                        topMeter = 56;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 30:
                        speedFactor = 2.5f;
                        footspeed = 0.03f;
                        topGenerate = 45;
                        topMeter = 45;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 40:
                        speedFactor = 3f;
                        footspeed = 0.04f;
                        topGenerate = 37;
                        topMeter = 37;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 50:
                        speedFactor = 3.5f;
                        footspeed = 0.05f;
                        topGenerate = 31;
                        topMeter = 31;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 60:
                        speedFactor = 4f;
                        footspeed = 0.06f;
                        topGenerate = 27;
                        topMeter = 27;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 70:
                        speedFactor = 4.5f;
                        footspeed = 0.07f;
                        topGenerate = 24;
                        topMeter = 24;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;
                }
            }
            
            
        }

        /// <summary>
        /// Swimming-stage speed table; it is keyed on level, not levelSwimming, and its thresholds
        /// and values match incrementSpeed case for case, so the same cadence arithmetic and banner
        /// trigger apply.
        /// </summary>
        private void incrementSpeedSwim()
        {
            if (level == 1)
            {
                switch (countObstacles)
                {
                    case 15:
                        speedFactor = 1.5f;
                        footspeed = 0.01f;
                        topGenerate = 75;
                        topMeter = 75;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 25:
                        speedFactor = 2f;
                        footspeed = 0.02f;
                        topGenerate = 56;
                        topMeter = 56;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 35:
                        speedFactor = 2.5f;
                        footspeed = 0.03f;
                        topGenerate = 45;
                        topMeter = 45;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 75:
                        speedFactor = 3f;
                        footspeed = 0.04f;
                        topGenerate = 37;
                        topMeter = 37;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 125:
                        speedFactor = 3.5f;
                        footspeed = 0.05f;
                        topGenerate = 31;
                        topMeter = 31;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 200:
                        speedFactor = 4f;
                        footspeed = 0.06f;
                        topGenerate = 27;
                        topMeter = 27;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 300:
                        speedFactor = 4.5f;
                        footspeed = 0.07f;
                        topGenerate = 24;
                        topMeter = 24;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;
                }
            }
            if (level == 2)
            {
                switch (countObstacles)
                {
                    case 10:
                        speedFactor = 1.5f;
                        footspeed = 0.01f;
                        topGenerate = 75;
                        topMeter = 75;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 25:
                        speedFactor = 2f;
                        footspeed = 0.02f;
                        topGenerate = 56;
                        topMeter = 56;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 40:
                        speedFactor = 2.5f;
                        footspeed = 0.03f;
                        topGenerate = 45;
                        topMeter = 45;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 55:
                        speedFactor = 3f;
                        footspeed = 0.04f;
                        topGenerate = 37;
                        topMeter = 37;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 70:
                        speedFactor = 3.5f;
                        footspeed = 0.05f;
                        topGenerate = 31;
                        topMeter = 31;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 85:
                        speedFactor = 4f;
                        footspeed = 0.06f;
                        topGenerate = 27;
                        topMeter = 27;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 100:
                        speedFactor = 4.5f;
                        footspeed = 0.07f;
                        topGenerate = 24;
                        topMeter = 24;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;
                }
            }

            if (level == 3)
            {
                switch (countObstacles)
                {
                    case 10:
                        speedFactor = 1.5f;
                        footspeed = 0.01f;
                        topGenerate = 75;
                        topMeter = 75;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 20:
                        speedFactor = 2f;
                        footspeed = 0.02f;
                        topGenerate = 56;
                        topMeter = 56;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 30:
                        speedFactor = 2.5f;
                        footspeed = 0.03f;
                        topGenerate = 45;
                        topMeter = 45;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 40:
                        speedFactor = 3f;
                        footspeed = 0.04f;
                        topGenerate = 37;
                        topMeter = 37;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 50:
                        speedFactor = 3.5f;
                        footspeed = 0.05f;
                        topGenerate = 31;
                        topMeter = 31;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 60:
                        speedFactor = 4f;
                        footspeed = 0.06f;
                        topGenerate = 27;
                        topMeter = 27;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;

                    case 70:
                        speedFactor = 4.5f;
                        footspeed = 0.07f;
                        topGenerate = 24;
                        topMeter = 24;
                        if (countGenerate == topGenerate) bannerFaster.position.X = -300;
                        break;
                }
            }
        }

        /// <summary>
        /// Spawns at most one running obstacle per call, and only when the countdown hits zero and
        /// the level is not finished.
        /// </summary>
        private void generateObstacle()
        {
            if (!flagLevelFinished)
            {
                // The countdown is decremented before the test, so with topGenerate 75 a spawn
                // happens on every 75th call.
                countGenerate--;
                if (countGenerate == 0)
                {
                    countGenerate = topGenerate;
                    countObstacles++;
                    // countObstacles was just incremented, so on levels 1 and 2 the first five
                    // spawns (counts 1 to 5) are always hurdles.
                    if (countObstacles < 6 && (level == 1 || level == 2))
                    {
                        countObType = 3;
                    }
                    else
                    {
                        // Next(1, 4) yields 1, 2 or 3 with equal odds: top wall, wall or hurdle.
                        countObType = rand.Next(1, 4);
                    }
                    switch (countObType)
                    {
                        case 1:
                            // Next(0, 2) yields 0 or 1, which converts to false or true, so size
                            // is a coin flip.
                            TopWalls[countTopWall].large = System.Convert.ToBoolean(rand.Next(0, 2));
                            // On level 1 the first ten obstacles are forced large.
                            if (countObstacles < 11 && level == 1) TopWalls[countTopWall].large = true;
                            int lane1 = 1;
                            // Small obstacles may start in any of the four lanes; the large branch
                            // folds lane 2 into 1 and lane 4 into 3, so a large wall lands in lane
                            // 1 or 3 with even odds.
                            if (TopWalls[countTopWall].large == false) lane1 = rand.Next(1, 5);
                            else if (TopWalls[countTopWall].large == true)
                            {
                                lane1 = rand.Next(1, 5);
                                if (lane1 == 2) lane1 = 1;
                                if (lane1 == 4) lane1 = 3;
                            }
                            // Every case writes the chosen lane's wall Y at X 1350 and then
                            // advances the slot index, wrapping after 3, so the fifth top wall
                            // overwrites slot 0.
                            switch (lane1)
                            {                                
                                case 1:
                                    TopWalls[countTopWall].position = new Vector2(1350, coordLane1YWall);
                                    countTopWall += 1;
                                    if (countTopWall > 3) countTopWall = 0;
                                    break;
                                case 2:
                                    TopWalls[countTopWall].position = new Vector2(1350, coordLane2YWall);
                                    countTopWall += 1;
                                    if (countTopWall > 3) countTopWall = 0;
                                    break;
                                case 3:
                                    TopWalls[countTopWall].position = new Vector2(1350, coordLane3YWall);
                                    countTopWall += 1;
                                    if (countTopWall > 3) countTopWall = 0;
                                    break;
                                case 4:
                                    TopWalls[countTopWall].position = new Vector2(1350, coordLane4YWall);
                                    countTopWall += 1;
                                    if (countTopWall > 3) countTopWall = 0;
                                    break;
                            }
                            break;
                        case 2:
                            // Same size and lane rules as the top-wall branch, applied to the
                            // separate Walls pool and its own slot index.
                            Walls[countWall].large = System.Convert.ToBoolean(rand.Next(0, 2));
                            if (countObstacles < 11 && level == 1) Walls[countWall].large = true;
                            int lane2 = 1;
                            if (Walls[countWall].large == false) lane2 = rand.Next(1, 5);
                            else if (Walls[countWall].large == true)
                            {
                                lane2 = rand.Next(1, 5);
                                if (lane2 == 2) lane2 = 1;
                                if (lane2 == 4) lane2 = 3;
                            }
                            switch (lane2)
                            {
                                case 1:
                                    Walls[countWall].position = new Vector2(1350, coordLane1YWall);
                                    countWall += 1;
                                    if (countWall > 3) countWall = 0;
                                    break;
                                case 2:
                                    Walls[countWall].position = new Vector2(1350, coordLane2YWall);
                                    countWall += 1;
                                    if (countWall > 3) countWall = 0;
                                    break;
                                case 3:
                                    Walls[countWall].position = new Vector2(1350, coordLane3YWall);
                                    countWall += 1;
                                    if (countWall > 3) countWall = 0;
                                    break;
                                case 4:
                                    Walls[countWall].position = new Vector2(1350, coordLane4YWall);
                                    countWall += 1;
                                    if (countWall > 3) countWall = 0;
                                    break;
                            }
                            break;
                        case 3:
                            // Hurdles use their own size rules: level 1 forces large for the first
                            // ten obstacles and level 2 for the first five.
                            Hurdles[countHurdle].large = System.Convert.ToBoolean(rand.Next(0, 2));
                            if (countObstacles < 11 && level == 1) Hurdles[countHurdle].large = true;
                            if (countObstacles < 6 && level == 2) Hurdles[countHurdle].large = true;
                            int lane3 = 1;
                            // The slot is reused, so the four per-player scored flags are cleared
                            // here; otherwise a player who had already scored from the old hurdle
                            // could not score from this one.
                            Hurdles[countHurdle].scoredFrom = false;
                            Hurdles[countHurdle].scoredFrom2 = false;
                            Hurdles[countHurdle].scoredFrom3 = false;
                            Hurdles[countHurdle].scoredFrom4 = false;
                            if (Hurdles[countHurdle].large == false) lane3 = rand.Next(1, 5);
                            else if (Hurdles[countHurdle].large == true)
                            {
                                // Large hurdles are always placed in lane 2.
                                lane3 = 2;
                            }
                            switch (lane3)
                            {
                                case 1:
                                    Hurdles[countHurdle].position = new Vector2(1350, coordLane1YHurdle);
                                    countHurdle += 1;
                                    if (countHurdle > 3) countHurdle = 0;
                                    break;
                                case 2:
                                    Hurdles[countHurdle].position = new Vector2(1350, coordLane2YHurdle);
                                    // A large hurdle in lane 2 is pushed 10 px lower than the
                                    // lane's usual hurdle Y; small lane-2 hurdles keep the plain
                                    // value.
                                    if (Hurdles[countHurdle].large == true) Hurdles[countHurdle].position.Y += 10;
                                    countHurdle += 1;
                                    if (countHurdle > 3) countHurdle = 0;
                                    break;
                                case 3:
                                    Hurdles[countHurdle].position = new Vector2(1350, coordLane3YHurdle);
                                    countHurdle += 1;
                                    if (countHurdle > 3) countHurdle = 0;
                                    break;
                                case 4:
                                    Hurdles[countHurdle].position = new Vector2(1350, coordLane4YHurdle);
                                    countHurdle += 1;
                                    if (countHurdle > 3) countHurdle = 0;
                                    break;
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Swimming counterpart of generateObstacle, sharing countGenerate, topGenerate and
        /// countObstacles but producing fish and rings.
        /// </summary>
        private void generateObstacleSwim()
        {
            if (!flagLevelFinished)
            {
                countGenerate--;
                if (countGenerate == 0)
                {
                    countGenerate = topGenerate;
                    countObstacles++;
                    // On swimming level 1 the first five spawns are always rings.
                    if (countObstacles < 6 && levelSwimming == 1)
                    {
                        countObType = 2;
                    }
                    else
                    {
                        // Next(1, 11) yields 1 to 10; values 1 to 3 become a ring (type 2) and 4
                        // to 10 a fish (type 1), giving roughly 30% rings and 70% fish.
                        countObType = rand.Next(1, 11);
                        if (countObType < 4) countObType = 2;
                        else if (countObType > 3) countObType = 1;
                    }
                    switch (countObType)
                    {
                        case 1:
                            // Fish size is a coin flip on swimming level 1 and always small on
                            // level 2; on any other levelSwimming the slot keeps whatever size it
                            // had.
                            if (levelSwimming == 1) Fish[countFish].large = System.Convert.ToBoolean(rand.Next(0, 2));
                            if (levelSwimming == 2) Fish[countFish].large = false;
                            // Y is drawn from posTopSwimmingBoundary up to 599, since the upper
                            // bound of Next is exclusive.
                            Fish[countFish].Position = new Vector2(1350, rand.Next(posTopSwimmingBoundary, 600));
                            // A large fish drawn above Y 451 is snapped to the top boundary, so
                            // large fish appear either at the top or at Y 451 to 599.
                            if (Fish[countFish].large && Fish[countFish].Position.Y < 451) Fish[countFish].Position.Y = posTopSwimmingBoundary;
                            countFish += 1;
                            if (countFish > 3) countFish = 0;                           
                            break;
                        case 2:
                            // Ring Y is drawn from 0 to 599, and any value below 325 is replaced
                            // by 225; for example a draw of 100 ends at 225 while 400 stays 400,
                            // so about 54% of rings sit at 225.
                            Rings[countRings].position = new Vector2(1350, rand.Next(0, 600));
                            if (Rings[countRings].position.Y < 325)
                            {
                                Rings[countRings].position.Y = 225;
                            }
                            // RingsFront shares the slot index with Rings and is given the same
                            // position, so both layers of a ring start together; moveObstaclesSwim
                            // then moves them by the same amount.
                            RingsFront[countRings].position = Rings[countRings].position;
                            // The four per-player scored flags are cleared because the ring slot
                            // is reused.
                            Rings[countRings].scoredFrom = false;
                            Rings[countRings].scoredFrom2 = false;
                            Rings[countRings].scoredFrom3 = false;
                            Rings[countRings].scoredFrom4 = false;
                            countRings += 1;
                            if (countRings > 3) countRings = 0;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Scrolls all running obstacles and handles the banner and any knocked-down turtles; every
        /// shift uses 6 * speedFactor, so at speedFactor 2 everything moves 12 px per call.
        /// </summary>
        private void moveObstacles()
        {
            // Every slot is moved, including ones already off screen, until the generator reuses
            // them.
            for (int i = 0; i < Walls.Length; i++)
            {
                Walls[i].position.X -= 6 * speedFactor;
            }

            for (int i = 0; i < TopWalls.Length; i++)
            {
                TopWalls[i].position.X -= 6 * speedFactor;
            }

            for (int i = 0; i < Hurdles.Length; i++)
            {
                Hurdles[i].position.X -= 6 * speedFactor;
            }

            // The banner keeps moving right by 15 px per call until it reaches 2000 and then stays
            // parked there until incrementSpeed resets it to -300.
            if (bannerFaster.position.X < 2000)
            {
                bannerFaster.position.X += 15;
            }

            // From -300 in steps of 15 the banner lands on exactly 0, so this exact comparison
            // fires the sound once per banner pass.
            if (bannerFaster.position.X == 0) soundSpeedUp.Play(0.5f, 0f, 0f);

            // A tripped or smacked turtle and its shadow scroll left with the obstacles; once the
            // turtle is past X -500 the player's jump and fall state is cleared, the turtle
            // becomes invincible, one life is taken and it respawns at X 100.
            if (flagtrip || flagsmack)
            {
                turtle.Position.X -= 6 * speedFactor;
                shadow.position.X -= 6 * speedFactor;
                if (turtle.Position.X < -500)
                {
                    flagtrip = false;
                    flagsmack = false;
                    flagJumping = false;
                    countJump = 0;
                    flagFalling = false;
                    flagInvinsible = true;
                    lives -= 1;
                    // Player 1 respawns at Y 400 while players 2 to 4 respawn at Y 450; the shadow
                    // is placed 32 px right and down of the turtle.
                    turtle.Position = new Vector2(100, 400);
                    shadow.position = turtle.Position + new Vector2(32, 32);
                }
            }
            
            // The blocks for players 2, 3 and 4 repeat the same rule with their own numbered
            // flags, counters, lives and sprites.
            if (flagtrip2 || flagsmack2)
            {
                turtle2.Position.X -= 6 * speedFactor;
                shadow2.position.X -= 6 * speedFactor;
                if (turtle2.Position.X < -500)
                {
                    flagtrip2 = false;
                    flagsmack2 = false;
                    flagJumping2 = false;
                    countJump2 = 0;
                    flagFalling2 = false;
                    flagInvinsible2 = true;
                    lives2 -= 1;
                    turtle2.Position = new Vector2(100, 450);
                    shadow2.position = turtle2.Position + new Vector2(32, 32);
                }
            }
            
            if (flagtrip3 || flagsmack3)
            {
                turtle3.Position.X -= 6 * speedFactor;
                shadow3.position.X -= 6 * speedFactor;
                if (turtle3.Position.X < -500)
                {
                    flagtrip3 = false;
                    flagsmack3 = false;
                    flagJumping3 = false;
                    countJump3 = 0;
                    flagFalling3 = false;
                    flagInvinsible3 = true;
                    lives3 -= 1;
                    turtle3.Position = new Vector2(100, 450);
                    shadow3.position = turtle3.Position + new Vector2(32, 32);
                }
            }
            
            if (flagtrip4 || flagsmack4)
            {
                turtle4.Position.X -= 6 * speedFactor;
                shadow4.position.X -= 6 * speedFactor;
                if (turtle4.Position.X < -500)
                {
                    flagtrip4 = false;
                    flagsmack4 = false;
                    flagJumping4 = false;
                    countJump4 = 0;
                    flagFalling4 = false;
                    flagInvinsible4 = true;
                    lives4 -= 1;
                    turtle4.Position = new Vector2(100, 450);
                    shadow4.position = turtle4.Position + new Vector2(32, 32);
                }
            }
        }

        /// <summary>
        /// Swimming counterpart of moveObstacles; it reuses the same banner, flags, lives and
        /// shadows but moves the turtleSwim sprites instead of the running ones.
        /// </summary>
        private void moveObstaclesSwim()
        {
            if (bannerFaster.position.X < 2000)
            {
                bannerFaster.position.X += 15;
            }

            // Same banner arithmetic as in moveObstacles: 20 steps of 15 px from -300 land exactly
            // on 0.
            if (bannerFaster.position.X == 0) soundSpeedUp.Play(0.5f, 0f, 0f);

            // Rings and RingsFront are indexed together, so RingsFront needs at least as many
            // slots as Rings.
            for (int i = 0; i < Rings.Length; i++)
            {
                Rings[i].position.X -= 6 * speedFactor;
                RingsFront[i].position.X -= 6 * speedFactor;
            }

            for (int i = 0; i < Fish.Length; i++)
            {
                Fish[i].Position.X -= 6 * speedFactor;
                // On swimming level 2 each fish also bobs vertically by 3 px per call, turning
                // upward once Y reaches 600 and downward once it reaches posTopSwimmingBoundary.
                if (levelSwimming == 2)
                {
                    // swimdirection false means Y increases (moving down the screen); a fish at Y
                    // 0 or above the top of the screen is not moved vertically.
                    if (Fish[i].swimdirection == false)
                    {
                        if (Fish[i].Position.Y > 0)
                        {
                            Fish[i].Position.Y += 3;
                            if (Fish[i].Position.Y >= 600) Fish[i].swimdirection = true;
                        }
                    }
                    else if (Fish[i].swimdirection == true)
                    {
                        if (Fish[i].Position.Y > 0)
                        {
                            Fish[i].Position.Y -= 3;
                            if (Fish[i].Position.Y <= posTopSwimmingBoundary) Fish[i].swimdirection = false;
                        }
                    }
                }
            }

            // Knocked-down swimmers are handled the same way as on the running track: drift off
            // with the scroll, then reset state, lose a life and respawn at X 100.
            if (flagtrip || flagsmack)
            {
                turtleSwim.Position.X -= 6 * speedFactor;
                shadow.position.X -= 6 * speedFactor;
                if (turtleSwim.Position.X < -500)
                {
                    flagtrip = false;
                    flagsmack = false;
                    flagJumping = false;
                    countJump = 0;
                    flagFalling = false;
                    flagInvinsible = true;
                    lives -= 1;
                    // Player 1 respawns at Y 400 and the others at Y 450, with the shared shadow
                    // placed 32 px right and down of the swimmer.
                    turtleSwim.Position = new Vector2(100, 400);
                    shadow.position = turtleSwim.Position + new Vector2(32, 32);
                }
            }

            if (flagtrip2 || flagsmack2)
            {
                turtle2Swim.Position.X -= 6 * speedFactor;
                shadow2.position.X -= 6 * speedFactor;
                if (turtle2Swim.Position.X < -500)
                {
                    flagtrip2 = false;
                    flagsmack2 = false;
                    flagJumping2 = false;
                    countJump2 = 0;
                    flagFalling2 = false;
                    flagInvinsible2 = true;
                    lives2 -= 1;
                    turtle2Swim.Position = new Vector2(100, 450);
                    shadow2.position = turtle2Swim.Position + new Vector2(32, 32);
                }
            }

            if (flagtrip3 || flagsmack3)
            {
                turtle3Swim.Position.X -= 6 * speedFactor;
                shadow3.position.X -= 6 * speedFactor;
                if (turtle3Swim.Position.X < -500)
                {
                    flagtrip3 = false;
                    flagsmack3 = false;
                    flagJumping3 = false;
                    countJump3 = 0;
                    flagFalling3 = false;
                    flagInvinsible3 = true;
                    lives3 -= 1;
                    turtle3Swim.Position = new Vector2(100, 450);
                    shadow3.position = turtle3Swim.Position + new Vector2(32, 32);
                }
            }

            if (flagtrip4 || flagsmack4)
            {
                turtle4Swim.Position.X -= 6 * speedFactor;
                shadow4.position.X -= 6 * speedFactor;
                if (turtle4Swim.Position.X < -500)
                {
                    flagtrip4 = false;
                    flagsmack4 = false;
                    flagJumping4 = false;
                    countJump4 = 0;
                    flagFalling4 = false;
                    flagInvinsible4 = true;
                    lives4 -= 1;
                    turtle4Swim.Position = new Vector2(100, 450);
                    shadow4.position = turtle4Swim.Position + new Vector2(32, 32);
                }
            }
        }
    }
}
