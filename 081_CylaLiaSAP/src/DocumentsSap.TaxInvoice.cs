/*
 * Exposes tax-invoice and e-commerce fields of a document by passing each get and set straight
 * through to the wrapped documents object, so this part of the class keeps no state of its own.
 * Setters carry PostSharp logging under the detailed profile while getters do not, so only writes
 * get logged.
 */
namespace CylaLia.SAP
{
    using System;
    using CylaLia.SAP.BaseCom;
    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// Represents a class of documents
    /// </summary>
    internal partial class DocumentsSap : BaseCOMBridge, BaseLayer.DI.Documents, IDisposable, BaseLayer.IBaseSap
    {
        public DateTime OriginalCreditOrDebitDate
        {
            get { return this.documents.OriginalCreditOrDebitDate; }
            // AttributePriority 1 sets where PostSharp orders this attribute relative to other
            // aspects applied to the same setter.
            [Log("detailed", AttributePriority = 1)]
            set { this.documents.OriginalCreditOrDebitDate = value; }
        }

        public string ECommerceOperator
        {
            get { return this.documents.ECommerceOperator; }
            [Log("detailed", AttributePriority = 1)]
            set { this.documents.ECommerceOperator = value; }
        }

        public string ECommerceGSTIN
        {
            get { return this.documents.ECommerceGSTIN; }
            [Log("detailed", AttributePriority = 1)]
            set { this.documents.ECommerceGSTIN = value; }
        }

        public string TaxInvoiceNo
        {
            get { return this.documents.TaxInvoiceNo; }
            [Log("detailed", AttributePriority = 1)]
            set { this.documents.TaxInvoiceNo = value; }
        }

        public DateTime TaxInvoiceDate
        {
            get { return this.documents.TaxInvoiceDate; }
            [Log("detailed", AttributePriority = 1)]
            set { this.documents.TaxInvoiceDate = value; }
        }

        /// <summary>
        /// As with the other properties, null or empty values are passed on unchanged, with no
        /// validation here.
        /// </summary>
        public string ShipFrom
        {
            get { return this.documents.ShipFrom; }
            [Log("detailed", AttributePriority = 1)]
            set { this.documents.ShipFrom = value; }
        }
    }
}
