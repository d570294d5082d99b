/*
 * Receives progress messages and timer controls from long-running work.
 */
namespace Algorithm
{
    public interface IOutputWindow
    {
        void SetMessage(string message);
        void TotalElapsedTime();
        void ResetTimer();
    }
}
