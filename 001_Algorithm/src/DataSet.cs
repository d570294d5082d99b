/*
 * Holds one corpus: all documents with their train/test split, the categories, a token cache keyed
 * by word and tag, a dataset-wide term index, and fields for evaluation totals. Loaders fill
 * Documents and Categories and then call SeperateTrainAndTestDocuments. GlobalizeHelper registers
 * terms through AddTerm, and feature selection scores and reorders Terms. SD and Mean summarise
 * how many documents each category holds.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Algorithm
{
    public class DataSet
    {
        public DataSet()
        {
            InitializeLists();
        }

        public DataSet(string dataSetName)
        {
            DataSetName = dataSetName;
            InitializeLists();
        }

        public string DataSetName { get; set; }

        public string DataSetPath { get; set; }

        public Dictionary<string, Token> Tokens { get; set; }

        public Dictionary<string, DataSetTerm> Terms { get; set; }

        public List<Document> Documents { get; set; }

        public List<Category> Categories { get; set; }

        public List<Document> TrainDocuments { get; set; }

        public List<Document> TestDocuments { get; set; }

        public double TP { get; set; }

        public double TN { get; set; }

        public double FP { get; set; }

        public double FN { get; set; }

        public double Precision { get; set; }

        public double Recall { get; set; }

        public double MicroF { get; set; }

        public double MacroF { get; set; }

        private void InitializeLists()
        {
            Tokens = new Dictionary<string, Token>();

            Terms = new Dictionary<string, DataSetTerm>();

            Documents = new List<Document>();

            Categories = new List<Category>();

            TrainDocuments = new List<Document>();

            TestDocuments = new List<Document>();

            TP = 0;

            TN = 0;

            FP = 0;

            FN = 0;

            Precision = 0;

            Recall = 0;

            MicroF = 0;

            MacroF = 0;
        }

        /// <summary>
        /// Rebuilds both lists from Documents, so it can be called again after documents change. A
        /// document whose type is neither Train nor Test ends up in neither list.
        /// </summary>
        public void SeperateTrainAndTestDocuments()
        {
            TrainDocuments.Clear();

            TestDocuments.Clear();

            foreach (var document in Documents)
            {
                if (document.DocumentType == DocumentType.Train)
                    TrainDocuments.Add(document);

                else if (document.DocumentType == DocumentType.Test)
                    TestDocuments.Add(document);
            }
        }

        public Category GetCategory(string categoryName)
        {
            foreach (var category in Categories)
            {
                if (category.CategoryName == categoryName)
                {
                    return category;
                }
            }

            return null;
        }

        /// <summary>
        /// Interns tokens under the key value + "_" + tag name, so one word under one tag shares a
        /// single Token. A second "run" tagged Verb returns the first instance and drops the
        /// argument, while "run" tagged Noun gets its own entry.
        /// </summary>
        public Token AddToTokens(Token token)
        {
            if (!Tokens.ContainsKey(token.Value + "_" + token.POSTTag.ToString()))
            {
                Tokens.Add(token.Value + "_" + token.POSTTag.ToString(), token);
                return token;
            }
            else
            {
                return Tokens[token.Value + "_" + token.POSTTag.ToString()];
            }
        }

        /// <summary>
        /// Records one document containing a term. For a known term, the document is appended and a
        /// flag is raised: a Test document sets ExistInTestSet, and any other type sets
        /// ExistInTrainSet. Flags are never cleared here.
        /// </summary>
        public void AddTerm(string termText, Document document)
        {
            if (Terms.ContainsKey(termText))
            {
                if (document.DocumentType == DocumentType.Test)
                    Terms[termText].ExistInTestSet = true;
                else
                    Terms[termText].ExistInTrainSet = true;

                Terms[termText].Documents.Add(document);
            }
            else
            {
                // Index is the count before insertion, so terms are numbered 0, 1, 2… in the order
                // first seen.
                DataSetTerm dataSetTerm = new DataSetTerm
                {
                    TermText = termText,
                    Index = Terms.Count,
                    ExistInTestSet = document.DocumentType == DocumentType.Test,
                    ExistInTrainSet = document.DocumentType == DocumentType.Train
                };

                dataSetTerm.Documents.Add(document);
                Terms.Add(termText, dataSetTerm);
            }
        }

        /// <summary>
        /// Reads document.Terms, which GlobalizeHelper fills, and TrainDocuments, which must
        /// already be split.
        /// </summary>
        public int GetNoOfTrainDocumentsContainsTerm(string term)
        {
            int noOfDocuments = 0;

            foreach (var document in TrainDocuments)
            {
                if (document.Terms.ContainsKey(term))
                    noOfDocuments++;
            }

            return noOfDocuments;
        }

        /// <summary>
        /// Matches by name rather than by reference. Returns the zero-based position of the first
        /// match, or -1 if none matches.
        /// </summary>
        public int GetCategoryIndex(Category category)
        {
            int index = -1;

            foreach (var cat in Categories)
            {
                index++;

                if (cat.CategoryName == category.CategoryName)
                {
                    return index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns null for a negative index or one past the end.
        /// </summary>
        public Category GetCategory(int index)
        {
            int counter = -1;

            foreach (var cat in Categories)
            {
                counter++;
                if (counter == index)
                    return cat;
            }

            return null;
        }

        /// <summary>
        /// Population standard deviation of per-category document counts, train and test together.
        /// With no categories, Average throws InvalidOperationException, here and in Mean.
        /// </summary>
        public double SD
        {
            get
            {
                List<double> doubleList = new List<double>();

                foreach (var cat in Categories)
                {
                    doubleList.Add(cat.Documents.Count);
                }

                return GetStandardDeviation(doubleList);
            }
        }

        public double Mean
        {
            get
            {
                List<double> doubleList = new List<double>();

                foreach (var cat in Categories)
                {
                    doubleList.Add(cat.Documents.Count);
                }

                return doubleList.Average();
            }
        }

        /// <summary>
        /// Variance is the mean of the squares minus the square of the mean. For counts 2 and 4:
        /// mean 3, mean of squares (4 + 16) / 2 = 10, variance 1, result 1.
        /// </summary>
        private double GetStandardDeviation(List<double> doubleList)
        {
            var average = doubleList.Average();
            double sumOfSquaresOfDifferences = 0;
            double variance;

            foreach (var item in doubleList)
            {
                sumOfSquaresOfDifferences += item * item;
            }

            variance = sumOfSquaresOfDifferences / doubleList.Count;

            return Math.Sqrt(variance - (average * average));
        }
    }
}
