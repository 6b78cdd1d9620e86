/*
 * Wraps a late-bound report layout object: SetOriginalSapObject stores it in reportlayout,
 * GetOriginalSapObject returns it, FromXMLString loads XML into it then runs Execute, and
 * DisposeImp releases OriginalSapObject.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
namespace CylaLia.SAP
{
    internal partial class ReportLayoutSap : CylaLia.SAP.BaseCom.BaseCOMBridge, ReportLayout, System.IDisposable,
        CylaLia.BaseLayer.IBaseSap
    {
        #region object implementation

        public void FromXMLString(string bstrXML)
        {
            try {
                this.reportlayout.FromXMLString(bstrXML);
				Execute(OriginalSapObject, "FromXMLString");
            }
            catch (Exception ex) {
                // Rethrows with the original stack trace intact.
                throw;
            }
        }

        public override void DisposeImp()
        {
            try {
                Common.Memory.ReleaseCOMObject(OriginalSapObject);
                // Clearing the reference after release stops it pointing at a released COM object.
                OriginalSapObject = null;
            }
            catch (Exception ex) {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            try {
                return reportlayout;
            }
            catch (Exception ex) {
                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try {
                // Casting to dynamic makes calls such as FromXMLString bind at runtime on whatever
                // object was passed.
                reportlayout = (dynamic)newObject;
            }
            catch (Exception ex) {
                throw;
            }
        }

        #endregion
    }
}
