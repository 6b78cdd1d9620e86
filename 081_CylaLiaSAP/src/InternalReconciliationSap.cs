/*
 * Adapts an SAPbobsCOM.InternalReconciliation COM object to the InternalReconciliation interface
 * by forwarding each member to the held object. Scalar properties are read straight through, and
 * enum properties go through Wrapper.Wrapper.ConvertEnum. The two child collections are wrapped on
 * first access and recorded in disposables. The XML file and string loaders, and ToXMLFile,
 * forward the call and then pass the original object and method name to Execute. DisposeImp
 * releases the held object and nulls it, so members should not be used after disposal.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.InternalReconciliation))]
    class InternalReconciliationSap : BaseCOMBridge, InternalReconciliation
    {
        /// <summary>
        /// The COM object every member forwards to; it is set by the constructor and
        /// SetOriginalSapObject, and cleared by DisposeImp.
        /// </summary>
        private SAPbobsCOM.InternalReconciliation internalreconciliation;
        /// <summary>
        /// The private setter lets DisposeImp clear the field through this property.
        /// </summary>
        public SAPbobsCOM.InternalReconciliation OriginalSapObject
        {
            get { return internalreconciliation; }
            private set
            {
                internalreconciliation = value;
            }
        }
        /// <summary>
        /// Stored and returned as given; no other member of this class reads it.
        /// </summary>
        private string token;
        public InternalReconciliationSap(SAPbobsCOM.InternalReconciliation __internalreconciliation)
        {
            internalreconciliation = __internalreconciliation;
        }
        public string Token
        {
            get { return token; }
            set
            {
                token = value;
            }
        }
        public int ReconNum
        {
            get { return internalreconciliation.ReconNum; }
        }
        public System.DateTime ReconDate
        {
            get { return internalreconciliation.ReconDate; }
        }
        public CardOrAccountEnum CardOrAccount
        {
            // The mapping from the SAP enum value to CardOrAccountEnum is done entirely by
            // ConvertEnum.
            get { return Wrapper.Wrapper.ConvertEnum<CardOrAccountEnum>(internalreconciliation.CardOrAccount); }
        }
        private InternalReconciliationRows internalreconciliationrows;
        public InternalReconciliationRows InternalReconciliationRows
        {
            // The wrapper is cached after the first call, so it and its disposables entry are
            // created once. The descriptor keeps a delegate that re-reads the live SAP property
            // rather than a stored value, with NameProperty naming that property.
            get { if (internalreconciliationrows == null) { internalreconciliationrows = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InternalReconciliationRows>(internalreconciliation.InternalReconciliationRows, this); disposables.Add(new DisposeDecriptor() { BaseObject = internalreconciliationrows, GetOriginSAPValueMethod = new System.Func<object>(() => { return internalreconciliation.InternalReconciliationRows; }), NameProperty = "InternalReconciliationRows" }); } return internalreconciliationrows; }
        }
        public ReconTypeEnum ReconType
        {
            get { return Wrapper.Wrapper.ConvertEnum<ReconTypeEnum>(internalreconciliation.ReconType); }
        }
        public double Total
        {
            get { return internalreconciliation.Total; }
        }
        public int CancelAbs
        {
            get { return internalreconciliation.CancelAbs; }
        }
        private ElectronicProtocolCollection electronicprotocols;
        public ElectronicProtocolCollection ElectronicProtocols
        {
            // Uses the same lazy, cached pattern as InternalReconciliationRows, recorded under the
            // name "ElectronicProtocols".
            get { if (electronicprotocols == null) { electronicprotocols = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ElectronicProtocolCollection>(internalreconciliation.ElectronicProtocols, this); disposables.Add(new DisposeDecriptor() { BaseObject = electronicprotocols, GetOriginSAPValueMethod = new System.Func<object>(() => { return internalreconciliation.ElectronicProtocols; }), NameProperty = "ElectronicProtocols" }); } return electronicprotocols; }
        }
        public void ToXMLFile(string bstrFileName)
        {
            internalreconciliation.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call has returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike the file and string loaders, the XML string and schema getters skip Execute
            // and return the SAP result unchanged.
            string __adapterReturnValue = default(string);
            __adapterReturnValue = internalreconciliation.ToXMLString();
            return __adapterReturnValue;
        }
        public string GetXMLSchema()
        {
            string __adapterReturnValue = default(string);
            __adapterReturnValue = internalreconciliation.GetXMLSchema();
            return __adapterReturnValue;
        }
        public void FromXMLFile(string bstrFileName)
        {
            internalreconciliation.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            internalreconciliation.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The release runs before nulling, because the setter drops the only reference to the
            // object being released.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
            return;
        }
        public override object GetOriginalSapObject()
        {
            object __adapterReturnValue = default(object);
            // Returns the raw field, which is null after DisposeImp.
            __adapterReturnValue = internalreconciliation;
            return __adapterReturnValue;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException for any other type, and the cached child
            // wrappers are left as they are.
            this.internalreconciliation = (SAPbobsCOM.InternalReconciliation)newObject;
            return;
        }
    }
}
