using System;
using System.Windows.Forms;

namespace QUANOTIA
{
    static class Program
    {
        /// <summary>
        /// Startet das Hauptfenster; ein als erstes Argument angegebenes Projekt wird geöffnet.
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
