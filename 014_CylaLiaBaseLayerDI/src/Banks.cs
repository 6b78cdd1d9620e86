/*
 * Declares a bank record with a Browser and user fields. Its codes and names can be edited, while
 * the outgoing-check account, branch and next check number are read-only. It provides XML export
 * and keyed load, add, update and remove calls.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Banks : System.IDisposable, IBaseSap
    {
        DataBrowser Browser { get; }

        UserFields UserFields { get; }
        
        string BankCode { get; set; }
        
        string BankName { get; set; }

        string AccountforOutgoingChecks { get; }
        
        string BranchforOutgoingChecks { get; }

        int NextCheckNumber { get; }
        
        string SwiftNo { get; set; }

        string IBAN { get; set; }
        
        string CountryCode { get; set; }
        
        BoYesNoEnum PostOffice { get; set; }
        
        int AbsoluteEntry { get; }
        
        int DefaultBankAccountKey { get; set; }

        void SaveToFile(string bstrFileName);

        /// <summary>
        /// The ref parameter lets an implementation replace the caller's file name string.
        /// </summary>
        void SaveXML(ref string pbstrFileName);

        string GetAsXML();
        
        bool GetByKey(int lAbsEntry);
        
        int Add();
        
        int Update();
        
        int Remove();
    }
}
