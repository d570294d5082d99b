/*
 * Reads a text file from a path in four shapes: the whole text, its lines joined by spaces, its
 * trimmed non-blank lines, or the text nodes of an HTML page with line breaks removed. Each reader
 * opens its own StreamReader and closes it before returning.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Common
{
    public class FileReadHelper
    {

        public static string ReadFileContent(string filePath)
        {
            string str = string.Empty;
            StreamReader sr = new StreamReader(filePath);
            while (!sr.EndOfStream)
            {
                // Every line, including the last, gets a trailing space, so "a\nb" becomes "a b ".
                str += sr.ReadLine() + " ";
            }
            sr.Close();
            return str;
            
        }

        public static string ReadHTMLFileContent(string filePath)
        {
            string html = ReadToEnd(filePath);
            string s = ParseHTML.DoParsing(html);
            // DoParsing puts each text node on its own line, so removing \n and \r joins the nodes
            // with nothing between them: "Hi" and "there" become "Hithere".
            s = s.Replace("\n", string.Empty);
            s = s.Replace("\r", string.Empty);
            return s;
        }

        public static string ReadToEnd(string filePath)
        {
            StreamReader sr = new StreamReader(filePath);
            string html = sr.ReadToEnd();
            sr.Close();
            return html;
        }
        public static List<string> ReadFileLineByLine(string filePath)
        {
            List<string> lines = new List<string>();
            StreamReader sr = new StreamReader(filePath);
            while (!sr.EndOfStream)
            {
                string line=sr.ReadLine().Trim();

                if (!string.IsNullOrEmpty(line))
                    lines.Add(line);
            }
            sr.Close();
            return lines;
        }

        public static string GetPathNameWithSlash(string path)
        {
            if (!path.EndsWith("\\"))
                path += "\\";
            return path;
        }
    }
}
