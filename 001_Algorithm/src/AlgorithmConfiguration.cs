using System.Text;

namespace Algorithm
{
    /// <summary>
    /// The settings of one experiment, read from an XML configuration file; the file paths at the
    /// end are filled in while the experiment runs.
    /// </summary>
    public class AlgorithmConfiguration
    {
        public string DataSetName { get; set; }
        public string DataSetPath { get; set; }
        public string StopWordFilePath { get; set; }

        public bool AddRowFeatures { get; set; }
        public bool AddSemanticFeatues { get; set; }
        public bool AddNouns { get; set; }
        public bool AddVerbs { get; set; }
        public bool AddAdjectives { get; set; }
        public bool AddAdverbs { get; set; }
        public bool AddSynonyms { get; set; }
        public bool AddHypernyms { get; set; }
        public bool AddHyponyms { get; set; }
        public bool AddMeronyms { get; set; }
        public bool AddTopics { get; set; }

        public bool ApplyDisambiguation { get; set; }
        public bool DisambiguationMode { get; set; }
        public DisambiguationCriteria DisambiguationCriteria { get; set; }
        public int DisambiguationRate { get; set; }
        public string DisambiguationFileSavePath { get; set; }

        public Policy Policy { get; set; }
        public SelectionMode SelectionMode { get; set; }
        public int SelectionAmount { get; set; }

        public string TrainFilePath { get; set; }
        public string TestFilePath { get; set; }
        public string ModelFilePath { get; set; }
        public string OutputFilePath { get; set; }
        public string ReportFilePath { get; set; }

        /// <summary>
        /// One "name,value" line per setting, for the head of the report.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (var property in GetType().GetProperties())
            {
                builder.AppendLine(property.Name + "," + property.GetValue(this, null));
            }
            return builder.ToString().TrimEnd();
        }
    }
}
