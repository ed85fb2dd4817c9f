/*
 * Resolves hits in two passes: enemy bullets against the player, then player bullets against each
 * ship. A hit retires the bullet, moves it to a distant fixed point and rebuilds its box at once
 * so it cannot match again, then removes one health. A ship left at zero health is switched off
 * later by its own GameObject.Update.
 */
namespace Prototyping
{
    public class CollisionManager
    {
        /// <summary>
        /// Tests every enemy bullet each frame, active or not, so a hit bullet has to be moved out of
        /// the way to stop matching. Ships and player bullets count only while they exist.
        /// </summary>
        public void playerColliding(Player player, EnemyManager eM)
        {
            for (int i = 0; i < eM.randomShips.Length; i++)
            {
                for (int k = 0; k < eM.randomShips[i].bullets.Length; k++)
                {
                    if (player.exists && player.rectangle.Intersects(eM.randomShips[i].bullets[k].rectangle))
                    {
                        eM.randomShips[i].bullets[k].exists = false;
                        eM.randomShips[i].bullets[k].position.X = 1000;
                        eM.randomShips[i].bullets[k].position.Y = 1000;
                        eM.randomShips[i].bullets[k].Update();
                        player.health -= 1;
                        if(player.health <= 0)
                        {
                            // Player death ends play for every ship: all are switched off and
                            // their timers stopped, including ships that were already inactive.
                            player.exists = false;
                            for(int p = 0; p < eM.randomShips.Length; p++)
                            {
                                eM.randomShips[p].exists = false;
                                eM.randomShips[p].genericTimer.start = false;
                            }
                        }
                    }
                }
            }
            for (int i = 0; i < eM.randomShips.Length; i++)
            {
                for (int k = 0; k < player.bullets.Length; k++)
                {
                    // Both must exist, so an inactive ship parked at (-100,-100) cannot absorb
                    // player bullets.
                    if (player.bullets[k].exists && eM.randomShips[i].exists &&
                        player.bullets[k].rectangle.Intersects(eM.randomShips[i].rectangle))
                    {
                        player.bullets[k].exists = false;
                        player.bullets[k].position.X = -1000;
                        player.bullets[k].position.Y = -1000;
                        player.bullets[k].Update();
                        eM.randomShips[i].health -= 1;
                    }
                }
            }
            
        }
    }
}
