using HtmlAgilityPack;
using System;
using System.Text;

namespace Common
{
    public class ParseHTML
    {
        public static int noTagCount = 0, parseCount = 0;

        /// <summary>
        /// Drops any text before the first '&lt;', then skips leading tags whose second character
        /// is '!', such as a doctype or comment, before parsing the rest.
        /// </summary>
        public static string DoParsing(string html)
        {
            parseCount++;
            var startTagIndex = html.IndexOf("<");
            if (startTagIndex != -1)
                html = html.Substring(startTagIndex);
            // Counts inputs that hold no '<' at all; parseCount counts every call.
            if (startTagIndex == -1)
            {
                noTagCount++;
            }
            startTagIndex = 0;
            while (true)
            {
                // Only a '!' at index 1, as in "<!", counts as a skipped tag; the loop stops at
                // the first other tag, or keeps the whole page when no tag follows.
                if (html.IndexOf("!", startTagIndex) == 1 && html.IndexOf("<", 1) != -1)
                    startTagIndex = html.IndexOf("<", 1);
                else break;
            }
            if (startTagIndex != 0)
                html = html.Substring(startTagIndex);
            HtmlDocument doc = new HtmlDocument();
            doc.LoadHtml(html);

            StringBuilder sb = new StringBuilder();
            var textNodes = doc.DocumentNode.SelectNodes("//text()");
            // SelectNodes returns null when no node matches, so an empty string comes back.
            if (textNodes == null)
                return sb.ToString();
            foreach (var node in textNodes)
            {
                HtmlTextNode textNode = (HtmlTextNode)node;
                sb.AppendLine(textNode.Text);
            }
            return sb.ToString();
        }
    }
}
