/*
 * Runs a POSTaggerForm window until the user closes it.
 */
using System;
using System.Windows.Forms;

namespace POSTaggerTest
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new POSTaggerForm());
        }
    }
}
