using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Hurdle_Turtle_2
{
    public static class SpriteBatchExtensions
    {
        /// <summary>
        /// Draws the text centred across the screen's width, at height y.
        /// </summary>
        public static void DrawStringCentered(this SpriteBatch spriteBatch, SpriteFont font, string text, int y, Color color)
        {
            // For a viewport 1280 wide and text 200 wide, x is 540. Text wider than the viewport
            // gets a negative x.
            float x = (spriteBatch.GraphicsDevice.Viewport.Width - font.MeasureString(text).X) / 2;
            spriteBatch.DrawString(font, text, new Vector2(x, y), color);
        }
    }
}
