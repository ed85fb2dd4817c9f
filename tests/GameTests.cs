/*
 * Drives TestGame either through whole game updates with Frame, at 60 frames a second, or through
 * player-only updates with Fly, which builds a keyboard state from the given keys, then checks the
 * numbers each step leaves behind. Each test builds its own game, so positions, health and bullet
 * pools begin from the game's field initialisers. Mouse.SetPosition sets the pointer that the next
 * update reads into the cursor. Spawn puts a bullet at a chosen point, so a hit can be staged
 * without waiting for a ship to fire.
 */
namespace Prototyping
{
    using System;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;
    using Xunit;

    public class GameTests
    {
        [Fact]
        public void StartOpensTheWindowScrollsTheBackgroundAndFollowsTheMouse()
        {
            // Constructing the game runs one frame, so content is loaded and the back buffer sized
            // before any assertion.
            TestGame game = new TestGame();
            Assert.Equal(800, game.GraphicsDevice.PresentationParameters.BackBufferWidth);
            Assert.Equal(600, game.GraphicsDevice.PresentationParameters.BackBufferHeight);
            float y = game.background.background[0].position.Y;
            Mouse.SetPosition(120, 80);
            game.Frame();
            // One frame moves the first background row down by 2 pixels.
            Assert.Equal(y + 2, game.background.background[0].position.Y);
            Assert.Equal(new Vector2(120, 80), game.cursor.position);
        }

        [Fact]
        public void BackgroundRowsWrapWithNoGap()
        {
            TestGame game = new TestGame();
            // At 2 pixels a frame, 700 frames scroll 1400 pixels, enough to wrap rows past the
            // 600-pixel window more than once, and the layout is checked after every frame.
            for (int i = 0; i < 700; i++)
            {
                game.Frame();
                float[] rows = game.background.background.Select(b => b.position.Y).Distinct().OrderBy(r => r).ToArray();
                Assert.Equal(4, rows.Length);
                // Pairing each sorted row with the one above gives the gaps; for rows at -450,
                // -150, 150 and 450, every gap is 300.
                Assert.All(rows.Skip(1).Zip(rows, (lower, upper) => lower - upper), gap => Assert.Equal(300, gap));
                Assert.InRange(rows[0], -600, 0);
            }
        }

        [Fact]
        public void FlyTurnsToTheMouseMovesWithTheKeysAndIsPushedBackAtAnEdge()
        {
            TestGame game = new TestGame();
            Player player = game.player;
            player.position = new Vector2(400, 450);
            Mouse.SetPosition(400, 100);
            game.Fly();
            // With the pointer straight above the ship, the expected rotation is 0.
            Assert.Equal(0f, player.rotation, 3);
            // The asserted steps are W 3 pixels up, W with LeftShift 5, S 2 down, A 3 left and D 3
            // right, so Y goes 450, 447, 442, 444.
            game.Fly(Keys.W);
            Assert.Equal(447f, player.position.Y, 3);
            game.Fly(Keys.W, Keys.LeftShift);
            Assert.Equal(442f, player.position.Y, 3);
            game.Fly(Keys.S);
            Assert.Equal(444f, player.position.Y, 3);
            game.Fly(Keys.A);
            Assert.Equal(397f, player.position.X, 3);
            game.Fly(Keys.D);
            Assert.Equal(400f, player.position.X, 2);
            // Two hundred W steps would cover 600 pixels, yet the ship must stop 50 to 53 pixels
            // below the pointer at y 100.
            for (int i = 0; i < 200; i++)
                game.Fly(Keys.W);
            Assert.InRange(player.position.Y, 147, 150);
            player.position = new Vector2(400, 100);
            game.Fly(Keys.S);
            Assert.Equal(new Vector2(400, 102), player.position);

            // Near the right edge with no key held, one update must move the ship 6 pixels back to
            // x 784.
            player.position = new Vector2(790, 300);
            game.Fly();
            Assert.Equal(784f, player.position.X, 3);
        }

        [Fact]
        public void ShootFiresOnePooledBulletAPressThatFliesAndRetiresPastTheEdge()
        {
            TestGame game = new TestGame();
            Bullet[] bullets = game.player.bullets;
            Mouse.SetPosition(400, 100);
            // The first press fills slot 0 at the ship's position; holding Space on the next
            // update must fire nothing more.
            game.Fly(Keys.Space);
            Assert.True(bullets[0].exists);
            Assert.Equal(game.player.position, bullets[0].position);
            game.Fly(Keys.Space);
            Assert.False(bullets[1].exists);
            // Each update moves the shot 9 pixels up, so 70 more updates carry it far past the top
            // edge.
            Assert.Equal(game.player.position.Y - 9, bullets[0].position.Y, 3);
            for (int i = 0; i < 70; i++)
                game.Fly();
            Assert.False(bullets[0].exists);

            // Releasing Space between presses makes each pass one new shot; the test expects the
            // 49 presses to reach slot 49 rather than reuse slot 0.
            for (int i = 0; i < 49; i++)
            {
                game.Fly();
                game.Fly(Keys.Space);
            }
            Assert.True(bullets[49].exists);
        }

        [Fact]
        public void EnemyWaveComesInFromBothSidesAndHaltsFacingAndHittingThePlayer()
        {
            TestGame game = new TestGame();
            Enemy[] ships = game.enemyManager.randomShips.Take(10).ToArray();
            // Each of the first ten ships must start off screen on the left or the right.
            Assert.All(ships, ship => Assert.True(ship.exists && (ship.position.X < 0 || ship.position.X > 800)));
            // A large health keeps the player alive through 1000 frames of contact and fire.
            game.player.health = 1000;
            game.Frame(1000);
            Assert.True(game.player.health < 1000);
            Vector2 player = game.player.position;
            Assert.All(ships, ship =>
            {
                Assert.InRange(Math.Abs(ship.position.X - player.X), 0, 46);
                Assert.InRange(Math.Abs(ship.position.Y - player.Y), 0, 46);
                Vector2 toPlayer = Vector2.Normalize(player - ship.position);
                // Atan2(-x, y) of the direction gives 0 for a ship straight above the player,
                // where the direction is (0, 1).
                Assert.Equal(Math.Atan2(-toPlayer.X, toPlayer.Y), ship.rotation, 3);
            });
        }

        [Fact]
        public void EnemyFiresOncePerTimerCycleFromAllTenBullets()
        {
            TestGame game = new TestGame();
            game.player.health = 1000;
            Bullet[] bullets = game.enemyManager.randomShips[0].bullets;
            // 90 frames are 1.5 seconds of game time; by then exactly one bullet of ship 0 has a
            // non-zero rectangle, and 1440 frames later every bullet in its pool has one.
            game.Frame(90);
            Assert.Single(bullets, bullet => bullet.rectangle.Width != 0);
            game.Frame(1440);
            Assert.All(bullets, bullet => Assert.NotEqual(0, bullet.rectangle.Width));
        }

        [Fact]
        public void CombatCostsHealthBothWaysAndTenHitsDestroyAShip()
        {
            TestGame game = new TestGame();
            Player player = game.player;
            Enemy ship = game.enemyManager.randomShips[0];
            ship.position = new Vector2(200, 100);
            // Shots below and left of a ship's centre meet its drawn sprite.
            ship.bullets[0].Spawn(player.position.X - 10, player.position.Y + 30, Vector2.UnitX, 0f);
            // One enemy shot leaves the player at 9 health and is retired by the hit.
            game.Frame();
            Assert.Equal(9, player.health);
            Assert.False(ship.bullets[0].exists);

            for (int i = 0; i < 10; i++)
            {
                Assert.True(ship.exists);
                // Each staged player shot costs the ship 1 health, so the tenth brings it to 0
                // while the ship still exists at the start of that pass.
                player.bullets[i].Spawn(ship.position.X - 10, ship.position.Y + 22, Vector2.UnitY, 0f);
                game.Frame();
                Assert.Equal(9 - i, ship.health);
            }
            // Neither a destroyed ship nor a shot retired past an edge takes part in a hit.
            player.bullets[10].Spawn(ship.position.X, ship.position.Y, Vector2.UnitY, 0f);
            // The eleventh shot leaves health at 0 and the ship gone.
            game.Frame();
            Assert.False(ship.exists);
            Assert.Equal(0, ship.health);

            Bullet missed = player.bullets[11];
            // A shot spawned at x 850 moving right is outside the 800-pixel window; after 10
            // frames, a ship placed on its rectangle's centre must keep all 10 health.
            missed.Spawn(850, 300, Vector2.UnitX, 0f);
            game.Frame(10);
            Enemy incoming = game.enemyManager.randomShips[1];
            incoming.position = missed.rectangle.Center.ToVector2();
            game.Frame();
            Assert.Equal(10, incoming.health);
        }

        [Fact]
        public void ShotIntoTheTopLeftCornerFliesOn()
        {
            TestGame game = new TestGame();
            Bullet shot = game.player.bullets[0];
            Mouse.SetPosition(0, 0);
            game.Fly(Keys.Space);
            // The loop ends once the shot is past x -20 or retired, and only the first may happen.
            while (shot.position.X > -20 && shot.exists)
                game.Frame();
            Assert.True(shot.exists);
        }

        [Fact]
        public void PlayerDeathParksItSwitchesEveryEnemyOffAndItsShotFliesOn()
        {
            TestGame game = new TestGame();
            Player player = game.player;
            Mouse.SetPosition(400, 100);
            // A live player shot is fired first so its flight after death can be checked.
            game.Fly(Keys.Space);
            player.health = 1;
            Bullet enemyShot = game.enemyManager.randomShips[3].bullets[0];
            // With 1 health left, this hit kills the player.
            enemyShot.Spawn(player.position.X, player.position.Y, Vector2.UnitX, 0f);
            game.Frame();
            Assert.False(player.exists);
            Assert.All(game.enemyManager.randomShips, ship => Assert.False(ship.exists || ship.genericTimer.start));

            enemyShot.Spawn(player.position.X, player.position.Y, Vector2.UnitX, 0f);
            float y = player.bullets[0].position.Y;
            game.Frame();
            // After death the player sits at (-100, -100), its own shot still rises 9 pixels a
            // frame, and the enemy shot on the player is not used up.
            Assert.Equal(new Vector2(-100, -100), player.position);
            Assert.True(player.bullets[0].exists);
            Assert.Equal(y - 9, player.bullets[0].position.Y, 3);
            Assert.True(enemyShot.exists);
        }
    }
}
