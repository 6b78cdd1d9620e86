/*
 * Adapts an SAPbobsCOM service app report to the BaseLayer.DI.ServiceAppReport interface by
 * holding the COM object and forwarding each property and XML call to it. Enum values are
 * converted between the two libraries' MobileAppReportChoiceEnum types in both directions. After
 * the XML file imports, file exports and string imports, Execute is called with the wrapped object
 * and the method name. Disposal releases the COM object and clears the field, so the wrapper can't
 * be used afterwards.
 */
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    using BaseLayer.DI;
    using Common;
    using Wrapper;
    using SAP.BaseCom;
    using BaseLayerServiceAppReport = BaseLayer.DI.ServiceAppReport;
    [Wraps(WrapperType = typeof (SAPbobsCOM.ServiceAppReport))]
    internal class ServiceAppReportSap: BaseCOMBridge, BaseLayer.DI.ServiceAppReport
    {
        private SAPbobsCOM.ServiceAppReport serviceappreport;
        /// <summary>
        /// Kept only in this wrapper; it is never passed to the COM object.
        /// </summary>
        private string token;

        #region Constructors
        public ServiceAppReportSap(SAPbobsCOM.ServiceAppReport __serviceappreport)
        {
            this.serviceappreport = __serviceappreport;
        }

         #endregion

        /// <summary>
        /// The new modifier hides the base member, so callers holding a BaseCOMBridge reference
        /// don't reach this typed property.
        /// </summary>
        new public SAPbobsCOM.ServiceAppReport OriginalSapObject 
        {
            get { return this.serviceappreport; }
            private set { this.serviceappreport = value; }
        }

        public string Token 
        {
            get { return this.token; }
            set { this.token = value; }
        }
        public int Code 
        {
            get { return this.serviceappreport.Code; }
        }

        public string SystemReportName 
        {
            get { return this.serviceappreport.SystemReportName; }
            set { this.serviceappreport.SystemReportName = value; }
        }

        public string CustomizedReportName 
        {
            get { return this.serviceappreport.CustomizedReportName; }
            set { this.serviceappreport.CustomizedReportName = value; }
        }

        /// <summary>
        /// Get and set convert through Wrapper.ConvertEnum so callers never see the SAPbobsCOM enum
        /// type.
        /// </summary>
        public BaseLayer.DI.MobileAppReportChoiceEnum ReportChoice 
        {
            get { return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.MobileAppReportChoiceEnum>(this.serviceappreport.ReportChoice); }
            set { this.serviceappreport.ReportChoice = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.MobileAppReportChoiceEnum>(value); }
        }
        
        public void ToXMLFile(string bstrFileName)
        {
            this.serviceappreport.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string res = this.serviceappreport.ToXMLString();
            return res;
        }
        public string GetXMLSchema()
        {
            string res = this.serviceappreport.GetXMLSchema();
            return res;
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.serviceappreport.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            this.serviceappreport.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }




        #region Disposing
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the field makes any later member access throw NullReferenceException
            // instead of touching a released COM object.
            this.OriginalSapObject = null;
        }
        #endregion

        public override object GetOriginalSapObject()
        {

            {
                return serviceappreport;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an object that isn't a
            // SAPbobsCOM.ServiceAppReport fails here when assigned.
            serviceappreport = (dynamic)newObject;
        }
    }
}
