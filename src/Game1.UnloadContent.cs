/*
 * Unloads game content by deferring entirely to the base Game implementation.
 */
using Microsoft.Xna.Framework;

namespace Hurdle_Turtle_2
{
    public partial class Game1 : Game
    {
        protected override void UnloadContent()
        {
            base.UnloadContent();
        }
    }
}
