using System.IO;
using Common;

namespace Algorithm
{
    /// <summary>
    /// The _7Sector collection: web pages in the _20Newsgroup layout, found anywhere below each
    /// sector's folder, since the sectors nest industry folders.
    /// </summary>
    public class _7SectorDataSetRetrieve : _20NewsgroupDataSetRetrieve
    {
        protected override string Name
        {
            get { return "_7Sector"; }
        }

        protected override SearchOption DocumentSearch
        {
            get { return SearchOption.AllDirectories; }
        }

        protected override string ReadContent(string filePath)
        {
            return FileReadHelper.ReadHTMLFileContent(filePath);
        }
    }
}
