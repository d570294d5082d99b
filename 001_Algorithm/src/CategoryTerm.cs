/*
 * Holds one term's statistics inside one category: its chi-square score, whether feature selection
 * kept it, and the training documents of that category that contain it, whose count serves as the
 * term's document frequency.
 */
using System.Collections.Generic;

namespace Algorithm
{
    public class CategoryTerm
    {
        public CategoryTerm()
        {
            TermText = string.Empty;
            Score = 0;
            Documents = new List<Document>();
        }

        public string TermText { get; set; }

        public double Score { get; set; }

        public List<Document> Documents { get; set; }

        public bool IsSelected { get; set; }
    }
}
