#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The ChecksforPayment represents checks set in the 'Deposit Checks for Payment' window. 
    /// </summary>
    [SAP]
    public interface ChecksforPayment : IDisposable, IBaseSap
    {
        /// <summary>
        /// User fields attached to the check record.
        /// </summary>
        UserFields UserFields { get; }

        /// <summary>
        /// Browser walks the check records.
        /// </summary>
        DataBrowser Browser { get; }

        //Gets unique identification number.
        int CheckKey { get; }
        //Gets or sets the check number of the check outgoing payment.
        int CheckNumber { get; set; }

        //Gets or sets the bank key of the bank to which the check outgoing payment was paid.
        string BankCode { get; set; }

        //Gets or sets the branch key of the branch to which the check outgoing payment was paid.
        string Branch { get; set; }

        //Gets the name of the bank for the check.
        string BankName { get; }
        //Gets or sets the date of the outgoing payment of the check.
        System.DateTime CheckDate { get; set; }

        //Gets or sets the account number for the check.
        string AccountNumber { get; set; }
        //Sets or gets the descriptive field containing the reason the check is sent as payment.
        string Details { get; set; }

        //Gets or sets the document number of the journaL entry that is the result of the posted outgoing payment; created for the check payment means.
        string JournalEntryReference { get; set; }

        //Gets or sets the document date of the journal entry that is the result of the posted outgoing payment.
        System.DateTime PaymentDate { get; set; }
        //Gets the payment number.
        int PaymentNo { get; }

        //Gets the total payment amount of the check.
        double CheckAmount { get; }

        //Gets or sets whether the check is transferable.
        BoYesNoEnum Transferable { get; set; }
        //Gets or sets the code of the vendor that issued the check.
        string VendorCode { get; set; }
        //Gets the currency of the vendor.
        string CheckCurrency { get; }
        //Gets whether the document has been canceled.
        BoYesNoEnum Canceled { get; }

        //Gets or sets the method of sending the check to the end user.
        BoCpCardAcct CardOrAccount { get; set; }
        //Gets whether the check is printed.
        BoYesNoEnum Printed { get; }
        //Gets the full name of the vendor that issued the check.
        string VendorName { get; }
        //Gets or sets the signature field that is set according to the person signing the check.
        string Signature { get; set; }
        //Gets or sets the code of the G/L account where the check is sent by in case the check is used for an address other than a business partner.
        string CustomerAccountCode { get; set; }
        //Gets the reference number of the posted outgoing payment.
        int TransactionNumber { get; }
        //Gets or sets the postal address of the document's recipient.
        string Address { get; set; }
        //Gets or sets the indicator showing whether or not a journal entry document is automatically created when this record is posted.
        BoYesNoEnum CreateJournalEntry { get; set; }
        //Gets the update date of the check record.
        System.DateTime UpdateDate { get; }
        //Gets the posting date of the check entry.
        System.DateTime CreationDate { get; }
        //Gets the total accumulated value added tax for the document.
        double TaxTotal { get; }
        //Gets the tax date in which VAT was assigned.
        System.DateTime TaxDate { get; }
        //Gets or sets the total accumulated amount of refunded deductions.
        double DeductionRefundAmount { get; set; }
        //Gets the ID of the user by whom the check has been printed.
        int PrintedBy { get; }
        //Gets or sets the code of the country or region that applies to the check (mostly for localization purposes).
        string CountryCode { get; set; }
        //Gets or sets the description contains the check amount in written form, exactly as it appears when printed (e.g. fifty-two thousands three).
        string TotalinWords { get; set; }
        //A collection of the check lines.
        ChecksforPaymentLines Lines { get; }
        //Gets or sets the full name of the person that is the check recipient.
        string AddressName { get; set; }
        //Indicates whether the check was created from the payment window or by System Administration Payment Means Definitions.
        BoYesNoEnum ManualCheck { get; set; }
        //Gets the total withholding tax amount.
        double WithholdingTaxAmount { get; }
        //Gets or sets the percentage that limits the calculation of the withholding tax amount.
        double WithholdingTaxPercentage { get; set; }
        //Gets or sets the number of the source document in the Attachments2 table.
        int AttachmentEntry { get; set; }
        //Adds the check to the database.
        int Add();
        //Saves the object to the specified XML file.
        void SaveXML(ref string FileName);
        //Updates the existing check.
        int Update();
        //Removes the check.
        int Remove();
        //Retrieves an existing check by its key.
        bool GetByKey(int CheckKey);
        //Closes the check.
        int Close();
        //Cancels the check.
        int Cancel();
        // Returns the object contents as an XML string.
        string GetAsXML();
        // Saves the object to the specified file.
        void SaveToFile(string FileName);
    }
}
