using System;
using System.IO;
using System.Linq;
using Algorithm;
using Xunit;

namespace Tests
{
    public class CollectionTests
    {
        static ExperimentRun RunOn(string dataSetName)
        {
            AlgorithmConfiguration configuration = Programs.ExampleConfiguration();
            configuration.DataSetName = dataSetName;
            // This relies on the example path containing "_20Newsgroup". If it does not, Replace
            // leaves the path unchanged and every case reads the example collection.
            configuration.DataSetPath = configuration.DataSetPath.Replace("_20Newsgroup", dataSetName);
            return Programs.RunExperiment(configuration);
        }

        // Each collection has three categories and one test document in each; _7Sector's pages
        // lie in industry folders inside the sectors' folders.
        [Theory]
        [InlineData("Classic")]
        [InlineData("Reuters")]
        [InlineData("_7Sector")]
        public void ReaderRunsItsCollectionThroughTheExperiment(string dataSetName)
        {
            ExperimentRun run = RunOn(dataSetName);

            Assert.Equal(dataSetName, run.DataSetName);
            Assert.Equal(3, run.CategoryRows.Length);
            // The first four cells of a row are that category's confusion counts. Each test
            // document adds one to exactly one of them, so each row sums to the number of test
            // documents.
            Assert.All(run.CategoryRows, row => Assert.Equal(3, row[0] + row[1] + row[2] + row[3]));
        }

        [Fact]
        public void WebKBRunsThroughTheExperimentOnThePagesText()
        {
            ExperimentRun run = RunOn("WebKB");

            Assert.Equal("WebKB", run.DataSetName);
            Assert.Equal(3, run.CategoryRows.Length);

            // inner_categories.txt has a blank line between its train and test folders.
            DataSet dataSet = new WebKBDataSetRetrieve().GenerateRowDataSet(Path.Combine(Programs.Root, "tests", "Data", "WebKB"));
            Assert.Equal(6, dataSet.TrainDocuments.Count);
            Assert.Equal(3, dataSet.TestDocuments.Count);
            foreach (Document document in dataSet.Documents)
            {
                // Page text must come out without tags or the doctype.
                Assert.DoesNotContain("<", document.DocumentContent);
                Assert.DoesNotContain("DOCTYPE", document.DocumentContent);
            }
            Assert.Contains("syllabus", string.Join(" ", dataSet.GetCategory("course").TrainDocuments.Select(d => d.DocumentContent)));
        }
    }
}
