namespace Prototyping
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Base for all sprites. The texture must be set before Update or either draw call is used,
    /// because Update reads its width and height.
    /// </summary>
    public abstract class GameObject
    {
        public Vector2 position = new Vector2(0f, 0f);   //Position of the object
        public Vector2 size = new Vector2(0f, 0f);       //size of the object
        public bool collided = false; //used for handling any collisions with the player
        public float layer = 1f;      //A value used for ordering sprites when drawing, 1 represents the foreground and 0 represents the backgrounds 
        public bool exists = false;   //boolean object exists or not
        public int health = 1;        //object health
        public float scale = 1f;      //scale for the sprite
        public float rotation = 0f;   //rotation value for the object
        public Timer genericTimer = new Timer(0, 0, 0f); //self contained timer
        public Rectangle rectangle;       //rectangle that surrounds the object
        public Rectangle sourceRectangle; //source of the texture/sprite for an object (in other works allows the user to select the area of the sprite they want to use)
        public Vector2 origin = new Vector2(0f, 0f);   //Origin of the sprite (the current (0,0)) position/axis point)
        private int speedValue;
        private Texture2D textureValue;
        private Color colorValue;

        public int speed
        {
            get { return speedValue; }
            set { speedValue = value; }
        }

        public Texture2D texture
        {
            get { return textureValue; }
            set { textureValue = value; }
        }

        public Color color
        {
            get { return colorValue; }
            set { colorValue = value; }
        }

        //overloaded function
        public void Update()
        {
            // The rectangle is built from the size as it stands now, so a size changed after this
            // call only reaches the rectangle on the next Update.
            rectangle = new Rectangle((int)position.X, (int)position.Y, (int)size.X, (int)size.Y);
            // Integer halves put the pivot at the texture centre, e.g. 65x40 gives (32,20).
            // DrawRotation therefore treats position as the sprite centre.
            origin = new Vector2(texture.Width/2, texture.Height/2);
            sourceRectangle = new Rectangle(0, 0, texture.Width, texture.Height);
            // Nothing here sets exists back to true once health reaches zero.
            if(health <= 0)
            {
                exists = false;
            }
        }

        //function that allows the user to change the texture used on a game object (typically good for instantiated game objects)
        public void setTexture(Texture2D texture)
        {
            this.texture = texture;
        }

        //overloaded function
        public void DrawRotation(SpriteBatch spriteBatch)
        {
            if (texture != null)
            {
                // Each call opens and closes its own batch, so it must not be called while another
                // Begin is open on the same SpriteBatch.
                spriteBatch.Begin();
                spriteBatch.Draw(texture, position, sourceRectangle, color,
                       rotation, origin, scale, SpriteEffects.None, layer);
                spriteBatch.End();
            }
            else
            {
                Console.WriteLine("Warning: Texture is Null!!");
            }
        }

        //overloaded function
        public void Draw(SpriteBatch spriteBatch)
        {
            if (texture != null)
            {
                spriteBatch.Begin();
                // This overload draws into rectangle, so rotation, scale and origin have no
                // effect.
                spriteBatch.Draw(texture, rectangle, color);
                spriteBatch.End();
            }
            else
            {
                Console.WriteLine("Warning: Texture is Null!!");
            }
        }
    }
}
