/*
 * Loads a collection of HTML files into a DataSet. Category names come from categories.txt.
 * inner_categories.txt lists subfolders, each marked train or test, and every category is searched
 * under every listed subfolder. Each file becomes a Document attached to both its category and the
 * dataset, and both levels are then split into train and test lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;

namespace Algorithm
{
    public class WebKBDataSetRetrieve : DataSetRetrieve
    {
        public override DataSet GenerateRowDataSet(string dataPath)
        {
            DataSet dataSet = new DataSet
            {
                DataSetName = "WebKB",
                DataSetPath = dataPath
            };

            dataPath = FileReadHelper.GetPathNameWithSlash(dataPath);

            GetCategories(dataPath, dataSet);

            // Rows are expected as folder|type. A row without '|' makes the index [1] below throw
            // IndexOutOfRangeException.
            List<string> innerCategoriesRows = FileReadHelper.ReadFileLineByLine(dataPath + "inner_categories.txt");

            DocumentType documentType;
            string directoryPath;
            string[] fileList;

            Document document;

            foreach (var category in dataSet.Categories)
            {
                foreach (var innerCategory in innerCategoriesRows)
                {
                    // Only the exact word train, after trimming, gives a training document. Any
                    // other value, including Train in another case, counts as test.
                    documentType = innerCategory.Split('|')[1].Trim() == "train" ? DocumentType.Train : DocumentType.Test;

                    // Joined with backslashes: for category A and row x|train the folder is
                    // dataPath + "A\x\".
                    directoryPath = dataPath + category.CategoryName + "\\" + innerCategory.Split('|')[0].Trim() +
                                    "\\";

                    // Only files directly inside the folder are read. A missing folder throws
                    // DirectoryNotFoundException.
                    fileList = Directory.GetFiles(directoryPath);

                    foreach (var file in fileList)
                    {
                        document = new Document
                        {
                            DocumentPath = file,
                            DocumentName = Path.GetFileName(file),
                            DocumentType = documentType,
                            DocumentContent = FileReadHelper.ReadHTMLFileContent(file),
                            ActualCategory = category
                        };

                        category.Documents.Add(document);
                        dataSet.Documents.Add(document);
                    }
                }

                category.SeperateTrainAndTestDocuments();
            }

            dataSet.SeperateTrainAndTestDocuments();

            return dataSet;
        }

        /// <summary>
        /// Each trimmed non-empty line becomes one category, and repeated names are not merged.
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
    }
}
