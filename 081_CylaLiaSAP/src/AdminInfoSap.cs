/*
 * Adapts an SAPbobsCOM.AdminInfo COM object to the CylaLia.BaseLayer.DI.AdminInfo interface by
 * forwarding each company property to that object, except Token, which is held only in this
 * wrapper.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AdminInfo))]
    partial class AdminInfoSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AdminInfo
    {
        /// <summary>
        /// Every forwarding property reads or writes this object, so a null passed to the
        /// constructor makes them throw NullReferenceException.
        /// </summary>
        private SAPbobsCOM.AdminInfo admininfo;
        /// <summary>
        /// Backs Token and never reaches the SAP object.
        /// </summary>
        private string tokenValue;
        private CylaLia.BaseLayer.DI.ExtendedAdminInfo extendedadmininfo;

        public SAPbobsCOM.AdminInfo OriginalSapObject
        {
            get { return admininfo; }

            private set { admininfo = value; }

        }

        public AdminInfoSap(SAPbobsCOM.AdminInfo __admininfo)
        {
            admininfo = __admininfo;
        }

        public string Token
        {
            get { return tokenValue; }
            set { tokenValue = value; }
        }


        public string CompanyName
        {
            get { return admininfo.CompanyName; }
            set { admininfo.CompanyName = value; }
        }

        public string Address
        {
            // Address has no setter, so through this wrapper it is read-only.
            get { return admininfo.Address; }
        }

        public string Country
        {
            get { return admininfo.Country; }
            set { admininfo.Country = value; }
        }

        public string PrintingHeader
        {
            get { return admininfo.PrintingHeader; }
            set { admininfo.PrintingHeader = value; }
        }
    }
}
