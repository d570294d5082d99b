/*
 * Counts one term inside one document. A new entry starts at Frequency 1 for its first occurrence,
 * and the entry also carries a selection flag and score.
 */
namespace Algorithm
{
    public class DocumentTerm
    {
        public DocumentTerm()
        {
            TermText = string.Empty;
            Frequency = 1;
        }

        public string TermText { get; set; }

        public int Frequency { get; set; }

        public bool IsSelected { get; set; }

        public double Score { get; set; }
    }
}
