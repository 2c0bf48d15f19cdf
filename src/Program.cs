/*
 * Starts the application on an STA thread and runs MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace ESMConfigurator
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
