/*
 * Wraps a SAPbobsCOM.CockpitParams COM object behind the CylaLia CockpitParams interface, passing
 * property access and XML calls straight to the held object. After ToXMLFile, FromXMLFile and
 * FromXMLString, it calls the base bridge's Execute with the wrapped object and the operation
 * name. The held object can be replaced through SetOriginalSapObject and is released in
 * DisposeImp.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.CockpitParams))]
    [Log]
    internal class CockpitParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CockpitParams, IBaseSap
    {
        private SAPbobsCOM.CockpitParams cockpitparams;
        /// <summary>
        /// Kept only in this wrapper and never passed to the COM object.
        /// </summary>
        private string token;

        public SAPbobsCOM.CockpitParams OriginalSapObject
        {
            get { return this.cockpitparams; }
            private set { this.cockpitparams = value; }
        }

        public CockpitParamsSap(SAPbobsCOM.CockpitParams __cockpitparams)
        { this.cockpitparams = __cockpitparams; }

        public string Token
        {
            get
            { return this.token; }
            set { this.token = value; }
        }

        public int AbsEntry
        {
            get { return this.cockpitparams.AbsEntry; }
            set { this.cockpitparams.AbsEntry = value; }
        }

        public BoCockpitTypeEnum CockpitType
        {
            // Read-only here; the COM value is converted into the base layer's enum through
            // ConvertEnum.
            get { return Wrapper.Wrapper.ConvertEnum<BoCockpitTypeEnum>(this.cockpitparams.CockpitType); }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.cockpitparams.ToXMLFile(bstrFileName);
            // Runs after the COM call has finished, receiving the wrapped object and the operation
            // name.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        { return this.cockpitparams.ToXMLString(); }

        public string GetXMLSchema()
        { return this.cockpitparams.GetXMLSchema(); }

        public void FromXMLFile(string bstrFileName)
        {
            this.cockpitparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.cockpitparams.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After release the field is null, so any later member call on this wrapper
            // dereferences null.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.cockpitparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type only at run time, so a wrong object type fails here
            // rather than at compile time.
            this.cockpitparams = (dynamic)newObject;
        }
    }
}
