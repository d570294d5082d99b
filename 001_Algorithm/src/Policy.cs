/*
 * The three scopes Global, Local and Document that a policy can take.
 */
namespace Algorithm
{
    public enum Policy
    {
        Global,
        Local,
        Document
    }
}
