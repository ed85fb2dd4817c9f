namespace Prototyping
{
    using System.IO;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    /// <summary>
    /// The game: the player's ship against a wave of enemy ships over a scrolling background.
    /// </summary>
    public class SpaceIntruders : Game
    {
        public const int CscreenW = 800;
        public const int CscreenH = 600;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        // The player starts below the window centre, where a new window's pointer often sits.
        public Player player = new Player(400, 450, 1f, 3, 10, Color.White);
        public Cursor cursor = new Cursor(0, 0, 1f, Color.White);
        public EnemyManager enemyManager = new EnemyManager();
        public CollisionManager collisionManager = new CollisionManager();
        public ParallaxingBackground background = new ParallaxingBackground(0, 0, CscreenW, CscreenH, Color.White);

        public SpaceIntruders()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = CscreenW;
            graphics.PreferredBackBufferHeight = CscreenH;
            player.exists = true;
        }

        Texture2D loadTexture(string name)
        {
            using (Stream stream = TitleContainer.OpenStream("Content/" + name))
                return Texture2D.FromStream(GraphicsDevice, stream);
        }

        /// <summary>
        /// Every object gets its texture here, before its first update reads the texture's size.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Texture2D bullet = loadTexture("bullet.png");
            SoundEffect shot;
            using (Stream stream = TitleContainer.OpenStream("Content/shot.wav"))
                shot = SoundEffect.FromStream(stream);
            player.setTexturesAndSFX(loadTexture("player.png"), bullet, shot, 0.5f);
            enemyManager.setTexturesAndSFX(loadTexture("enemy.png"), bullet, shot, 0.5f);
            cursor.setTexture(loadTexture("cursor.png"));
            background.setTextures(loadTexture("background.png"));
            enemyManager.asteroidsBehavior();
        }

        protected override void Update(GameTime gameTime)
        {
            KeyboardState keyboard = Keyboard.GetState();
            if (keyboard.IsKeyDown(Keys.Escape))
                Exit();
            background.Update();
            cursor.Update(Mouse.GetState());
            player.Update(keyboard, Keys.W, Keys.S, Keys.A, Keys.D, Keys.Space, cursor);
            enemyManager.UpdateEnemies(gameTime, player);
            collisionManager.playerColliding(player, enemyManager);
            base.Update(gameTime);
        }

        /// <summary>
        /// Every draw call below opens and ends its own batch, so none is opened here.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            background.DrawBackground(spriteBatch);
            enemyManager.drawEnemies(spriteBatch);
            player.DrawPlayer(spriteBatch);
            cursor.Draw(spriteBatch);
            base.Draw(gameTime);
        }
    }
}
