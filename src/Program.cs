/*
 * Starts the WinForms application on an STA thread with visual styles enabled, and runs MainForm
 * with the command-line arguments.
 */
#region using

using System;
using System.Windows.Forms;
using DevExpress.Skins;

#endregion

namespace LabelSowftwarePackage
{
    static class Program
    {
        [STAThread]
        static void Main(string[] arguments)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(arguments));
        }
    }
}
