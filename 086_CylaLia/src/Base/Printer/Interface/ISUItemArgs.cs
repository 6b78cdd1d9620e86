/*
 * Internal contract that SUItemArgs implements: a document type plus the list of printable items.
 */
using CylaLia.Base.Printer.Class;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.Printer.Interface
{
    interface ISUItemArgs
    {
        String _documentType { get; set; }
        List<ItemPrinter> ListSUItemPrint { get; set; }
    }
}
