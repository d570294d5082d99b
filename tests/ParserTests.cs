/*
 * Checks that both ParseHTML classes reduce a page to its text, including a page whose declaration
 * is followed by bare text with no tag.
 */
using Xunit;

namespace Tests
{
    public class ParserTests
    {
        [Fact]
        public void CustomParsersTurnsAPageIntoItsText()
        {
            string text = CustomParsers.ParseHTML.DoParsing(
                "<!DOCTYPE html><html><body><h1>Hello</h1><p>a small page</p></body></html>");

            // Splitting on both CR and LF, with empty entries dropped, ignores the line-ending
            // style.
            Assert.Equal(new[] { "Hello", "a small page" }, text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void BothParsersKeepThePageWhenNoTagFollowsItsDeclaration()
        {
            Assert.Equal("Hello", CustomParsers.ParseHTML.DoParsing("<!DOCTYPE html>Hello").Trim());
            Assert.Equal("Hello", Common.ParseHTML.DoParsing("<!DOCTYPE html>Hello").Trim());
        }
    }
}
