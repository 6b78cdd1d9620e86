/*
 * Country data object with a code, names, address format, tax-ID and bank-number digit counts,
 * validation flags, and XML import and export.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Country : IDisposable, IBaseSap
    {

        String Code { get; set; }
        String Name { get; set; }
        String CodeForReports { get; set; }
        int AddressFormat { get; set; }
        BoYesNoEnum EU { get; set; }
        int NumberOfDigitsForTaxID { get; set; }
        /// <summary>
        /// Four plain int digit counts for bank code, branch, account and control key.
        /// </summary>
        int BankCodeDigits { get; set; }
        int BankBranchDigits { get; set; }
        int BankAccountDigits { get; set; }
        int BankControlKeyDigits { get; set; }
        DomesticBankAccountValidationEnum DomesticAccountValidation { get; set; }
        BoYesNoEnum IbanValidation { get; set; }
        BoYesNoEnum Blacklisted { get; set; }
        String UICCountryCode { get; set; }
        BoYesNoEnum EAEU { get; set; }
        /// <summary>
        /// UserFields is typed Fields here, as on CostCenterType.
        /// </summary>
        Fields UserFields { get; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }
}
