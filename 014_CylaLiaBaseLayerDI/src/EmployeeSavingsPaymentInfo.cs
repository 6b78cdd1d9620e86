/*
 * Declares savings contract rows reached through EmployeesInfo.SavingsPaymentInfo. Each row holds
 * a contract name, notes, bank name, code and account, and a Sequence, plus two string values, AN
 * and AG, each paired with its own currency string.
 */
using System;

namespace CylaLia.BaseLayer.DI {
    
    [SAP("IEmployeeSavingsPaymentInfo", "Employees Info")]
    public interface EmployeeSavingsPaymentInfo : IDisposable, IBaseSap 
    {
        UserFields UserFields { get; }
        int Count { get; }
        int LineNum { get; }
        int EmployeeID { get; set; }
        string ContractName { get; set; }
        string PaymentNotes { get; set; }
        /// <summary>
        /// AN and AG are strings, not numbers, so any arithmetic on them needs parsing first.
        /// </summary>
        string AN { get; set; }
        string ANcurrency { get; set; }
        string AG { get; set; }
        string AGcurrency { get; set; }
        string BankName { get; set; }
        string BankCode { get; set; }
        string BankAccount { get; set; }
        ContractSequenceEnum Sequence { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
