namespace Algorithm
{
    /// <summary>
    /// The Classic collection: plain text files in the _20Newsgroup layout.
    /// </summary>
    public class ClassicDataSetRetrieve : _20NewsgroupDataSetRetrieve
    {
        protected override string Name
        {
            get { return "Classic"; }
        }
    }
}
