/*
 * Wraps an SAPbobsCOM BPBlockSendingMarketingContents COM object behind the CylaLia interface of
 * the same name, passing each property and method call through to the held object. Enum values
 * cross between the CylaLia and SAPbobsCOM enum types through Wrapper.ConvertEnum, while Token
 * lives only in this wrapper. The constructor or SetOriginalSapObject sets the held object and
 * DisposeImp releases it, after which every forwarding member fails on the null reference.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.Wrapper;

    [Wraps(WrapperType = typeof(SAPbobsCOM.BPBlockSendingMarketingContents))]
    internal class BPBlockSendingMarketingContentsSap : BaseCOMBridge, BPBlockSendingMarketingContents
    {
        private SAPbobsCOM.BPBlockSendingMarketingContents bpblocksendingmarketingcontents;

        public SAPbobsCOM.BPBlockSendingMarketingContents OriginalSapObject
        {
            get { return this.bpblocksendingmarketingcontents; }
            private set { this.bpblocksendingmarketingcontents = value; }
        }

        public BPBlockSendingMarketingContentsSap(SAPbobsCOM.BPBlockSendingMarketingContents __bpblocksendingmarketingcontents)
        {
            this.bpblocksendingmarketingcontents = __bpblocksendingmarketingcontents;
        }

        /// <summary>
        /// Never passed to the COM object.
        /// </summary>
        private string _token;

        public string Token
        {
            get { return this._token; }
            set { this._token = value; }
        }

        public string CardCode
        {
            get { return bpblocksendingmarketingcontents.CardCode; }
        }

        public int CommunicationMediaId
        {
            get { return bpblocksendingmarketingcontents.CommunicationMediaId; }
            set { bpblocksendingmarketingcontents.CommunicationMediaId = value; }
        }


        public CylaLia.BaseLayer.DI.BoYesNoEnum Choose
        {
            // Boxing to object lets the generic ConvertEnum take either enum type; the setter
            // converts the other way.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>((object)bpblocksendingmarketingcontents.Choose); }
            set { bpblocksendingmarketingcontents.Choose = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>((object)value); }
        }


        public void Add()
        {
            bpblocksendingmarketingcontents.Add();
            // Runs only after the COM call has returned without throwing.
            Execute(OriginalSapObject, "Add");
        }

        public void Delete()
        {
            bpblocksendingmarketingcontents.Delete();
            Execute(OriginalSapObject, "Delete");
        }

        public void SetCurrentLine(int LineNum)
        {
            bpblocksendingmarketingcontents.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Later property or method calls then throw NullReferenceException rather than reach a
            // released object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return bpblocksendingmarketingcontents;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time, so an object of another type fails
            // here.
            bpblocksendingmarketingcontents = (dynamic)newObject;
        }
    }
}
