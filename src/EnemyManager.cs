/*
 * Owns a fixed pool of twenty enemy ships, all created inactive with ten health, speed 1 and scale
 * 0.6. The game loads their textures and sounds once through setTexturesAndSFX, then calls
 * UpdateEnemies and drawEnemies every frame over the whole pool. Inactive ships still advance and
 * draw bullets they already fired. asteroidsBehavior puts ten of them into play at once.
 */
namespace Prototyping
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;

    public class EnemyManager
    {
        public Enemy[] randomShips = new Enemy[20];
        public EnemyManager()
        {
            for (int i = 0; i < 20; i++)
            {
                randomShips[i] = new Enemy(0, 0, 0.6f, 1, 10, Color.White);
                // These values go to Timer.resetTimer; Enemy.Update fires a shot when the timer's
                // count equals shootNumber, 2 by default.
                this.randomShips[i].setTimer(0, 4, 0.5f);
                this.randomShips[i].exists = false;
            }
        }

        public void setTexturesAndSFX(Texture2D enemyTexture, Texture2D bulletTexture, SoundEffect sE, float volume)
        {
            for (int i = 0; i < randomShips.Length; i++)
            {
                randomShips[i].setTexture(enemyTexture);
                // Ten matches the size of each Enemy's bullets array.
                for (int k = 0; k < 10; k++)
                {
                    randomShips[i].bullets[k].setTextureAndSFX(bulletTexture, sE, volume);
                }
            }
        }

        public void UpdateEnemies(GameTime gameTime, Player player)
        {
            // Twenty matches the size of randomShips, so every ship, active or not, is updated.
            for (int i = 0; i < 20; i++)
            {
                randomShips[i].Update(gameTime, player);
            }
        }

        public void drawEnemies(SpriteBatch spriteBatch)
        {
            for (int i = 0; i < 20; i++)
            {
                randomShips[i].drawEnemy(spriteBatch);
            }
        }

        public void asteroidsBehavior()
        {
            // Activates only ships 0 to 9, leaving 10 to 19 inactive. Five start left of the
            // screen, at x from -500 to -100 with y from 0 to 800 in steps of 200. Five start
            // right of it, at CscreenW plus 100 to 500. Health and timers are not reset here.
            randomShips[0].position = new Vector2(-300, 0);
            randomShips[0].exists = true;
            randomShips[1].position = new Vector2(-400, 200);
            randomShips[1].exists = true;
            randomShips[2].position = new Vector2(-500, 400);
            randomShips[2].exists = true;
            randomShips[3].position = new Vector2(-200, 600);
            randomShips[3].exists = true;
            randomShips[4].position = new Vector2(-100, 800);
            randomShips[4].exists = true;

            randomShips[5].position = new Vector2(SpaceIntruders.CscreenW + 100, 0);
            randomShips[5].exists = true;
            randomShips[6].position = new Vector2(SpaceIntruders.CscreenW + 300, 200);
            randomShips[6].exists = true;
            randomShips[7].position = new Vector2(SpaceIntruders.CscreenW + 500, 400);
            randomShips[7].exists = true;
            randomShips[8].position = new Vector2(SpaceIntruders.CscreenW + 400, 600);
            randomShips[8].exists = true;
            randomShips[9].position = new Vector2(SpaceIntruders.CscreenW + 200, 800);
            randomShips[9].exists = true;
        }

    }
}
