/*
 * Passes a document line's tax-code entries, gross price and totals, and return action straight
 * through to the document_lines object. Nothing is cached here: each get reads and each set writes
 * document_lines at the moment of the call.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    partial class Document_LinesSap : BaseCOMBridge,
        Document_Lines,
        IBaseSap
    {
        /// <summary>
        /// No validation happens here, so zero, negative or duplicate values reach document_lines
        /// unchanged.
        /// </summary>
        public int SACEntry
        {
            get
            {
                return document_lines.SACEntry;
            }

            set
            {
                document_lines.SACEntry = value;
            }
        }

        public int HSNEntry
        {
            get
            {
                return document_lines.HSNEntry;
            }

            set
            {
                document_lines.HSNEntry = value;
            }
        }

        public double GrossPrice
        {
            get
            {
                return document_lines.GrossPrice;
            }

            set
            {
                document_lines.GrossPrice = value;
            }
        }

        public double GrossTotal
        {
            get
            {
                return document_lines.GrossTotal;
            }

            set
            {
                document_lines.GrossTotal = value;
            }
        }

        public double GrossTotalFC
        {
            get
            {
                return document_lines.GrossTotalFC;
            }

            set
            {
                document_lines.GrossTotalFC = value;
            }
        }

        /// <summary>
        /// Unlike the other totals, this one has no setter, so callers can read it but not assign
        /// it through this class.
        /// </summary>
        public double GrossTotalSC
        {
            get
            {
                return document_lines.GrossTotalSC;
            }
        }

        /// <summary>
        /// Kept as a raw int that is not checked against any allowed set of values.
        /// </summary>
        public int ReturnAction
        {
            get
            {
                return document_lines.ReturnAction;
            }

            set
            {
                document_lines.ReturnAction = value;
            }
        }

    }
}
