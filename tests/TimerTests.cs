/*
 * Checks Timer stepping with 0.25-second updates against a 0.5-second count duration, so every two
 * updates make one step.
 */
namespace Prototyping
{
    using System;
    using Microsoft.Xna.Framework;
    using Xunit;

    public class TimerTests
    {
        [Fact]
        public void CountsUpEachStepThenReturnsToTheStartAndHoldsWhileStopped()
        {
            GameTime step = new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(0.25));
            Timer timer = new Timer(0, 0, 0f);
            // Reset to count from 1 to 3; the two updates before start is set must leave the count
            // at 1.
            timer.resetTimer(1, 3, 0.5f);
            timer.Update(step);
            timer.Update(step);
            Assert.Equal(1, timer.getCount());

            timer.start = true;
            int[] counts = new int[8];
            for (int i = 0; i < 8; i++)
            {
                timer.Update(step);
                timer.Update(step);
                counts[i] = timer.getCount();
            }
            // A step past 3 goes over the limit and returns to 1, so the counts repeat 2, 3, 1.
            Assert.Equal(new[] { 2, 3, 1, 2, 3, 1, 2, 3 }, counts);
        }
    }
}
