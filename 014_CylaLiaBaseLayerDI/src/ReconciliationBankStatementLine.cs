/*
 * One bank statement line in a reconciliation. Only BankStatementAccountCode and Sequence are
 * settable; date, reference, amount and details are read-only, so those two are all a caller can
 * supply.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface ReconciliationBankStatementLine : IDisposable, IBaseSap
    {
        #region Properties
        string BankStatementAccountCode { get; set; }
        int Sequence { get; set; }
        DateTime Date { get; }
        string Ref1 { get; }
        double amount { get; }
        string Details { get; }
        #endregion

        #region Methods
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion

    }
    #endregion

}
