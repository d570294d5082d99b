/*
 * Holds one category of a classification run: its documents, split into training and test lists,
 * its terms keyed by text, and its confusion counts along with precision, recall and F-measure
 * values.
 */
using System.Collections.Generic;

namespace Algorithm
{
    public class Category
    {
        #region Constructor

        public Category()
        {
            InitializeLists();
        }

        public Category(string categoryName)
        {
            CategoryName = categoryName;
            InitializeLists();
        }

        #endregion

        #region Properties

        public string CategoryName { get; set; }
        public List<Document> Documents { get; set; }
        public List<Document> TrainDocuments { get; set; }
        public List<Document> TestDocuments { get; set; }
        public Dictionary<string, CategoryTerm> Terms { get; set; }
        public int TP { get; set; }
        public int TN { get; set; }
        public int FP { get; set; }
        public int FN { get; set; }
        /// <summary>
        /// Read-only double views of the four counts, so arithmetic on them divides as floating
        /// point instead of as integers.
        /// </summary>
        public double TPd
        {
            get { return TP; }
        }
        public double TNd
        {
            get { return TN; }
        }
        public double FPd
        {
            get { return FP; }
        }
        public double FNd
        {
            get { return FN; }
        }
        public double Precision { get; set; }
        public double Recall { get; set; }
        public double FMeasure { get; set; }

        #endregion

        /// <summary>
        /// Both constructors call this, so every list and dictionary is non-null and all counts and
        /// scores start at zero.
        /// </summary>
        private void InitializeLists()
        {
            Documents = new List<Document>();
            TrainDocuments = new List<Document>();
            TestDocuments = new List<Document>();
            Terms = new Dictionary<string, CategoryTerm>();
            TP = 0;
            TN = 0;
            FP = 0;
            FN = 0;
            Precision = 0d;
            Recall = 0d;
            FMeasure = 0d;
        }

        /// <summary>
        /// Rebuilds both lists from Documents by DocumentType. Clearing first means repeated calls
        /// add no duplicates, and a document of any other type ends up in neither list.
        /// </summary>
        public void SeperateTrainAndTestDocuments()
        {
            TrainDocuments.Clear();
            TestDocuments.Clear();
            foreach (var item in Documents)
            {
                if (item.DocumentType == DocumentType.Train)
                    TrainDocuments.Add(item);
                else if (item.DocumentType == DocumentType.Test)
                    TestDocuments.Add(item);
            }
        }

        /// <summary>
        /// Two categories are equal when their names match; no other property is compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            return
                this.CategoryName == (obj as Category).CategoryName;
        }
    }
}
