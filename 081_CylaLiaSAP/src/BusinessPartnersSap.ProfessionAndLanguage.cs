/*
 * Exposes business partner fields as read-write properties that read and write the same-named
 * members of the wrapped businesspartners object. They keep no values of their own, so each get
 * reflects that object's current state.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class BusinessPartnersSap: BusinessPartners
    {
        public string OtherReceivablePayable
        {
            get { return businesspartners.OtherReceivablePayable; }
            set { businesspartners.OtherReceivablePayable = value; }
        }

        public int ClosingDateProcedureNumber
        {
            get { return businesspartners.ClosingDateProcedureNumber; }
            set { businesspartners.ClosingDateProcedureNumber = value; }
        }

        public string Profession
        {
            get { return businesspartners.Profession; }
            set { businesspartners.Profession = value; }
        }

        public string BillofExchangeonCollection
        {
            get { return businesspartners.BillofExchangeonCollection; }
            set { businesspartners.BillofExchangeonCollection = value; }
        }

        public BoCardCompanyTypes CompanyPrivate
        {
            // Wrapper.ConvertEnum maps the SAPbobsCOM enum onto the local BoCardCompanyTypes, so
            // callers never handle the SAPbobsCOM type directly.
            get { return Wrapper.Wrapper.ConvertEnum<BoCardCompanyTypes>(businesspartners.CompanyPrivate); }
            // The setter converts the other way before assigning.
            set { businesspartners.CompanyPrivate = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoCardCompanyTypes>(value); }
        }
        public int LanguageCode
        {
            // The value passes through unchanged as an int, with no range check here.
            get { return businesspartners.LanguageCode;  }
            set { businesspartners.LanguageCode = value; }
        }
    }
}
