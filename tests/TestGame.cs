namespace Prototyping
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Input;

    /// <summary>
    /// The game as Program starts it, run for one frame to load its content, then stepped one
    /// update at a time at 60 frames a second.
    /// </summary>
    public class TestGame : SpaceIntruders
    {
        // Disposing a game shuts MonoGame's sound down for the whole process, so every test game
        // stays open until the run ends.
        static readonly List<TestGame> open = new List<TestGame>();
        static readonly GameTime frameTime = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1.0 / 60));

        public TestGame()
        {
            open.Add(this);
            RunOneFrame();
        }

        public void Frame(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
                Update(frameTime);
        }

        /// <summary>
        /// Updates the player as the game does, with the given keys held.
        /// </summary>
        public void Fly(params Keys[] keys)
        {
            player.Update(new KeyboardState(keys), Keys.W, Keys.S, Keys.A, Keys.D, Keys.Space, cursor);
        }
    }
}
