using System;
using System.Diagnostics;

namespace Algorithm
{
    /// <summary>
    /// Prints each step's message with the time since the last reset, and the total at the end.
    /// </summary>
    public class ConsoleOutputWindow : IOutputWindow
    {
        private readonly Stopwatch _total = Stopwatch.StartNew();
        private readonly Stopwatch _step = Stopwatch.StartNew();

        public void SetMessage(string message)
        {
            Console.WriteLine(message + " : " + _step.Elapsed);
        }

        public void TotalElapsedTime()
        {
            Console.WriteLine("Total : " + _total.Elapsed);
        }

        public void ResetTimer()
        {
            _step.Restart();
        }
    }
}
