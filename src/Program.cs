using System;
using System.Windows.Forms;

namespace Modbus_Tool
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();                          
            // Blocks in the message loop until the main form closes. The configuration call must
            // run before any form exists.
            Application.Run(new mainForm());
        }
    }
}
