namespace Algorithm
{
    /// <summary>
    /// The Reuters collection: plain text files in the _20Newsgroup layout.
    /// </summary>
    public class ReutersDataSetRetrieve : _20NewsgroupDataSetRetrieve
    {
        protected override string Name
        {
            get { return "Reuters"; }
        }
    }
}
