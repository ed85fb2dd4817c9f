/*
 * Draws a solid-coloured rectangle at a fixed position and size; the rectangle is built once here
 * from the position and size, truncated to whole pixels.
 */
namespace Prototyping
{
    using Microsoft.Xna.Framework;

    public class Background : GameObject
    {
        public Background(int x, int y, int sizeX, int sizeY, Color color)
        {
            this.position.X = x;
            this.position.Y = y;
            this.size.X = sizeX;
            this.size.Y = sizeY;
            this.color = color;
            this.rectangle = new Rectangle((int)this.position.X, (int)this.position.Y, (int)this.size.X, (int)this.size.Y);
        }
    }
}
