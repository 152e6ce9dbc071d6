using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Hurdle_Turtle_2
{
    /// <summary>
    /// A still sprite: a screen, a wall, a hurdle, a ring. Drawn about its centre, so position is the sprite's middle.
    /// </summary>
    public class GameObject
    {
        public Texture2D sprite;
        public Vector2 position;
        public float rotation;
        public Vector2 center;
        public bool alive;
        public bool large;
        public bool scoredFrom, scoredFrom2, scoredFrom3, scoredFrom4;

        public GameObject(Texture2D loadedTexture)
        {
            sprite = loadedTexture;
            // The halves are integers: a sprite 65 pixels wide gets centre x 32, not 32.5. A null
            // texture throws here.
            center = new Vector2(sprite.Width / 2, sprite.Height / 2);
        }
    }
}
