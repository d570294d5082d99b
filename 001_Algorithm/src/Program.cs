using System.IO;
using System.Xml.Serialization;

namespace Algorithm
{
    /// <summary>
    /// Runs one experiment with the XML configuration file named on the command line.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            AlgorithmConfiguration configuration;
            using (StreamReader reader = new StreamReader(args[0]))
            {
                configuration = (AlgorithmConfiguration)new XmlSerializer(typeof(AlgorithmConfiguration)).Deserialize(reader);
            }

            new AlgorithmTunnel(configuration, new ConsoleOutputWindow()).Run();
        }
    }
}
