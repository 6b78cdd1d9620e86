/*
 * Adapts an SAPbobsCOM inventory posting line to the CylaLia InventoryPostingLine interface,
 * passing each property read and write straight through to the wrapped COM object, except Token,
 * which lives only in this wrapper.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Log]
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryPostingLine))]
    internal partial class InventoryPostingLineSap : BaseCOMBridge, CylaLia.BaseLayer.DI.InventoryPostingLine
    {
        /// <summary>
        /// The wrapped COM line that the pass-through properties read and write; the constructor
        /// sets it, and a null here makes those properties throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.InventoryPostingLine inventorypostingline;
        /// <summary>
        /// Kept only in this wrapper; its value is never copied to the COM line.
        /// </summary>
        private string tokenValue;
        private CylaLia.BaseLayer.DI.InventoryPostingLineUoMs inventorypostinglineuoms;
        private CylaLia.BaseLayer.DI.InventoryPostingSerialNumbers inventorypostingserialnumbers;
        private CylaLia.BaseLayer.DI.InventoryPostingBatchNumbers inventorypostingbatchnumbers;
        private CylaLia.BaseLayer.DI.Fields userfields;
        private CylaLia.BaseLayer.DI.InventoryPostingCCDNumbers inventorypostingccdnumbers;

        public SAPbobsCOM.InventoryPostingLine OriginalSapObject
        {
            get
            {
                return this.inventorypostingline;
            }
            private set
            {
                this.inventorypostingline = value;
            }
        }

        /// <summary>
        /// Stores the given COM line as is, without a null check.
        /// </summary>
        public InventoryPostingLineSap(SAPbobsCOM.InventoryPostingLine __inventorypostingline)
        {
            this.inventorypostingline = __inventorypostingline;
        }

        public string Token
        {
            get
            {
                return this.tokenValue;
            }
            set
            {
                this.tokenValue = value;
            }
        }


        /// <summary>
        /// Only a getter is declared, so callers can't set it; each read asks the COM line again.
        /// </summary>
        public int DocumentEntry
        {
            get
            {
                return this.inventorypostingline.DocumentEntry;
            }
        }

        public int LineNumber
        {
            get 
            { 
                return this.inventorypostingline.LineNumber;
            }
            set 
            { 
                // Writes straight to the COM line, so the new value shows at once through
                // OriginalSapObject, which returns that same object.
                this.inventorypostingline.LineNumber = value;
            }
        }

        public string ItemCode
        {
            get 
            { 
                return this.inventorypostingline.ItemCode;
            }
            set 
            { 
                this.inventorypostingline.ItemCode = value;
            }
        }
    }
}
