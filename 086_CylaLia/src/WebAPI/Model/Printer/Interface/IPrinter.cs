/*
 * Read-only printer settings: whether WMS printing is included, three flags named for add, change
 * and send, and the printing client.
 */
using CylaLia.LabelPrinting.WebApiClient;

namespace CylaLia.WebAPI.Model.Printer.Interface
{
    public interface IPrinter
    {
        bool IncludedPrinterWMS { get; }

        bool StatusAdd { get; }

        bool StatusChange { get; }

        bool StatusSend { get; }

        PrintingClient _printingClient { get; }
    }
}
