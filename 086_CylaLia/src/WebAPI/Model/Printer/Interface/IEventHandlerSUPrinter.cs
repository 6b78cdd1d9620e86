/*
 * Handler pair for printing when an SU is added: one for the SU document and one for its item
 * list.
 */
using System;

namespace CylaLia.WebAPI.Model.Printer.Interface
{
    public interface IEventHandlerSUPrinter
    {
        void SUDocPrintingForAdd(object oSender, EventArgs oEventArgs);

        void SUItemListPrintingForAdd(object oSender, EventArgs oEventArgs);
    }
}
