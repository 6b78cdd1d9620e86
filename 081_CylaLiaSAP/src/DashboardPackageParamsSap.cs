/*
 * Wraps a SAP Business One DI API DashboardPackageParams COM object behind the
 * BaseLayer.DI.DashboardPackageParams interface, forwarding AbsEntry and the XML calls to it.
 * ToXMLFile, FromXMLFile and FromXMLString then pass the wrapped object and the method's name to
 * the inherited Execute, while ToXMLString and GetXMLSchema return the SAP result directly.
 * Disposal releases the COM object and clears the reference, so no forwarding member may be used
 * after DisposeImp.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DashboardPackageParams))]
    class DashboardPackageParamsSap : BaseCOMBridge, BaseLayer.DI.DashboardPackageParams 
    {
        SAPbobsCOM.DashboardPackageParams dashboardpackageparams;
        /// <summary>
        /// Held only in this wrapper and never passed to the SAP object.
        /// </summary>
        string token;

        public SAPbobsCOM.DashboardPackageParams OriginalSapObject {
            get {return dashboardpackageparams;}
            private set {dashboardpackageparams= value;}
        }

        public DashboardPackageParamsSap(SAPbobsCOM.DashboardPackageParams __dashboardpackageparams)
        {
            this.dashboardpackageparams = __dashboardpackageparams;
        }

        public string Token { get=>token;  set=> token = value; }

        public int AbsEntry { 
            get => dashboardpackageparams.AbsEntry; 
            set => dashboardpackageparams.AbsEntry = value; }
              
      
        public void ToXMLFile(string bstrFileName)  {
            dashboardpackageparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()  {
            return dashboardpackageparams.ToXMLString();
        }

        public string GetXMLSchema()  {
            return dashboardpackageparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)  {
            dashboardpackageparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)  {
            dashboardpackageparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
      
               

        public override void DisposeImp() {

            
            // The COM object is released through the shared Memory helper before the reference is
            // dropped.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);

            OriginalSapObject = null;

        }

        public override object GetOriginalSapObject() {
            return dashboardpackageparams;
        }

        public override void SetOriginalSapObject(object newObject) {

            // The cast throws InvalidCastException for an object of another type, while null is
            // accepted and stored.
            this.dashboardpackageparams = (SAPbobsCOM.DashboardPackageParams) newObject;
            
        }


    }
}
