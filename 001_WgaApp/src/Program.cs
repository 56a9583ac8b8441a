using System;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using WgaApp.structs;
using WgaApp.ui;
using System.Drawing.Printing;

namespace WgaApp
{
    sealed class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The argument 1 matches LANGUAGE_DE in Localisation, so the window starts in German.
            Application.Run(new MainForm(1));
        }
    }
}
