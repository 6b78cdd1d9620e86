/*
 * Exposes an employee's termination and bank details by forwarding each get and set straight to
 * the employeesinfo object, with no conversion, validation or local copy.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;

namespace CylaLia.SAP
{
    partial class EmployeesInfoSap : BaseCOMBridge, EmployeesInfo
    {
        public DateTime TerminationDate { set => employeesinfo.TerminationDate = value; get => employeesinfo.TerminationDate; }
        public int TreminationReason { set => employeesinfo.TreminationReason = value; get => employeesinfo.TreminationReason; }
        /// <summary>
        /// The bank values pass through as unchanged strings, so this class enforces no format for
        /// codes or account numbers.
        /// </summary>
        public string BankCode { set => employeesinfo.BankCode = value; get => employeesinfo.BankCode; }
        public string BankBranch { set => employeesinfo.BankBranch = value; get => employeesinfo.BankBranch; }
        public string BankBranchNum { set => employeesinfo.BankBranchNum = value; get => employeesinfo.BankBranchNum; }
        public string BankAccount { set => employeesinfo.BankAccount = value; get => employeesinfo.BankAccount; }
    }
}
