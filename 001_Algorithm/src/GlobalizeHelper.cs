/*
 * Turns each document's CombinedTerms into counted term tables at three levels, in order: per
 * document, per category for training documents, and dataset-wide through DataSet.AddTerm. The
 * second and third passes read the per-document dictionaries built by the first, so the passes
 * cannot be reordered.
 */
namespace Algorithm
{
    public class GlobalizeHelper
    {
        public static void GlobalizeTerms(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            foreach (var document in dataSet.Documents)
            {
                // A repeat adds 1 to the existing entry: for cat, dog, cat the document ends with
                // cat 2 and dog 1.
                foreach (var term in document.CombinedTerms)
                {
                    if (document.Terms.ContainsKey(term))
                        document.Terms[term].Frequency += 1;
                    else
                        document.Terms.Add(term, new DocumentTerm
                        {
                            TermText = term                            
                        });
                }
            }

            // Adds this document once per distinct term to its actual category's table, and
            // FeatureSelectionHelper reads those lists as document counts. Only TrainDocuments are
            // used, so the split must already exist.
            foreach (var document in dataSet.TrainDocuments)
            {
                foreach (var docTerm in document.Terms.Values)
                {
                    if (document.ActualCategory.Terms.ContainsKey(docTerm.TermText))
                    {
                        document.ActualCategory.Terms[docTerm.TermText].Documents.Add(document);
                    }
                    else
                    {
                        document.ActualCategory.Terms.Add(docTerm.TermText, new CategoryTerm { TermText = docTerm.TermText });
                        document.ActualCategory.Terms[docTerm.TermText].Documents.Add(document);
                    }
                }
            }

            // Every document, train and test, registers each distinct term once, which also raises
            // that term's train/test flags.
            foreach (var document in dataSet.Documents)
            {
                foreach (var term in document.Terms)
                {
                    dataSet.AddTerm(term.Key, document);
                }
            }
        }
    }
}
