/*
 * Exposes an SAP VAT group's tax region, excluded-tax-summary flag, key lookup, XML save and add
 * through the base-layer VatGroups interface, forwarding each to the wrapped vatgroups object.
 * Enum values are converted between base-layer and SAPbobsCOM types on every get and set. GetByKey
 * and Add run directly inside an open transaction for Token and otherwise through a single
 * execution without one. Each SAP call is followed by Execute with the original object and the
 * method name.
 */
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    internal partial class VatGroupsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.VatGroups
    {
        #region Interface implementation
        /// <summary>
        /// The getter converts the SAP enum to the base-layer enum and the setter converts back, so
        /// callers see only base-layer types.
        /// </summary>
        public CylaLia.BaseLayer.DI.VatGroupsTaxRegionEnum TaxRegion
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.VatGroupsTaxRegionEnum>(vatgroups.TaxRegion);
            }
            set
            {
                vatgroups.TaxRegion = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.VatGroupsTaxRegionEnum>(value);
            }
        }
        public CylaLia.BaseLayer.DI.BoYesNoEnum ExcludedTaxSummary
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoYesNoEnum>(vatgroups.ExcludedTaxSummary);
            }
            set
            {
                vatgroups.ExcludedTaxSummary = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public bool GetByKey(string bstrGroupCode)
        {
            // Outside a transaction the same lookup is wrapped so it runs once under Token.
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                var result = vatgroups.GetByKey(bstrGroupCode);
                Execute(OriginalSapObject, "GetByKey");
                return result;
            }
            else
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = vatgroups.GetByKey(bstrGroupCode);
                    Execute(OriginalSapObject, "GetByKey");
                    return result;
                }, Token);
        }
        /// <summary>
        /// Unlike GetByKey and Add, this skips the transaction check, and FileName is passed by
        /// reference to the SAP call.
        /// </summary>
        public void SaveXML(ref string FileName)
        {
            vatgroups.SaveXML(ref FileName);
            Execute(OriginalSapObject, "SaveXML");
        }
        public int Add()
        {
            if (CylaLia.BaseLayer.Connection.Transactions.TransactionManager.InTransaction(Token))
            {
                // The SAP return code is kept and returned only after Execute has run.
                var result = vatgroups.Add();
                Execute(OriginalSapObject, "Add");
                return result;
            }
            else
                return CylaLia.BaseLayer.Connection.Transactions.TransactionManager.SingleExecutionWithoutTransaction(() =>
                {
                    var result = vatgroups.Add();
                    Execute(OriginalSapObject, "Add");
                    return result;
                }, Token);
        }
        #endregion
    }
}
