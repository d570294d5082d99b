/*
 * Scores terms with the chi-square statistic per category, then marks a subset as selected under
 * one of three policies. Scores come from category term tables built from training documents. The
 * global policy ranks dataset terms by their best category score. The local policy ranks each
 * category's terms, and the document policy ranks each training document's terms by its own
 * category's scores. Each policy keeps the top n by count or by percentage and records the choice
 * in IsSelected flags.
 */
using System;
using System.Collections.Generic;

namespace Algorithm
{
    public class FeatureSelectionHelper
    {
        /// <summary>
        /// Scoring runs first because every policy sorts on the scores it writes. Category term
        /// tables and TrainDocuments must already be filled.
        /// </summary>
        public static void Selection(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            CalculateScore(dataSet, configuration);
            FeatureSelection(dataSet, configuration);
        }

        /// <summary>
        /// Uses counts of training documents for each category term. A is documents in the category
        /// with the term, B is documents outside it with the term, C is documents in it without the
        /// term, and D is the rest. Example: n = 10, A = 3, B = 1, C = 2 gives D = 4 and a score of
        /// 10 × (12 − 2)² / (5 × 5 × 4 × 6) = 1000 / 600 ≈ 1.67.
        /// </summary>
        private static void CalculateScore(DataSet dataSet, AlgorithmConfiguration configuration)
        {
            double n = dataSet.TrainDocuments.Count;
            double A, B, C, D;

            foreach (var category in dataSet.Categories)
            {
                foreach (var term in category.Terms.Values)
                {
                    A = GetNoOfDocumentTermCategory(term, category, dataSet);
                    B = GetNoOfDocumentTermNotCategory(term, category, dataSet);
                    C = GetNoOfDocumentNotTermCategory(term, category, dataSet);
                    D = n - A - B - C;
                    // All operands are doubles, so a zero factor in the denominator gives Infinity
                    // or NaN instead of an exception. NaN sorts below every number under
                    // CompareTo.
                    term.Score = n * ((A * D - B * C) * (A * D - B * C)) / ((A + C) * (B + D) * (A + B) * (C + D));
                }
            }
        }

        /// <summary>
        /// The term's document list holds each training document of this category that contains the
        /// term exactly once, so its count is A.
        /// </summary>
        private static double GetNoOfDocumentTermCategory(CategoryTerm term, Category category, DataSet dataSet)
        {
            return term.Documents.Count;
        }

        /// <summary>
        /// Sums the same term's document counts in every other category, matched by name. A
        /// category without the term adds nothing.
        /// </summary>
        private static double GetNoOfDocumentTermNotCategory(CategoryTerm term, Category category, DataSet dataSet)
        {
            int noOfDocumentsContainsTermCategory = 0;

            foreach (var cat in dataSet.Categories)
            {
                if (category.CategoryName != cat.CategoryName && cat.Terms.ContainsKey(term.TermText))
                    noOfDocumentsContainsTermCategory += cat.Terms[term.TermText].Documents.Count;
            }

            return noOfDocumentsContainsTermCategory;

        }

        /// <summary>
        /// Depends on category.TrainDocuments having been split beforehand.
        /// </summary>
        private static double GetNoOfDocumentNotTermCategory(CategoryTerm term, Category category, DataSet dataSet)
        {
            return category.TrainDocuments.Count - term.Documents.Count;
        }

        private static void FeatureSelection(DataSet dataSet, AlgorithmConfiguration configuration)
        {
            switch (configuration.Policy)
            {
                case Policy.Global:
                    {
                        ApplyGlobalPolicy(dataSet, configuration);
                    }
                    break;

                case Policy.Local:
                    {
                        ApplyLocalPolicy(dataSet, configuration);
                    }
                    break;

                case Policy.Document:
                    {
                        ApplyDocumentPolicy(dataSet, configuration);
                    }
                    break;

                // An unhandled Policy value throws after the scores have already been written.
                default: throw new Exception("Not valid policy");
            }
        }

        /// <summary>
        /// A term that appears only in test documents is in no category table and keeps score 0.
        /// </summary>
        private static void ApplyGlobalPolicy(DataSet dataSet, AlgorithmConfiguration configuration)
        {
            foreach (var dataSetTerm in dataSet.Terms.Values)
            {
                dataSetTerm.Score = GetMaxCategoryScore(dataSetTerm.TermText, dataSet);
            }

            SortScoresForDataSet(dataSet);

            int n = configuration.SelectionAmount;

            // In Rate mode the amount is a truncated percentage of the term count: 250 terms at 10
            // gives 25, while 5 terms at 10 gives 0, which the next line raises to 1.
            if (configuration.SelectionMode == SelectionMode.Rate)
            {
                n = (int)(((double)dataSet.Terms.Count * configuration.SelectionAmount) / 100);
            }

            if (n < 1) n = 1;

            int counter = 0;

            foreach (var dataSetTerm in dataSet.Terms.Values)
            {
                if (counter < n)
                {
                    dataSetTerm.IsSelected = true;
                    counter++;
                }
                else break;
            }

            // Copies the dataset-level choice onto each training document's own terms. Test
            // documents are not touched.
            foreach (var document in dataSet.TrainDocuments)
            {
                foreach (var term in document.Terms.Values)
                {
                    term.IsSelected = dataSet.Terms[term.TermText].IsSelected;
                }
            }
        }

        /// <summary>
        /// Starts from 0, so a negative score never wins and a term found in no category returns 0.
        /// </summary>
        private static double GetMaxCategoryScore(string term, DataSet dataSet)
        {
            double score = 0;
            CategoryTerm catTerm;

            foreach (var cat in dataSet.Categories)
            {
                if (cat.Terms.ContainsKey(term))
                {
                    catTerm = cat.Terms[term];

                    if (score < catTerm.Score)
                        score = catTerm.Score;
                }
            }

            return score;
        }

        /// <summary>
        /// Re-adds terms in descending score order. The selection loop walks Values from the start
        /// and takes the first n, relying on that order.
        /// </summary>
        private static void SortScoresForDataSet(DataSet dataSet)
        {
            List<DataSetTerm> sortedList = new List<DataSetTerm>();

            foreach (var dataSetTerm in dataSet.Terms.Values)
            {
                sortedList.Add(dataSetTerm);
            }

            sortedList.Sort((a, b) => b.Score.CompareTo(a.Score));

            dataSet.Terms.Clear();

            foreach (var dataSetTerm in sortedList)
            {
                dataSet.Terms.Add(dataSetTerm.TermText, dataSetTerm);
            }
        }

        /// <summary>
        /// Works like the global policy but within each category: n is measured against that
        /// category's own term table, so every category keeps at least one term.
        /// </summary>
        private static void ApplyLocalPolicy(DataSet dataSet, AlgorithmConfiguration configuration)
        {
            SortScoresForEachCategory(dataSet);

            foreach (var category in dataSet.Categories)
            {
                int n = configuration.SelectionAmount;

                if (configuration.SelectionMode == SelectionMode.Rate)
                {
                    n = (int)(((double)category.Terms.Count * configuration.SelectionAmount) / 100);
                }

                if (n < 1) n = 1;

                int counter = 0;

                foreach (var categoryTerm in category.Terms.Values)
                {
                    if (counter < n)
                    {
                        categoryTerm.IsSelected = true;
                        counter++;
                    }
                    else break;
                }

                foreach (var document in category.TrainDocuments)
                {
                    foreach (var term in document.Terms.Values)
                    {
                        // The lookup expects every training document's term to be in its
                        // category's table, which GlobalizeHelper guarantees.
                        term.IsSelected = category.Terms[term.TermText].IsSelected;
                    }
                }
            }
        }

        private static void SortScoresForEachCategory(DataSet dataSet)
        {
            foreach (var category in dataSet.Categories)
            {
                List<CategoryTerm> sortedList = new List<CategoryTerm>();

                foreach (var categoryTerm in category.Terms.Values)
                {
                    sortedList.Add(categoryTerm);
                }

                sortedList.Sort((a, b) => b.Score.CompareTo(a.Score));

                category.Terms.Clear();

                foreach (var categoryTerm in sortedList)
                {
                    category.Terms.Add(categoryTerm.TermText, categoryTerm);
                }
            }
        }

        /// <summary>
        /// Ranks and cuts each training document's terms on their own. No flags are copied
        /// elsewhere, and test documents are not visited.
        /// </summary>
        private static void ApplyDocumentPolicy(DataSet dataSet, AlgorithmConfiguration configuration)
        {
            SortScoresForEachDocument(dataSet);

            foreach (var document in dataSet.TrainDocuments)
            {
                int n = configuration.SelectionAmount;

                if (configuration.SelectionMode == SelectionMode.Rate)
                {
                    n = (int)(((double)document.Terms.Count * configuration.SelectionAmount) / 100);
                }

                if (n < 1) n = 1;

                int counter = 0;

                foreach (var term in document.Terms.Values)
                {
                    if (counter < n)
                    {
                        term.IsSelected = true;
                        counter++;
                    }
                    else break;
                }
            }
        }

        private static void SortScoresForEachDocument(DataSet dataSet)
        {
            foreach (var document in dataSet.TrainDocuments)
            {
                foreach (var documentTerm in document.Terms.Values)
                {
                    // Each term takes its score from the document's actual category. That category
                    // already has every term of its training documents.
                    documentTerm.Score = document.ActualCategory.Terms[documentTerm.TermText].Score;
                }

                List<DocumentTerm> sortedList = new List<DocumentTerm>();
                foreach (var documentTerm in document.Terms.Values)
                {
                    sortedList.Add(documentTerm);
                }

                sortedList.Sort((a, b) => b.Score.CompareTo(a.Score));

                document.Terms.Clear();

                foreach (var documentTerm in sortedList)
                {
                    document.Terms.Add(documentTerm.TermText, documentTerm);
                }
            }
        }
    }
}
