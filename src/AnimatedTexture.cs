using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Hurdle_Turtle_2
{
    /// <summary>
    /// An animation: a strip of equal frames side by side, played at a number of frames per second.
    /// </summary>
    public class AnimatedTexture
    {
        public Vector2 Position;
        public bool alive;
        public bool large;
        public bool swimdirection;

        Texture2D texture;
        int frameCount;
        int frame;
        float timePerFrame;
        float totalElapsed;
        Vector2 origin;
        float rotation, scale, depth;

        public AnimatedTexture(Vector2 origin, float rotation, float scale, float depth)
        {
            this.origin = origin;
            this.rotation = rotation;
            this.scale = scale;
            this.depth = depth;
        }

        /// <summary>
        /// Must run before UpdateFrame or DrawFrame, which read the texture and frameCount set
        /// here. It restarts the animation at frame 0.
        /// </summary>
        public void Load(ContentManager content, string asset, int frameCount, int framesPerSec)
        {
            this.frameCount = frameCount;
            texture = content.Load<Texture2D>(asset);
            // 8 frames per second gives 0.125 seconds per frame.
            timePerFrame = 1.0f / framesPerSec;
            frame = 0;
            totalElapsed = 0;
        }

        // Moves to the next frame once a frame's time has gone by.
        public void UpdateFrame(float elapsed)
        {
            totalElapsed += elapsed;
            // Advances at most one frame per call, and the leftover time carries over. After the
            // last frame it wraps back to 0.
            if (totalElapsed > timePerFrame)
            {
                frame = (frame + 1) % frameCount;
                totalElapsed -= timePerFrame;
            }
        }

        public void DrawFrame(SpriteBatch batch, Vector2 screenPos)
        {
            DrawFrame(batch, screenPos, scale, false);
        }

        // Draws the current frame at screenPos and this scale, in black when drawBlack is set.
        public void DrawFrame(SpriteBatch batch, Vector2 screenPos, float scale, bool drawBlack)
        {
            // A 256-wide strip of 4 frames gives 64-pixel frames, with frame 2 starting at x 128.
            int frameWidth = texture.Width / frameCount;
            Rectangle sourcerect = new Rectangle(frameWidth * frame, 0, frameWidth, texture.Height);
            batch.Draw(texture, screenPos, sourcerect, drawBlack ? Color.Black : Color.White, rotation, origin, scale, SpriteEffects.None, depth);
        }
    }
}
