/*
 * Pairs a user's printer settings with a PrintingClient, both supplied by the caller and
 * replaceable through properties. It only holds these two references and does no work itself.
 */
using CylaLia.LabelPrinting.WebApiClient;
namespace CylaLia.ProcessForce.API.PrintLabels
{
    class PrintingWebClient
    { 
        PrintingClient printingClient;
        IUserPrinter userPrinter;
        public PrintingWebClient(IUserPrinter userPrinter,PrintingClient printingClient)
        {
            this.printingClient = printingClient;
            this.userPrinter = userPrinter;
        }
        public PrintingClient PrintingClient { get => printingClient; set => printingClient = value; }
        internal IUserPrinter UserPrinter { get => userPrinter; set => userPrinter = value; }
    }
}
