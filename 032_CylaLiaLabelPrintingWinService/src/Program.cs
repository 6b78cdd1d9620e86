using System.ServiceProcess;

namespace CylaLia.LabelPrinting.WinService
{
    internal static class Program
    {
        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        private static void Main()
        {
            // ServiceBase.Run blocks until the service control manager stops every service in the
            // array.
            var programServices = new ServiceBase[] {new PrintingService()};
            ServiceBase.Run(programServices);
        }
    }
}
