/*
 * Runs a WordNETEngineTestForm window until the user closes it.
 */
using System;
using System.Windows.Forms;

namespace WordNETTest
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new WordNETEngineTestForm());
        }
    }
}
