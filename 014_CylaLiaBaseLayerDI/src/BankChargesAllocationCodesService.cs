/*
 * Service for bank charges allocation codes. Add takes a full record and returns its key object,
 * Update takes the full record, and Get, Delete and SetDefault take the key. The list call returns
 * keys only, so full records need Get. Its data-interface enum has no value for a collection of
 * full records.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BankChargesAllocationCodesService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns an empty data object of the kind the enum value names, typed as object, for the
        /// caller to cast.
        /// </summary>
        object GetDataInterface(BankChargesAllocationCodesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        BankChargesAllocationCodeParams AddBankChargesAllocationCode(BankChargesAllocationCode pIBankChargesAllocationCode);
        void UpdateBankChargesAllocationCode(BankChargesAllocationCode pIBankChargesAllocationCode);
        void DeleteBankChargesAllocationCode(BankChargesAllocationCodeParams pIBankChargesAllocationCodeParams);
        BankChargesAllocationCode GetBankChargesAllocationCode(BankChargesAllocationCodeParams pIBankChargesAllocationCodeParams);
        BankChargesAllocationCodesParams GetBankChargesAllocationCodeList();
        /// <summary>
        /// Marks the code given by the key as the default, using a key object rather than a full
        /// record.
        /// </summary>
        void SetDefaultBankChargesAllocationCode(BankChargesAllocationCodeParams pIBankChargesAllocationCodeParams);
    }

    public enum BankChargesAllocationCodesServiceDataInterfaces
    {
        bcacsBankChargesAllocationCode = 0,
        bcacsBankChargesAllocationCodesParams = 1,
        bcacsBankChargesAllocationCodeParams = 2,
    }
}
