using System;
using System.Windows.Forms;

namespace GSFileViewer
{
    static class Program
    {
        /// <summary>
        /// Starts the viewer; the first argument, when it names an existing file, is opened.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
