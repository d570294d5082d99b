/*
 * Represents one document of the dataset: its source, raw content, actual and predicted
 * categories, train or test role, and the tokens and terms derived from its text.
 */
using System.Collections.Generic;
using Common;

namespace Algorithm
{
    public class Document
    {
        public Document()
        {
            DocumentContent = string.Empty;
            InitializeLists();
        }

        #region Properties

        public string DocumentName { get; set; }
        public string DocumentPath { get; set; }
        public string DocumentContent { get; set; }
        public Category ActualCategory { get; set; }
        public Category ClassifierCategory { get; set; }
        public bool IsCorrectClassification
        {
            get
            {
                // True when both categories have the same name. Both must be set, so the result
                // only has meaning after classification.
                return ActualCategory.CategoryName == ClassifierCategory.CategoryName;
            }
        }
        public DocumentType DocumentType { get; set; }

        public List<DocumentToken> Tokens { get; set; }

        public List<string> RowTerms { get; set; }
        public List<string> CombinedTerms { get; set; }
        public Dictionary<string, DocumentTerm> Terms { get; set; }
        /// <summary>
        /// Returns the first value the dictionary enumerates, or null when the document has no
        /// terms.
        /// </summary>
        public DocumentTerm FirstTerm
        {
            get
            {
                foreach (var item in Terms.Values)
                {
                    return item;
                }

                return null;
            }

        }

        #endregion

        private void InitializeLists()
        {
            Tokens = new List<DocumentToken>();
            RowTerms = new List<string>();
            CombinedTerms = new List<string>();
            Terms = new Dictionary<string, DocumentTerm>();
        }

        /// <summary>
        /// Copies only name, path, content and type. Categories are left unset, and tokens and
        /// terms start as fresh empty collections from the constructor.
        /// </summary>
        public Document Copy()
        {
            Document copyDoc = new Document()
            {
                DocumentName = this.DocumentName,
                DocumentPath = this.DocumentPath,
                DocumentContent = this.DocumentContent,
                DocumentType = this.DocumentType
            };

            return copyDoc;
        }
    }
}
