/*
 * Exposes a wrapped SAPbobsCOM Documents object, held in the documents field, through the CylaLia
 * Documents interface. Plain properties read and write the COM object directly, while the yes/no
 * properties convert between the two libraries' BoYesNoEnum types in both directions.
 * AddressExtension wraps its COM sub-object on first use, caches it and records it in the shared
 * disposables list.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, global::CylaLia.BaseLayer.DI.Documents
    {
        #region Auto Generated Properties
        /// <summary>
        /// The getter converts the SAP value to the CylaLia enum, and the setter converts it back
        /// before assigning.
        /// </summary>
        public global::CylaLia.BaseLayer.DI.BoYesNoEnum InsuranceOperation347
        { get { return Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>(documents.InsuranceOperation347); } set { documents.InsuranceOperation347 = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value); } }
        public double ServiceGrossProfitPercent
        { get { return documents.ServiceGrossProfitPercent; } set { documents.ServiceGrossProfitPercent = value; } }
        public global::CylaLia.BaseLayer.DI.AddressExtension AddressExtension
        {
            get
            {
                // Caching means the COM sub-object is wrapped and registered only once per
                // instance.
                if (addressextension == null)
                {
                    addressextension = Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.AddressExtension>(documents.AddressExtension, this);
                    // The descriptor keeps a callback that re-reads documents.AddressExtension, so
                    // later code can reach the live SAP value.
                    disposables.Add(new DisposeDecriptor() { BaseObject = addressextension, GetOriginSAPValueMethod = () => { return documents.AddressExtension; }, NameProperty = "AddressExtension" });
                }
                return addressextension;
            }
        }
        public string ControlAccount
        { get { return documents.ControlAccount; } set { documents.ControlAccount = value; } }
        public global::CylaLia.BaseLayer.DI.BoYesNoEnum ArchiveNonremovableSalesQuotation
        { get { return Wrapper.Wrapper.ConvertEnum<global::CylaLia.BaseLayer.DI.BoYesNoEnum>(documents.ArchiveNonremovableSalesQuotation); } set { documents.ArchiveNonremovableSalesQuotation = Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BoYesNoEnum>(value); } }
        /// <summary>
        /// Integer and string values like this pass straight through with no conversion or range
        /// check.
        /// </summary>
        public int GTSChecker
        { get { return documents.GTSChecker; } set { documents.GTSChecker = value; } }
        #endregion
    }
}
