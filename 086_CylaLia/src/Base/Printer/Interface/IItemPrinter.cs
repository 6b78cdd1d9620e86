/*
 * Contract for one item to print: code, type, printer document type and its detail lines.
 */
using System.Collections.Generic;

namespace CylaLia.Base.Printer.Interface
{
    public interface IItemPrinter
    {
        string ItemCode { get; set; }
        string Type { get; set; }
        string PrinterDocType { get; set; }
        List<IItemPrinterDetails> ListItemDetails { get; set; }
    }
}
