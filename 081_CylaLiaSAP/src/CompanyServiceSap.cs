/*
 * Adapts a SAPbobsCOM CompanyService COM object to the CompanyService interface. The constructor
 * stores the raw object, and each data-interface call is forwarded to it. Results are returned
 * through Wrapper.GetWrapper, with this instance passed as parent.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CompanyService))]
    partial class CompanyServiceSap : BaseCOMBridge, CompanyService
    {
        private SAPbobsCOM.CompanyService companyservice;

        public SAPbobsCOM.CompanyService OriginalSapObject
        {
            get { return companyservice; }
            private set { companyservice = value; }
        }


        public CompanyServiceSap(SAPbobsCOM.CompanyService __companyservice)
        {
            OriginalSapObject = __companyservice;
        }
        /// <summary>
        /// Token is only stored and returned here; nothing else in this class reads it.
        /// </summary>
        private string tokenValue;

        public string Token
        {
            get { return tokenValue; }
            set { tokenValue = value; }
        }

        /// <summary>
        /// Converts the wrapper enum to its SAPbobsCOM counterpart through ConvertEnum before
        /// calling into COM.
        /// </summary>
        public object GetDataInterface(CompanyServiceDataInterfaces enumMSDI)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterface(Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CompanyServiceDataInterfaces>(enumMSDI)), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(OriginalSapObject.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
    }
}
