/*
 * Adapts a SAPbobsCOM.ItemBarCodes collection to the CylaLia ItemBarCodes interface by forwarding
 * every property get and set to the held COM object. Each line operation calls the COM method
 * first and then passes the same object and the operation's name to the inherited Execute. The
 * held object can be swapped through SetOriginalSapObject and is released in DisposeImp.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;

    [Wraps(WrapperType = typeof(SAPbobsCOM.ItemBarCodes))]
    internal class ItemBarCodesSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ItemBarCodes, IBaseSap
    {
        /// <summary>
        /// Every member reads or writes through this field, so it must be set before use and stays
        /// null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.ItemBarCodes itembarcodes;

        public SAPbobsCOM.ItemBarCodes OriginalSapObject
        {
            get => this.itembarcodes;
            private set => this.itembarcodes = value;
        }

        public ItemBarCodesSap(SAPbobsCOM.ItemBarCodes __itembarcodes) => this.itembarcodes = __itembarcodes;

        private string token;

        public string Token
        {
            get => token;
            set => token = value;
        }

        public int Count => this.itembarcodes.Count;

        public int AbsEntry
        {
            get => this.itembarcodes.AbsEntry;
            set => this.itembarcodes.AbsEntry = value;
        }

        public int UoMEntry
        {
            get => this.itembarcodes.UoMEntry;
            set => this.itembarcodes.UoMEntry = value;
        }

        public string BarCode
        {
            get => this.itembarcodes.BarCode;
            set => this.itembarcodes.BarCode = value;
        }

        public string FreeText
        {
            get => this.itembarcodes.FreeText;
            set => this.itembarcodes.FreeText = value;
        }

        /// <summary>
        /// LineNum selects which barcode line the properties above then read and write.
        /// </summary>
        public void SetCurrentLine(int LineNum)
        {
            this.itembarcodes.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, ("SetCurrentLine"));
        }
        public void Add()
        {
            this.itembarcodes.Add();
            Execute(OriginalSapObject, ("Add"));
        }
        public void Delete()
        {
            this.itembarcodes.Delete();
            Execute(OriginalSapObject, ("Delete"));
        }

        /// <summary>
        /// The field is cleared after release so later calls cannot reach the released COM
        /// reference.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => itembarcodes;

        /// <summary>
        /// The dynamic cast defers the type check to runtime, so an argument that is not an
        /// ItemBarCodes fails here rather than at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => itembarcodes = (dynamic)newObject;
    }
}
