using System.Text;
using HtmlAgilityPack;

namespace CustomParsers
{
    public class ParseHTML
    {
        public static int noTagCount = 0;
        public static int parseCount = 0;

        public static string DoParsing(string html)
        {
            parseCount ++;
            // strip the BOM `<!-- BAD -->` or otherwise might raise error.
            int i = html.IndexOf("<");
            if(i != -1)
              html = html.Substring(i);
            // A page with no tag is counted here and parsed whole.
            if(i == -1){
                noTagCount ++;
            }
            i = 0;
            // A "!" at index 1 means the page opens with "<!", a declaration; i moves to the next
            // "<" so the cut below drops it. With no "<" after it the page is parsed whole.
            while( html.IndexOf("!", i) == 1 && html.IndexOf("<", 1) != -1 ){
                i = html.IndexOf("<", 1);
            }
            if(i != 0)
              html = html.Substring(i);

            var doc = new HtmlDocument();
            doc.LoadHtml(html);
            var outStr = new StringBuilder();
            // SelectNodes returns null, not an empty collection, when nothing matches, so an empty
            // string is returned.
            HtmlNodeCollection textNodes = doc.DocumentNode.SelectNodes("//text()");
            if(textNodes == null)
              return outStr.ToString();
            foreach(HtmlNode node in textNodes){
                outStr.AppendLine(((HtmlTextNode)node).Text);
            }
            return outStr.ToString();
        }
    }

}
