namespace Prototyping
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game once Run returns, when the window closes.
            using (SpaceIntruders game = new SpaceIntruders())
            {
                game.Run();
            }
        }
    }
}
