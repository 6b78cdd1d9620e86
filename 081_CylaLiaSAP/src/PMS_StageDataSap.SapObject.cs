/*
 * Wraps an SAP Business One stage-data COM object: XML loading is forwarded to it, and the bridge
 * overrides swap and release the underlying object.
 */
#pragma warning disable RCS1163 // Unused parameter.
#pragma warning disable IDE0060 // Remove unused parameter
#pragma warning disable CA1822 // Mark members as static
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;

    internal partial class PMS_StageDataSap : BaseCOMBridge, PMS_StageData
    {
        public void FromXMLString(string bstrXML)
        {
            this.pms_stagedata.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the reference after release keeps later calls from reaching an already
            // released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.pms_stagedata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast through dynamic is resolved at run time, so an object of another type fails
            // here and not at compile time.
            this.pms_stagedata = (SAPbobsCOM.PMS_StageData)(dynamic)newObject;
        }
    }
}
