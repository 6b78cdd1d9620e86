/*
 * Exposes the company settings and XML export of a SAPbobsCOM company info object by forwarding
 * each member to the wrapped companyinfo object. Enum properties go through Wrapper.ConvertEnum on
 * every get and set, so callers only handle the layer's own enums, while integer and string
 * members pass straight through unchanged.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class CompanyInfoSap : BaseCOMBridge, CompanyInfo
    {
        /// <summary>
        /// Nested Wrapper.Wrapper qualification is needed because the CylaLia.SAP.Wrapper namespace
        /// is imported; ConvertEnum maps between the layer's enum and the SAPbobsCOM enum in both
        /// directions.
        /// </summary>
        public BoYesNoEnum EnableTransactionNotification
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(companyinfo.EnableTransactionNotification);
            }
            set
            {
                companyinfo.EnableTransactionNotification = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        /// <summary>
        /// Read-only here: no setter is offered, so this flag can only be read from companyinfo.
        /// </summary>
        public BoYesNoEnum EnableConversionDifferentAcct
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoYesNoEnum>(companyinfo.EnableConversionDifferentAcct);
            }
        }

        /// <summary>
        /// Passed straight through with no range check, so any limit comes from companyinfo itself.
        /// </summary>
        public int B1iTimeOut
        {
            get
            {
                return companyinfo.B1iTimeOut;
            }
            set
            {
                companyinfo.B1iTimeOut = value;
            }
        }

        public BoSuppLangs LanguageCode
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BoSuppLangs>(companyinfo.LanguageCode);
            }
            set
            {
                companyinfo.LanguageCode = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoSuppLangs>(value);
            }
        }

        /// <summary>
        /// Writes the file through companyinfo first, then hands OriginalSapObject and the method
        /// name to Execute.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            companyinfo.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Returns companyinfo's XML text unchanged without writing anything to disk.
        /// </summary>
        public string ToXMLString()
        {
            return companyinfo.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return companyinfo.GetXMLSchema();
        }
    }
}
