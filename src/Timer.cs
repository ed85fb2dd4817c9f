namespace Prototyping
{
    using Microsoft.Xna.Framework;

    /// <summary>
    /// Counts from startTime up to timerLimit, one step every countDuration seconds of game time,
    /// then starts again from startTime. It holds its count while start is false.
    /// </summary>
    public class Timer
    {
        public bool start = false;
        int startTime;
        int timerLimit;
        float countDuration;
        int count;
        float elapsed;

        public Timer(int startTime, int timerLimit, float countDuration)
        {
            resetTimer(startTime, timerLimit, countDuration);
        }

        public void resetTimer(int startTime, int timerLimit, float countDuration)
        {
            this.startTime = startTime;
            this.timerLimit = timerLimit;
            this.countDuration = countDuration;
            count = startTime;
            elapsed = 0f;
        }

        public void Update(GameTime gameTime)
        {
            if (start == false)
                return;
            elapsed += (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (elapsed >= countDuration)
            {
                elapsed -= countDuration;
                count++;
                if (count > timerLimit)
                    count = startTime;
            }
        }

        public int getCount()
        {
            return count;
        }
    }
}
