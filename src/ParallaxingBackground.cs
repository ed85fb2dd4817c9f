/*
 * Scrolls eight tiles of one texture downward as a backdrop. The constructor lays them out in two
 * columns of half-width, half-height cells across four rows, at y of -SizeY, -SizeY/2, 0 and
 * SizeY/2. Update moves every tile down 2 pixels and wraps any that pass the bottom back to the
 * top. DrawBackground then stretches the texture over each tile's rectangle.
 */
namespace Prototyping
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    //Array of background objects are drawn to make it appear to be moving down
    public class ParallaxingBackground
    {
        Color color;
        public Background[] background = new Background[8];
        int X = 0;
        int Y = 0;
        int SizeX = 0;
        int SizeY = 0;

        public ParallaxingBackground(int x, int y, int sizeX, int sizeY, Color color)
        {
            this.X = x;
            this.Y = y;
            this.SizeX = sizeX;
            this.SizeY = sizeY;
            this.color = color;

            for (int i = 0; i < 8; i++)
            {
                // Each tile's rectangle stays zero-sized until its first Update, so DrawBackground
                // shows nothing before Update has run.
                background[i] = new Background(0, 0, 0, 0, color);
            }
            // Tile 0 takes the x and y passed in, while the other tiles are placed relative to the
            // origin.
            background[0].position.X = X;
            background[0].position.Y = Y;

            background[1].position.X = SizeX / 2;
            background[1].position.Y = 0;

            background[2].position.X = 0;
            background[2].position.Y = SizeY / 2 ;

            background[3].position.X = SizeX / 2;
            background[3].position.Y = SizeY / 2;

            background[4].position.X = 0;
            background[4].position.Y = -SizeY;

            background[5].position.X = SizeX / 2;
            background[5].position.Y = -SizeY;

            background[6].position.X = 0;
            background[6].position.Y = -(SizeY / 2);

            background[7].position.X = SizeX / 2;
            background[7].position.Y = -(SizeY / 2);

            //size of all backgrounds are same
            for (int i = 0; i < 8; i++)
            {
                background[i].size.X = SizeX/2;
                background[i].size.Y = SizeY / 2;
            }
        }

        public void setTextures(Texture2D textureL)
        {
            for (int i = 0; i < 8; i++)
            {
                background[i].texture = textureL;
            }
        }

        public void Update()
        {
            for (int i = 0; i < 8; i++)
            {

                // Needs the texture, so setTextures must come first; the rectangle comes from the
                // position before this frame's move.
                background[i].Update();
                background[i].position.Y += 2;

                // With SizeY 800, a tile at 800 moves to 802 and jumps to -798, 1600 pixels up;
                // this is the height of all four rows, so the spacing stays even.
                if (background[i].position.Y > SizeY)
                {
                    background[i].position.Y = -SizeY + 2;
                }


            }
        }

        public void DrawBackground(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < 8; i++)
            {
                spriteBatch.Begin();
                spriteBatch.Draw(background[i].texture, background[i].rectangle, background[i].color);
                spriteBatch.End();
            }
        }

    }
}
