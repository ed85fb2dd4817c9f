/*
 * The player's ship. Each frame it faces the mouse, moves relative to that facing under keyboard
 * control, fires on a fresh click or key press, and is pushed back from the screen edges. It owns
 * fifty bullets reused in turn, which keep flying and drawing after the ship is out of play.
 * setTexturesAndSFX must run before the first Update, since sizing reads the texture.
 */
namespace Prototyping
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    public class Player : GameObject
    {
        /*Positions*/
        KeyboardState oldState;
        MouseState mOldState;
        Vector2 mousePosition;

        /// <summary>
        /// Base speed, restored whenever Left Shift is not held.
        /// </summary>
        int oldSpeed;
        public Vector2 direction;
        public Bullet[] bullets = new Bullet[50];

        /// <summary>
        /// Index of the next bullet to spawn; it wraps from 50 to 0, so the oldest shot is reused
        /// even if it is still in flight.
        /// </summary>
        int bulletsFired = 0;

        public Player(int x, int y, float scale, int speed, int health, Color color)
        {
            this.position.X = x;   //set X position
            this.position.Y = y;   //set Y position
            this.health = health;  //set player health
            this.speed = speed;    //set player speed
            oldSpeed = speed;      //set an old speed
            this.scale = scale;    //set scale of sprite
            this.color = color;    //set color of sprite
            for (int i = 0; i < 50; i++)
            {
                bullets[i] = new Bullet(0, 0, 9, 0.8f, Color.White); //instantiate bullets
            }
        }

        public void setTexturesAndSFX(Texture2D playerTexture, Texture2D bulletTexture, SoundEffect sE, float volume)
        {
            texture = playerTexture;
            for(int i = 0; i < 50; i++)
            {
                bullets[i].setTextureAndSFX(bulletTexture, sE, volume);
            }
        }

        float Vector2ToRadian(Vector2 direction)
        {
            // Atan2(x, -y) gives 0 for a direction up the screen, (0,-1), and pi/2 for (1,0), so
            // rotation grows clockwise in screen coordinates.
            return (float)Math.Atan2(direction.X, -direction.Y);
        }

        public void Update(KeyboardState newState, Keys up, Keys down, Keys left, Keys right, Keys shoot, Cursor cursor)
        {
            Update();
            // Collisions use a box centred on position, where DrawRotation draws the sprite.
            rectangle.Offset(-rectangle.Width / 2, -rectangle.Height / 2);
            // Size is refreshed here and shrunk by 10 after movement; the Update above used last
            // frame's shrunk size.
            this.size.X = this.texture.Width * this.scale;
            this.size.Y = this.texture.Height * this.scale;
            if (exists == true)
            {
                for (int k = 0; k < 50; k++)
                {
                    bullets[k].UpdateBullet();
                }

                // The mouse is polled here each frame, while the keyboard state comes from the
                // caller.
                MouseState mState = Mouse.GetState();
                mousePosition = new Vector2(mState.X, mState.Y);
                // With the mouse exactly on the ship there is no direction to normalize, so the
                // ship keeps its last facing.
                if (mousePosition != this.position)
                    direction = Vector2.Normalize(mousePosition - this.position);
                this.rotation = Vector2ToRadian(direction);

                // Holding Left Shift sets the speed to 5, whatever the base speed is.
                if (newState.IsKeyDown(Keys.LeftShift))
                    this.speed = 5;
                else
                    this.speed = oldSpeed;

                // Up moves toward the cursor. Down is checked only when up is not held and backs
                // away at base speed minus one, ignoring Left Shift.
                if (newState.IsKeyDown(up))
                {
                    // Forward motion stops once the ship is within 50 pixels of the cursor on both
                    // axes, a 100-by-100 box around it.
                    if (position.X > mousePosition.X + 50)
                        position += direction * speed;
                    else if (position.X < mousePosition.X - 50)
                        position += direction * speed;
                    else if (position.Y < mousePosition.Y - 50)
                        position += direction * speed;
                    else if (position.Y > mousePosition.Y + 50)
                        position += direction * speed;
                }

                else if (newState.IsKeyDown(down))
                    position -= direction * (oldSpeed - 1);

                // Strafing is at right angles to the facing: with direction (0,-1), left steps by
                // (-speed, 0) and right by (speed, 0).
                if (newState.IsKeyDown(left))
                {
                    position.Y -= direction.X * this.speed;
                    position.X += direction.Y * this.speed;
                }

                else if (newState.IsKeyDown(right))
                {
                    position.X -= direction.Y * this.speed;
                    position.Y += direction.X * this.speed;
                }

                // Fires only on the frame a mouse button or the shoot key goes down, compared with
                // last frame's saved states; holding either does not repeat.
                if ((mState.LeftButton == ButtonState.Pressed && mOldState.LeftButton == ButtonState.Released) ||
                    (newState.IsKeyDown(shoot) && oldState.IsKeyUp(shoot)))
                {
                    // Bullets start at the ship's centre, aimed along its facing and rotation.
                    bullets[bulletsFired].Spawn(position.X, position.Y, direction, rotation);
                    bulletsFired++;
                    if (bulletsFired == 50)
                    {
                        bulletsFired = 0;
                    }
                }

                // Saved after the firing check so the next frame can detect a new press.
                mOldState = mState;
                oldState = newState;
                this.size.X = texture.Width * this.scale - 10; //changing the player's size a little to fit the actual sprite better for collision
                this.size.Y = texture.Height * this.scale - 10;//changing the player's size a little to fit the actual sprite better for collision

                // Push-back uses the full size from the centre, leaving a margin. With speed 3 and
                // size.X 40, a ship at CscreenW - 40 moves 6 pixels left.
                if (position.X + this.size.X >= SpaceIntruders.CscreenW)
                    position.X -= this.speed * 2;
                if (position.Y + this.size.Y >= SpaceIntruders.CscreenH)
                    position.Y -= this.speed * 2;
                if (position.X - this.size.X <= 0)
                    position.X += this.speed * 2;
                if (position.Y - this.size.Y <= 0)
                    position.Y += this.speed * 2;
            }
            else
            {
                // A ship out of play is parked off-screen, and its shots already fired finish
                // their flight.
                this.position.X = -100;
                this.position.Y = -100;
                for (int k = 0; k < 50; k++)
                {
                    bullets[k].UpdateBullet();
                }
            }
            
        }

        /// <summary>
        /// Bullets are drawn before the ship and even after it is gone.
        /// </summary>
        public void DrawPlayer(SpriteBatch spriteBatch)
        {
            for (int k = 0; k < 50; k++)
            {
                bullets[k].DrawBullets(spriteBatch);
            }

            if (exists == true)
                DrawRotation(spriteBatch);
        }
    } 
}
