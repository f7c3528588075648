using System;
using System.Windows.Forms;

namespace TextImageGenerator
{
    /// <summary>
    /// The program's start: opens the main window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormMain());
        }
    }
}
