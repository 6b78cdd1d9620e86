/*
 * Declares two methods with the standard EventHandler signature, so implementations can be
 * subscribed directly to events.
 */
using System;

namespace CylaLia.WebAPI.Model.Printer.Interface
{
    public interface IEventHandlerSUPrinter
    {
        #region methods

        void SUDocPrintingForAdd(object oSender, EventArgs oEventArgs);

        void SUItemListPrintingForAdd(object oSender, EventArgs oEventArgs);

        #endregion
    }
}
