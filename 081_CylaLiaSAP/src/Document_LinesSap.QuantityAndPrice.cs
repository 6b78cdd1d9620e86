/*
 * Exposes a document line's quantity, ship date, prices, currency and rate through the CylaLia
 * Document_Lines interface, passing each read and write straight to the wrapped document_lines
 * object, so nothing is cached or validated here.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;

namespace CylaLia.SAP
{
    internal partial class Document_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines
    {
        public double Quantity
        {
            get { return document_lines.Quantity; }
            set { document_lines.Quantity = value; }
        }

        public DateTime ShipDate
        {
            get { return document_lines.ShipDate; }
            set { document_lines.ShipDate = value; }
        }

        /// <summary>
        /// Price and PriceAfterVAT are set independently; nothing in this wrapper derives one from
        /// the other.
        /// </summary>
        public double Price
        {
            get { return document_lines.Price; }
            set { document_lines.Price = value; }
        }

        public double PriceAfterVAT
        {
            get { return document_lines.PriceAfterVAT; }
            set { document_lines.PriceAfterVAT = value; }
        }

        public string Currency
        {
            get { return document_lines.Currency; }
            set { document_lines.Currency = value; }
        }

        /// <summary>
        /// Rate is stored and returned as given, with no conversion tied to Currency.
        /// </summary>
        public double Rate
        {
            get { return document_lines.Rate; }
            set { document_lines.Rate = value; }
        }
    }
}
