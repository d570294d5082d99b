/*
 * Classifies the test documents with the external SVM multiclass tools. Classify writes the
 * training and test documents as feature files, runs the learner on the training file and the
 * classifier on the test file, then reads the predictions back into each test document. Each path
 * is stored on the configuration as it is built, because later steps derive their paths from the
 * training file name and read files written earlier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Globalization;

namespace Algorithm
{
    public class ClassificationHelper
    {
        public static void Classify(AlgorithmConfiguration configuration, DataSet dataSet)
        {
            GenerateTrainFile(dataSet, configuration);
            GenerateTestFile(dataSet, configuration);
            Execute(dataSet, configuration);
            GetResults(dataSet, configuration);
        }

        /// <summary>
        /// Each line is "&lt;category index + 1&gt; &lt;term index + 1&gt;:&lt;value&gt; ...", with
        /// 1-based labels and feature numbers. The value is the term's Idf times its frequency in
        /// the document, so a term at Index 4 with Idf 0.5 seen 3 times becomes "5:1.5".
        /// </summary>
        private static void GenerateTrainFile(DataSet dataSet, AlgorithmConfiguration configuration)
        {
            configuration.TrainFilePath = @"SVM-Light\" + Common.Common.GetSafeFileName() + "_train.dat";
            
            StreamWriter writer = new StreamWriter(configuration.TrainFilePath);

            foreach (var item in dataSet.TrainDocuments)
            {
                List<double[]> valuePairs = new List<double[]>();

                foreach (var term in item.Terms.Values)
                {
                    if (term.IsSelected)
                    {
                        DataSetTerm dataSetTerm = dataSet.Terms[term.TermText];
                        valuePairs.Add(new double[]{dataSetTerm.Index + 1, dataSetTerm.Idf * term.Frequency});
                    }
                }

                // Only selected terms count for training. If none are selected, the document falls
                // back to its first term, or to a single "1:1" feature when it has no terms, so no
                // training line is left without features.
                if (valuePairs.Count == 0)
                {
                    DocumentTerm term = item.FirstTerm;
                    if (term != null)
                    {
                        DataSetTerm dataSetTerm = dataSet.Terms[term.TermText];
                        valuePairs.Add(new double[] { dataSetTerm.Index + 1, dataSetTerm.Idf * term.Frequency });
                    }
                    else
                    {
                        valuePairs.Add(new double[] { 1, 1 });
                    }
                }

                // Features are sorted by number because the SVM-light file format lists them in
                // ascending order.
                valuePairs.Sort(delegate(double[] a, double[] b) { return a[0].CompareTo(b[0]); });

                List<string> values = new List<string>();
                foreach (double[] value in valuePairs)
                {
                    // Invariant culture keeps "." as the decimal separator whatever the machine's
                    // locale.
                    values.Add(string.Format(CultureInfo.InvariantCulture, "{0}:{1}", value[0], value[1]));
                }

                writer.WriteLine(
                      (dataSet.GetCategoryIndex(item.ActualCategory) + 1).ToString()
                    + " "
                    + string.Join(" ", values.ToArray())
                    );
            }
            writer.Close();
        }

        private static void GenerateTestFile(DataSet dataSet, AlgorithmConfiguration configuration)
        {
            // Replacing "train" turns, for example, "SVM-Light\run_train.dat" into
            // "SVM-Light\run_test.dat".
            configuration.TestFilePath = configuration.TrainFilePath.Replace("train", "test");
            
            StreamWriter writer = new StreamWriter(configuration.TestFilePath);

            foreach (var item in dataSet.TestDocuments)
            {
                List<double[]> valuePairs = new List<double[]>();
                
                // Unlike training, selection is ignored here: every term that also occurs in the
                // training set is written. A document with none of them gets a label followed by
                // no features.
                foreach (var term in item.Terms.Values)
                {
                    DataSetTerm dataSetTerm = dataSet.Terms[term.TermText];

                    if (dataSetTerm.ExistInTrainSet)
                    {
                        valuePairs.Add(new double[] { dataSetTerm.Index + 1, dataSetTerm.Idf * term.Frequency });
                    }


                }

                valuePairs.Sort(delegate(double[] a, double[] b) { return a[0].CompareTo(b[0]); });

                List<string> values = new List<string>();
                foreach (double[] value in valuePairs)
                {
                    values.Add(string.Format(CultureInfo.InvariantCulture, "{0}:{1}", value[0], value[1]));
                }

                writer.WriteLine(
                      (dataSet.GetCategoryIndex(item.ActualCategory) + 1).ToString()
                    + " "
                    + string.Join(" ", values.ToArray())
                    );
            }

            writer.Close();
        }

        private static void Execute(DataSet dataSet, AlgorithmConfiguration configuration)
        {
            // Model and output paths come from the training path, so GenerateTrainFile must have
            // run first.
            configuration.ModelFilePath = configuration.TrainFilePath.Replace("train.dat", "model.model");
            configuration.OutputFilePath = configuration.TrainFilePath.Replace("train.dat", "output.out");

            Process learnProcess = new Process();
            learnProcess.StartInfo.UseShellExecute = false;
            learnProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            learnProcess.StartInfo.FileName = Path.Combine("SVM-Light", "svm_multiclass_learn.exe");
            // -c 500 sets the learner's trade-off constant C, and the paths are quoted so that
            // spaces in them survive.
            learnProcess.StartInfo.Arguments = "-c 500 " + QuoteArgument(configuration.TrainFilePath) + " " + QuoteArgument(configuration.ModelFilePath);
            learnProcess.StartInfo.CreateNoWindow = true;
            learnProcess.Start();
            // Waiting for exit ensures the model file is complete before the classifier reads it.
            learnProcess.WaitForExit();
            learnProcess.Dispose();


            Process classifyProcess = new Process();
            classifyProcess.StartInfo.UseShellExecute = false;
            classifyProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            classifyProcess.StartInfo.FileName = Path.Combine("SVM-Light", "svm_multiclass_classify.exe");
            classifyProcess.StartInfo.Arguments = QuoteArgument(configuration.TestFilePath) + " " + QuoteArgument(configuration.ModelFilePath) + " " + QuoteArgument(configuration.OutputFilePath);
            classifyProcess.StartInfo.CreateNoWindow = true;
            classifyProcess.Start();
            // Waiting here ensures the output file is written before GetResults opens it.
            classifyProcess.WaitForExit();
            classifyProcess.Dispose();
        }

        /// <summary>
        /// Embedded double quotes are removed rather than escaped, and null becomes an empty quoted
        /// argument.
        /// </summary>
        private static string QuoteArgument(string argument)
        {
            if (argument == null)
                return "\"\"";
            return "\"" + argument.Replace("\"", string.Empty) + "\"";
        }

        private static void GetResults(DataSet dataSet, AlgorithmConfiguration configuration)
        {
            using (StreamReader reader = new StreamReader(configuration.OutputFilePath))
            {
                foreach (var item in dataSet.TestDocuments)
                {
                    // Reads one output line per test document, in the order the test file was
                    // written. The first space-separated token is the predicted 1-based label,
                    // which is turned back into a 0-based category index.
                    item.ClassifierCategory = dataSet.GetCategory(int.Parse(reader.ReadLine().Split(' ')[0]) - 1);
                }
            }
        }
    }
}
