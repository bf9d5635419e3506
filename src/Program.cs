using System;
using System.Windows.Forms;

namespace Guido
{
    static class Program
    {
        /// <summary>
        /// The main entry point: it opens the main window and runs until it is closed.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.Run(new PieForm());
        }
    }
}
