/*
 * Adapts an SAP Business One DI API inventory counting line to the
 * BaseLayer.DI.InventoryCountingLine interface by holding the COM object passed to the constructor
 * and forwarding each property read and write straight to it. The one exception is Token, which
 * lives only in this wrapper.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP {
    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingLine))]
    partial class InventoryCountingLineSap : BaseCOMBridge, BaseLayer.DI.InventoryCountingLine
    {
        private SAPbobsCOM.InventoryCountingLine inventorycountingline;
        /// <summary>
        /// Backs Token. It is kept in the wrapper and never written to the COM line.
        /// </summary>
        private string tokenValue;
        private BaseLayer.DI.InventoryCountingLineUoMs inventorycountinglineuoms;
        private BaseLayer.DI.InventoryCountingSerialNumbers inventorycountingserialnumbers ;
        
        private BaseLayer.DI.InventoryCountingBatchNumbers inventorycountingbatchnumbers;
        private BaseLayer.DI.Fields userfields;
        
        /// <summary>
        /// The private setter means callers can read the wrapped object but cannot swap it.
        /// </summary>
        public SAPbobsCOM.InventoryCountingLine OriginalSapObject { get { return inventorycountingline; } private set { inventorycountingline = value; } }
        
        public InventoryCountingLineSap(SAPbobsCOM.InventoryCountingLine __inventorycountingline) 
        { 
            // The reference is stored without a null check. Every forwarding property dereferences
            // it, so a null argument only fails later, when a property is first used.
            inventorycountingline = __inventorycountingline; 
        }
        public string Token { get { return tokenValue; } set { tokenValue = value; } }

        /// <summary>
        /// This has a getter only, so the wrapper exposes no way to assign the document entry.
        /// </summary>
        public int DocumentEntry { get { return inventorycountingline.DocumentEntry; }  }

        public int LineNumber { get { return inventorycountingline.LineNumber; }  set {inventorycountingline.LineNumber=value;} }

        public string ItemCode { get { return inventorycountingline.ItemCode; }  set {inventorycountingline.ItemCode=value;} }

        public string ItemDescription { get { return inventorycountingline.ItemDescription; }  set {inventorycountingline.ItemDescription=value;} }
    }
}
