/*
 * Keeps a sprite on the mouse pointer. Update rebuilds the base rectangle from last frame's
 * values, then resizes from texture and scale and moves to the pointer, so a texture must be set
 * first.
 */
namespace Prototyping
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;

    public class Cursor : GameObject
    {
        public Cursor(int posX, int posY, float scale, Color color)
        {
            position = new Vector2(posX, posY);
            this.color = color;
            this.scale = scale;
        }

        public void Update(MouseState mState)
        {
            Update();
            this.size.X = this.texture.Width * this.scale;
            this.size.Y = this.texture.Height * this.scale;
            position.X = mState.X;
            position.Y = mState.Y;
        }
    }
}
