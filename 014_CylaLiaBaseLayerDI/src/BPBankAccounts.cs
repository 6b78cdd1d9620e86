/*
 * Row cursor over a BP's bank accounts: SetCurrentLine picks the row, the many settable strings
 * describe the account, its bank and its address, and Add and Delete change the set of rows.
 * Unlike most row cursors here, BPCode and InternalKey can be set as well as read.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPBankAccounts : System.IDisposable, IBaseSap
    {
        int LogInstance { get; set; }
        /// <summary>
        /// UserNo1 to UserNo4 are four separate string slots, declared in no fixed order.
        /// </summary>
        string UserNo4 { get; set; }
        string BPCode { get; set; }
        string County { get; set; }
        string State { get; set; }
        string UserNo2 { get; set; }
        string IBAN { get; set; }
        string ZipCode { get; set; }
        string City { get; set; }
        string Block { get; set; }
        string Branch { get; set; }
        string Country { get; set; }
        string Street { get; set; }
        string ControlKey { get; set; }
        string UserNo3 { get; set; }
        string BankCode { get; set; }
        string AccountNo { get; set; }
        string UserNo1 { get; set; }
        /// <summary>
        /// InternalKey has a setter, unlike the read-only row numbers on the other cursors.
        /// </summary>
        int InternalKey { get; set; }
        string BuildingFloorRoom { get; set; }
        int Count { get; }
        UserFields UserFields { get; }
        string BIK { get; set; }
        string AccountName { get; set; }
        string CorrespondentAccount { get; set; }
        string Phone { get; set; }
        string Fax { get; set; }
        string CustomerIdNumber { get; set; }
        string ISRBillerID { get; set; }
        /// <summary>
        /// ISRType is an int, while ISRBillerID beside it is a string.
        /// </summary>
        int ISRType { get; set; }
        string BICSwiftCode { get; set; }
        string ABARoutingNumber { get; set; }
        /// <summary>
        /// The mandate fields group an ID, a signature date, an expiry date and a SEPA sequence
        /// type taken from SEPASequenceTypeEnum.
        /// </summary>
        string MandateID { get; set; }
        System.DateTime SignatureDate { get; set; }
        System.DateTime MandateExpDate { get; set; }
        SEPASequenceTypeEnum SEPASeqType { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
        void Delete();
    }
}
