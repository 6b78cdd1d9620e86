/*
 * Pairs a user printer with a label-printing web API client; both come in through the constructor
 * and can be swapped later through the properties.
 */
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.Core2.PrintLabels
{
    internal class PrintingWebClient
    {
        string Requester = "PF";
        private LabelPrinting.WebApiClient.PrintingClient printingClient;
        public LabelPrinting.WebApiClient.PrintingClient PrintingClient { get => this.printingClient; set => this.printingClient = value; }

        private IUserPrinter userPrinter;

        internal IUserPrinter UserPrinter { get => this.userPrinter; set => this.userPrinter = value; }

        /// <summary>
        /// Stores both arguments as given, with no null checks, so either property can start out
        /// null.
        /// </summary>
        public PrintingWebClient(IUserPrinter userPrinter, LabelPrinting.WebApiClient.PrintingClient printingClient)
        {
            this.printingClient = printingClient;
            this.userPrinter = userPrinter;
        }
    }
}
