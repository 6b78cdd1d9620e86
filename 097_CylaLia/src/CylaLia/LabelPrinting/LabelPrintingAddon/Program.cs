using System;
using System.Windows.Forms;

namespace CylaLia.LabelPrinting.LabelPrintingAddon
{
    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The Main object must be constructed before Application.Run starts the message loop
            // that delivers UI events.
            new Main();      
            Application.Run();
        }
    }
}
