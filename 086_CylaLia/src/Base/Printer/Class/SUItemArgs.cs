/*
 * Event arguments that turn a business item's property containers into ItemPrinter entries for
 * printing. The one-argument constructor uses the document type "SUItem" and stores no connection.
 */
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;

namespace CylaLia.Base.Printer.Class
{
    public partial class SUItemArgs : EventArgs, Interface.ISUItemArgs
    {
        private CylaLia.Connection.WMSConnection _WMSConnection;

        public string _documentType { get; set; }
        public List<ItemPrinter> ListSUItemPrint { get; set; }
        public SUItemArgs(BusinessItem su, CylaLia.Connection.WMSConnection conn, string documentType)
        {
            _WMSConnection = conn;
            _documentType = documentType;
            ListSUItemPrintImplement(su);
        }

        public SUItemArgs(BusinessItem su)
        {
            _WMSConnection = null;
            _documentType = "SUItem";
            ListSUItemPrintImplement(su);
        }
        private void ListSUItemPrintImplement(BusinessItem su)
        {
            this.ListSUItemPrint = new List<ItemPrinter>();
            // Requires Childs to be a List<SubBusinessItem> with at least one element whose
            // Properties is a List<SubBusinessItemContainer>; otherwise the cast or index throws.
            foreach (SubBusinessItemContainer c in (List<SubBusinessItemContainer>)((List<SubBusinessItem>)su.Childs)[0].Properties)
            {
                // Containers whose ItemType is "SU" are skipped, so only the other entries are
                // printed.
                if (c["ItemType"] != "SU")
                {
                    this.ListSUItemPrint.Add(new ItemPrinter(c));
                }
            }
        }
    }
}
