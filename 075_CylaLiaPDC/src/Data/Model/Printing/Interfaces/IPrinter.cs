/*
 * Read-only printer status flags plus the label-printing web API client that implementers expose.
 */
namespace CylaLia.PDC.Data.Model.Printing.Interfaces
{
    public interface IPrinter
    {
        bool IncludedPrinterPDC { get; }
        bool StatusSend { get; }
        bool StatusChange { get; }
        bool StatusAdd { get; }
        CylaLia.LabelPrinting.WebApiClient.PrintingClient _printingClient { get; }
    }
}
