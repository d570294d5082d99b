/*
 * Loads a collection laid out as train and test folders, each holding one subfolder per category,
 * into a DataSet. Categories are read first, then all training files, then all test files, so each
 * category's Documents list holds its train documents before its test ones. Category-level and
 * dataset-level split lists are built afterwards. Subclasses change the dataset name, the folder
 * search depth and how file text is read through three virtual members.
 */
using System;
using System.IO;
using Common;

namespace Algorithm
{
    /// <summary>
    /// Layout expected: train\&lt;category&gt;\ and test\&lt;category&gt;\, with categories taken
    /// from categories.txt. A missing category folder throws. The readers of the collections in
    /// the same layout derive from it.
    /// </summary>
    public class _20NewsgroupDataSetRetrieve : DataSetRetrieve
    {
        /// <summary>
        /// Becomes DataSetName on the loaded dataset.
        /// </summary>
        protected virtual string Name
        {
            get { return "_20Newsgroup"; }
        }

        /// <summary>
        /// Where a category folder's documents are found: directly inside it, or anywhere below.
        /// </summary>
        protected virtual SearchOption DocumentSearch
        {
            get { return SearchOption.TopDirectoryOnly; }
        }

        /// <summary>
        /// Reads one file's text. Subclasses can override it to read content another way.
        /// </summary>
        protected virtual string ReadContent(string filePath)
        {
            return FileReadHelper.ReadFileContent(filePath);
        }

        public override DataSet GenerateRowDataSet(string dataPath)
        {
            DataSet dataSet = new DataSet
            {
                DataSetName = Name,
                DataSetPath = dataPath
            };

            dataPath = FileReadHelper.GetPathNameWithSlash(dataPath);

            GetCategories(dataPath, dataSet);

            // Train is read before Test, so documents appear in that order in every Documents
            // list.
            GetDataByType(dataPath, dataSet, DocumentType.Train);

            GetDataByType(dataPath, dataSet, DocumentType.Test);

            foreach (var category in dataSet.Categories)
            {
                category.SeperateTrainAndTestDocuments();
            }

            dataSet.SeperateTrainAndTestDocuments();

            return dataSet;
        }

        /// <summary>
        /// Each trimmed non-empty line of categories.txt becomes a category, and duplicates are
        /// kept.
        /// </summary>
        private void GetCategories(string dataPath, DataSet dataSet)
        {
            StreamReader file = new StreamReader(dataPath + "categories.txt");

            while (!file.EndOfStream)
            {
                string categoryName = file.ReadLine().Trim();

                if (!string.IsNullOrEmpty(categoryName))
                    dataSet.Categories.Add(new Category { CategoryName = categoryName });
            }

            file.Close();
        }

        private void GetDataByType(string dataPath, DataSet dataSet, DocumentType dataType)
        {
            // Yields dataPath + "train\" or "test\". Category names are appended to it with no
            // trailing separator.
            dataPath = dataPath + (dataType == DocumentType.Train ? "train" : "test") + "\\";

            string[] fileList;

            Document document;

            foreach (var category in dataSet.Categories)
            {
                // The "*" pattern takes every file. Under AllDirectories, files in nested folders
                // also become documents of this category.
                fileList = Directory.GetFiles(dataPath + category.CategoryName, "*", DocumentSearch);

                foreach (var item in fileList)
                {
                    document = new Document
                    {
                        DocumentName = Path.GetFileName(item),
                        DocumentPath = item,
                        DocumentType = dataType,
                        DocumentContent = ReadContent(item),
                        ActualCategory = category
                    };

                    category.Documents.Add(document);
                    dataSet.Documents.Add(document);
                }
            }
        }
    }
}
