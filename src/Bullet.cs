/*
 * A pooled projectile. Its owner creates it once and gives it a texture and sound through
 * setTextureAndSFX. After that, each Spawn places it, aims it, activates it and plays the sound.
 * Each frame UpdateBullet sizes it from the texture, rebuilds its centred collision box, moves it
 * along its direction and retires it once it is well past a screen edge. DrawBullets skips bullets
 * that have been retired.
 */
namespace Prototyping
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;

    public class Bullet : GameObject
    {
        /// <summary>
        /// Multiplied by speed each frame, so a unit vector moves the bullet speed pixels per
        /// update.
        /// </summary>
        Vector2 direction;
        public SoundEffect effect;
        public float volume = 0f;
        System.Random rand = new System.Random();
        public Bullet(int x, int y, int speed, float scale, Color color)
        {
            this.position.X = x;
            this.position.Y = y;
            this.speed = speed;
            this.scale = scale;
            this.color = color;
        }

        public void setTextureAndSFX(Texture2D textureL, SoundEffect effect, float volume)
        {
            this.volume = volume;
            texture = textureL;
            this.effect = effect;
        }

        public void Spawn(float x, float y, Vector2 direction, float rotation)
        {
            exists = true;
            position.X = x;
            position.Y = y;
            this.direction = direction;
            this.rotation = rotation;
            // Needs setTextureAndSFX first, since effect is read here; plays at the stored volume
            // with pitch and pan 0.
            this.effect.Play(this.volume, 0f, 0f);
        }

        public void UpdateBullet()
        {
            this.size.X = texture.Width * this.scale;
            this.size.Y = texture.Height * this.scale;
            if(exists == true)
            {
                Update();
                // Collisions use a box centred on position, where DrawRotation draws the sprite.
                rectangle.Offset(-rectangle.Width / 2, -rectangle.Height / 2);
                // The box was built before this move, so it trails the drawn sprite by one step.
                position += direction * speed;
                // With size.X 20 the two 20s cancel, so the bullet retires once position.X reaches
                // CscreenW + 100; a retired bullet is parked at (0,0).
                if(position.X + this.size.X - 20 >= SpaceIntruders.CscreenW + 100)
                {
                    exists = false;
                    position.X = 0;
                    position.Y = 0;
                }
                if (position.Y + this.size.Y - 20 >= SpaceIntruders.CscreenH + 100)
                {
                    exists = false;
                    position.X = 0;
                    position.Y = 0;
                }
                if (position.X - this.size.X + 20 <= -100)
                {
                    exists = false;
                    position.X = 0;
                    position.Y = 0;
                }
                if (position.Y - this.size.Y + 20 <= -100)
                {
                    exists = false;
                    position.X = 0;
                    position.Y = 0;
                }
            }
        }

        public void DrawBullets(SpriteBatch spriteBatch)
        {
            if (this.exists)
                DrawRotation(spriteBatch);
        }
    }
}
