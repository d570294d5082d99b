/*
 * Chooses between rate-based and static selection, with fixed numeric values.
 */
namespace Algorithm
{
    public enum SelectionMode
    {
        Rate = 0,

        Static = 1
    }
}
