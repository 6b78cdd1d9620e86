/*
 * Adapts a SAP Business One DI API cycle count determination params COM object to the
 * CylaLia.BaseLayer interface by forwarding property access and XML conversion to the object
 * passed to the constructor. The XML file export and import methods call the inherited Execute
 * afterwards with the wrapped object and the method name. DisposeImp releases the COM object and
 * clears the reference.
 */
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CycleCountDeterminationParams))]
    class CycleCountDeterminationParamsSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.CycleCountDeterminationParams
    {
        private SAPbobsCOM.CycleCountDeterminationParams cyclecountdeterminationparams;
        /// <summary>
        /// OriginalSapObject, GetOriginalSapObject and SetOriginalSapObject all read or replace
        /// this one backing field.
        /// </summary>
        public SAPbobsCOM.CycleCountDeterminationParams OriginalSapObject { get { return cyclecountdeterminationparams; } private set { cyclecountdeterminationparams = value; } }
        public CycleCountDeterminationParamsSap(SAPbobsCOM.CycleCountDeterminationParams __cyclecountdeterminationparams)
        {
            this.cyclecountdeterminationparams = __cyclecountdeterminationparams;
        }
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        private string token;
        public string WarehouseCode
        {
            get { return cyclecountdeterminationparams.WarehouseCode; }
            set { cyclecountdeterminationparams.WarehouseCode = value; }
        }
        /// <summary>
        /// CycleBy is read-only here and has no setter.
        /// </summary>
        public int CycleBy
        {
            get { return cyclecountdeterminationparams.CycleBy; }
        }
        public void ToXMLFile(string bstrFileName)
        {
            cyclecountdeterminationparams.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, and receives the method name as a
            // string.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // The string-returning methods hand back the COM result directly without calling
            // Execute.
            return cyclecountdeterminationparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return cyclecountdeterminationparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            cyclecountdeterminationparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            cyclecountdeterminationparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release keeps later GetOriginalSapObject calls from
            // returning the released object.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return cyclecountdeterminationparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of another type
            // fails here rather than at compile time.
            this.cyclecountdeterminationparams = (dynamic)newObject;
        }

    }
}
