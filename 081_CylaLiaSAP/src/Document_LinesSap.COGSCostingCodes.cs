/*
 * Exposes further fields of a document line through the CylaLia Document_Lines interface by
 * forwarding each property's get and set to the line object held in document_lines. No value is
 * cached, converted or checked here. Every read therefore shows the wrapped line's current state,
 * and every write goes straight to it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_Lines, IBaseSap
    {
        /// <summary>
        /// No range or sign check is made, so a zero or negative quantity is handed on unchanged.
        /// </summary>
        public double RequiredQuantity
        {
            get
            {
                return document_lines.RequiredQuantity;
            }

            set
            {
                document_lines.RequiredQuantity = value;
            }
        }

        /// <summary>
        /// Costing codes 2 to 5 all follow this pattern, and a null or empty string is forwarded as
        /// is.
        /// </summary>
        public string COGSCostingCode2
        {
            get
            {
                return document_lines.COGSCostingCode2;
            }

            set
            {
                document_lines.COGSCostingCode2 = value;
            }
        }

        public string COGSCostingCode3
        {
            get
            {
                return document_lines.COGSCostingCode3;
            }

            set
            {
                document_lines.COGSCostingCode3 = value;
            }
        }

        public string COGSCostingCode4
        {
            get
            {
                return document_lines.COGSCostingCode4;
            }

            set
            {
                document_lines.COGSCostingCode4 = value;
            }
        }

        public string COGSCostingCode5
        {
            get
            {
                return document_lines.COGSCostingCode5;
            }

            set
            {
                document_lines.COGSCostingCode5 = value;
            }
        }

        /// <summary>
        /// This code is also passed through as a raw string, with no format check in either
        /// direction.
        /// </summary>
        public string CSTforIPI
        {
            get
            {
                return document_lines.CSTforIPI;
            }

            set
            {
                document_lines.CSTforIPI = value;
            }
        }
    }
}
