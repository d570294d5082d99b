/*
 * Runs the experiment pipeline end to end and also tests its helpers one at a time with xUnit. The
 * first tests run the example configuration through Programs.RunExperiment. They check the step
 * log, the per-category rows and the averaged F values against the label and prediction files the
 * run leaves behind. The later tests build small DataSet objects by hand and call the term,
 * evaluation and weighting helpers directly. They then check the numbers those helpers write back
 * into documents, categories and terms.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Algorithm;
using PorterStemmerAlgorithm;
using Xunit;

namespace Tests
{
    public class ExperimentTests
    {
        [Fact]
        public void ExampleRunsEveryStepReportsThePredictionsAndStoresTheRun()
        {
            ExperimentRun run = Programs.RunExperiment(Programs.ExampleConfiguration());

            // Each output line starts with its step name, so taking the first space-separated word
            // of every non-empty line gives the steps in the order they ran, and a missing or
            // reordered step fails the comparison.
            string[] steps = run.Output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(line => line.Split(' ')[0]).ToArray();
            Assert.Equal(new[] { "Started", "Initialize", "GetDataSet", "GetTerms", "Globalize", "FeatureWeighting",
                "FeatureSelection", "Classification", "ResultEvaluation", "Reporting", "Total" }, steps);

            Assert.Equal("_20Newsgroup", run.DataSetName);
            Assert.Equal("_20Newsgroup", run.Line("DataSetName"));
            Assert.Equal("Global", run.Line("Policy"));

            // categories.txt has a blank line and a padded name: still three categories, each
            // counting the six test documents.
            double[][] rows = run.CategoryRows;
            Assert.Equal(3, rows.Length);
            // The first four entries of every row add up to six, so each test document falls into
            // exactly one of those four counts for every category.
            Assert.All(rows, row => Assert.Equal(6, row[0] + row[1] + row[2] + row[3]));

            // One label a document, so micro F is the share of test documents the SVM got right.
            string[] actual = File.ReadAllLines(Programs.FileOfRun(run.Line("TestFilePath"))).Select(line => line.Split(' ')[0]).ToArray();
            string[] predicted = File.ReadAllLines(Programs.FileOfRun(run.Line("OutputFilePath")));
            Assert.Equal(6, predicted.Length);
            // Zip pairs each actual label with its predicted line and averages 1 for a match and 0
            // otherwise; for example, 5 right out of 6 gives 0.8333…, compared to six decimal
            // places.
            double accuracy = actual.Zip(predicted, (a, p) => a == p ? 1.0 : 0.0).Average();
            Assert.Equal(accuracy, double.Parse(run.Line("Micro Avereage F")), 6);
            // The macro value must equal the plain mean of each row's seventh entry (row[6]).
            Assert.Equal(rows.Average(row => row[6]), double.Parse(run.Line("Macro Avereage F")), 6);
        }

        [Fact]
        public void ACommaCultureStillWritesPointsInTheSvmFilesAndTheReport()
        {
            // The second argument names a locale whose decimal separator is a comma; the run must
            // still write points.
            ExperimentRun run = Programs.RunExperiment(Programs.ExampleConfiguration(), "de_DE.UTF-8");

            // The train file must begin with a label, a space and an index:value pair whose value
            // uses a point.
            Assert.Matches(@"^\d+ \d+:\d+\.\d+ ", File.ReadAllText(Programs.FileOfRun(run.Line("TrainFilePath"))));
            Assert.All(run.CategoryRows, row => Assert.Equal(7, row.Length));
            // Parsing with the invariant culture only succeeds if the report wrote a point.
            Assert.InRange(double.Parse(run.Line("Micro Avereage F"), CultureInfo.InvariantCulture), 0, 1);
        }

        [Theory]
        [InlineData(Policy.Local, SelectionMode.Rate)]
        [InlineData(Policy.Document, SelectionMode.Rate)]
        [InlineData(Policy.Global, SelectionMode.Static)]
        public void OtherPoliciesAndStaticModeRunThrough(Policy policy, SelectionMode mode)
        {
            AlgorithmConfiguration configuration = Programs.ExampleConfiguration();
            configuration.Policy = policy;
            configuration.SelectionMode = mode;
            // Five is used as the amount for both the rate and the static modes.
            configuration.SelectionAmount = 5;

            ExperimentRun run = Programs.RunExperiment(configuration);

            Assert.Equal(policy.ToString(), run.Line("Policy"));
            Assert.Equal(3, run.CategoryRows.Length);
        }

        [Fact]
        public void TermsLoseStopWordsBeforeTheyAreStemmed()
        {
            // The stop list is loaded before GetTerms runs, because GetTerms needs it to drop
            // "this", "is", "where" and "were".
            StopWordService.Create(Path.Combine(Programs.AlgorithmFolder, "stopwords.txt"));
            DataSet dataSet = new DataSet();
            dataSet.Documents.Add(new Document { DocumentContent = "This is where ponies were; caresses." });

            GetTermsHelper.GetTerms(new AlgorithmConfiguration { AddRowFeatures = true }, dataSet);

            // "this" stemmed first would become "thi" and pass the list.
            Assert.Equal(new[] { "poni", "caress" }, dataSet.Documents[0].CombinedTerms);
        }

        [Theory]
        [InlineData("caresses", "caress")]
        [InlineData("ponies", "poni")]
        [InlineData("relational", "relat")]
        [InlineData("generalizations", "gener")]
        [InlineData("agreed", "agre")]
        [InlineData("hopping", "hop")]
        [InlineData("filing", "file")]
        [InlineData("happy", "happi")]
        [InlineData("conditional", "condit")]
        [InlineData("adjustment", "adjust")]
        [InlineData("controlling", "control")]
        [InlineData("is", "is")]
        public void StemmerFollowsPortersRules(string word, string stem)
        {
            Assert.Equal(stem, new PorterStemmer().stemTerm(word));
        }

        [Fact]
        public void EvaluationCountsEachCategoryAndAveragesMicroAndMacro()
        {
            DataSet dataSet = new DataSet();
            Category a = new Category("a"), b = new Category("b"), c = new Category("c");
            dataSet.Categories.AddRange(new[] { a, b, c });
            // Each pair is actual then predicted: a→a, a→b, b→b, c→b. For a this gives TP 1 and FN
            // 1 (the a→b document), with the other two counted as TN. For b it gives TP 1, FP 2
            // (from a→b and c→b) and TN 1.
            foreach (var pair in new[] { new[] { a, a }, new[] { a, b }, new[] { b, b }, new[] { c, b } })
                dataSet.TestDocuments.Add(new Document { ActualCategory = pair[0], ClassifierCategory = pair[1] });

            ResultEvaluationHelper.Evaluate(new AlgorithmConfiguration(), dataSet);

            Assert.Equal(new[] { 1, 0, 1, 2 }, new[] { a.TP, a.FP, a.FN, a.TN });
            Assert.Equal(new[] { 1, 2, 0, 1 }, new[] { b.TP, b.FP, b.FN, b.TN });
            Assert.Equal(1.0, a.Precision);
            Assert.Equal(0.5, a.Recall);
            // F for a is 2·1·0.5/(1+0.5) = 2/3.
            Assert.Equal(2 / 3.0, a.FMeasure, 9);
            Assert.Equal(1 / 3.0, b.Precision, 9);
            // c is never predicted: its ratios with a zero denominator count as 0.
            Assert.Equal(0.0, c.Precision);
            Assert.Equal(0.0, c.FMeasure);

            // Micro counts sum over categories: TP is 1+1+0 = 2 and FP is 0+2+0 = 2, so precision
            // is 2/4 = 0.5.
            Assert.Equal(2.0, dataSet.TP);
            Assert.Equal(2.0, dataSet.FP);
            Assert.Equal(0.5, dataSet.Precision);
            Assert.Equal(0.5, dataSet.MicroF);
            // Macro F is the mean of the per-category F values: a is 2/3, b is 2·(1/3)·1/(4/3) =
            // 0.5, and c is 0.
            Assert.Equal((2 / 3.0 + 0.5) / 3, dataSet.MacroF, 9);
        }

        [Fact]
        public void WeightingGivesLogOfTrainingDocumentsOverThoseWithTheTerm()
        {
            DataSet dataSet = new DataSet();
            for (int i = 0; i < 4; i++)
                dataSet.TrainDocuments.Add(new Document());
            dataSet.TrainDocuments[0].Terms.Add("car", new DocumentTerm { TermText = "car" });
            dataSet.TrainDocuments[1].Terms.Add("car", new DocumentTerm { TermText = "car" });
            dataSet.Terms.Add("car", new DataSetTerm { TermText = "car" });

            FeatureWeightingHelper.Weighting(new AlgorithmConfiguration(), dataSet);

            // Four training documents, two of which contain "car", give a natural log of 4/2,
            // which is ln 2.
            Assert.Equal(Math.Log(2), dataSet.Terms["car"].Idf, 9);
        }
    }
}
