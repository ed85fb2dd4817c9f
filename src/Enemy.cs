namespace Prototyping
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System;

    /// <summary>
    /// Chases the player, turns to face it and fires from its own pool of 10 bullets on its timer.
    /// </summary>
    public class Enemy : GameObject
    {
        public Vector2 direction;
        int bulletsFired = 0;
        bool fired = false;

        float bRotation = 0f; //bullet rotation
        public int shootNumber = 2;
        public bool explodedOnPlayer = false; //this will be used to trigger the ships animation if triggered by a crash instead of taking enough bullet hits
        public Bullet[] bullets = new Bullet[10];         //array of bullets that enemy ships will use
        public Enemy(int x, int y, float scale, int speed, int health, Color color)
        {
            this.position.X = x;   //set X position
            this.position.Y = y;   //set Y position
            this.health = health;  //set enemey health
            this.speed = speed;    //setspeed
            this.scale = scale;    //set scale of sprite
            this.color = color;    //set color of sprite
            for (int i = 0; i < 10; i++)
            {
                bullets[i] = new Bullet(0, 0, 9, 0.9f, Color.White); //instantiate bullets
            }
        }

        public void setTimer(int startTimeL , int timerLimitL, float countDurationL)
        {
            genericTimer.resetTimer(startTimeL, timerLimitL, countDurationL);
        }

        float Vector2ToRadian(Vector2 direction)
        {
            // Gives 0 for a direction pointing down the screen, (0,1).
            return (float)Math.Atan2(-direction.X, direction.Y);
        }

        float BulletVector2ToRadian(Vector2 direction)
        {
            // Gives 0 for a direction pointing up, (0,-1). For the same direction, bullet and ship
            // angles therefore differ by pi.
            return (float)Math.Atan2(direction.X, -direction.Y);
        }

        //overloaded function
        public void Update(GameTime gameTime, Player player)
        {
            // Runs for inactive ships too, so every ship needs a texture before its first update.
            Update();
            // Collisions use a box centred on position, where DrawRotation draws the sprite.
            rectangle.Offset(-rectangle.Width / 2, -rectangle.Height / 2);
            this.size.X = texture.Width * this.scale;
            this.size.Y = texture.Height * this.scale;
            if (exists == true)
            {
                genericTimer.Update(gameTime);
                for (int k = 0; k < 10; k++)
                {
                    bullets[k].UpdateBullet();
                }
                direction = player.position - this.position;
                // If the ship sits exactly on the player's position, the vector is zero and
                // Normalize yields NaN components.
                direction.Normalize();

                // Moves only while more than 45 px from the player on some axis, so the ship halts
                // inside that box. It stands still once the player is dead.
                if (position.X > player.position.X + 45 && player.exists == true)
                    position += direction * speed;
                else if (position.X < player.position.X - 45 && player.exists == true)
                    position += direction * speed;
                else if (position.Y < player.position.Y - 45 && player.exists == true)
                    position += direction * speed;
                else if (position.Y > player.position.Y + 45 && player.exists == true)
                    position += direction * speed;
                else if (player.exists == false)
                    Console.Write(" Ha Ha ");

                rotation = Vector2ToRadian(direction);
                bRotation = BulletVector2ToRadian(direction);

                // Fires once when the count equals shootNumber. The fired latch stops repeat shots
                // while the count stays there, and it is re-armed when the count returns to 0.
                if (genericTimer.getCount() == shootNumber && fired == false)
                {
                    bullets[bulletsFired].Spawn(position.X, position.Y, direction, bRotation);
                    bulletsFired++;
                    // Wraps the pool index back to slot 0.
                    if (bulletsFired >= 10)
                    {
                        bulletsFired = 0;
                    }
                    fired = true;
                }
                if (genericTimer.getCount() == 0 && fired == true)
                {
                    fired = false;
                }

                // The firing clock starts once the ship is at or beyond an edge, which is already
                // true for ships spawned off-screen. Nothing here stops it.
                if (position.X + size.X - 20 >= SpaceIntruders.CscreenW)
                    genericTimer.start = true;
                if (position.Y + size.Y - 20 >= SpaceIntruders.CscreenH)
                    genericTimer.start = true;
                if (position.X - size.X + 20 <= 0)
                    genericTimer.start = true;
                if (position.Y - size.Y + 20 <= 0)
                    genericTimer.start = true;
            }
            else
            {
                // Bullets keep advancing after the ship is gone, so shots already fired finish
                // their flight. The ship itself, out of play, is parked at (-100,-100).
                this.position.X = -100;
                this.position.Y = -100;
                for (int k = 0; k < 10; k++)
                {
                    bullets[k].UpdateBullet();
                }
            }
        }

        public void drawEnemy(SpriteBatch spriteBatch)
        {
            // Bullets are drawn even when the ship is inactive, so its shots stay visible after it
            // dies.
            for (int k = 0; k < 10; k++)
            {
                bullets[k].DrawBullets(spriteBatch);
            }

            if (exists == true)
                DrawRotation(spriteBatch);
        }

    }
}
