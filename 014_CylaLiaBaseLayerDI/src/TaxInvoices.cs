/*
 * Tax invoice business object with header fields, the child collections Lines and OperationCodes,
 * and methods that load it (GetByKey), write it (Add, Update, Cancel) or export it as XML.
 * Get-only members such as DocEntry, DocNum, CreationDate, the totals and the branch fields come
 * from the implementation and cannot be set by callers. The interface extends IDisposable, so
 * callers should dispose it, for example in a using block.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface TaxInvoices : IBaseSap, IDisposable
    {
        int DocEntry { get; }

        int DocNum { get; }

        BoTaxInvoiceTypes DocType { get; set; }

        BoYesNoEnum Printed { get; }

        DateTime DocDate { get; set; }

        string CardCode { get; set; }

        DateTime CreationDate { get; }

        DateTime UpdateDate { get; }

        DateTime DocDueDate { get; set; }

        int Series { get; set; }

        int Segment { get; }

        int ContactPersonCode { get; set; }

        DateTime TaxDate { get; set; }

        string Comments { get; set; }

        string ShipToCode { get; set; }

        string Address { get; set; }

        string Address2 { get; set; }

        BoCurrencySources CurrencySource { get; set; }

        string DocCurrency { get; set; }

        TaxInvoice_Lines Lines { get; }

        UserFields UserFields { get; }

        DataBrowser Browser { get; }

        string CustomerOrVendorRefNo { get; set; }

        string CustomerOrVendorName { get; set; }

        DateTime CancelDate { get; }

        double DocumentTotal { get; }

        double TaxTotal { get; }

        string PaymentRefNo { get; set; }

        DateTime PaymentRefDate { get; set; }

        TaxInvoice_OperationCodes OperationCodes { get; }

        int AlterationRevision { get; set; }

        /// <summary>
        /// BPLID, BPLName and VATRegNum are get-only, so branch data cannot be assigned through
        /// this interface.
        /// </summary>
        int BPLID { get; }

        string BPLName { get; }

        string VATRegNum { get; }

        int Add();

        bool GetByKey(int DocEntry);

        /// <summary>
        /// Because the parameter is ref, the implementation may overwrite the caller's FileName
        /// variable, so it must be an assignable variable and not a literal.
        /// </summary>
        void SaveXML(ref string FileName);

        int Update();

        int Cancel();

        string GetAsXML();

        void SaveToFile(string FileName);
    }
}
