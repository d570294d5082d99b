/*
 * Labels a document as training, test, or neither.
 */
namespace Algorithm
{
    public enum DocumentType
    {
        Train,
        Test,
        None
    }
}
