/*
 * Declares an input record of item, warehouse, partner, tax, shipping and posting date fields, an
 * account type, an int usage value and five free UDF strings, with the usual XML write and load
 * methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AdvancedGLAccountParams : IDisposable, IBaseSap
    {

        string ItemCode { get; set; }

        string Warehouse { get; set; }

        string BPCode { get; set; }

        string FederalTaxID { get; set; }

        string ShipToCountry { get; set; }

        string ShipToState { get; set; }

        string VatGroup { get; set; }

        /// <summary>
        /// PostingDate is a non-nullable DateTime, so it has no unset null state.
        /// </summary>
        DateTime PostingDate { get; set; }

        InventoryAccountTypeEnum AccountType { get; set; }

        int Usage { get; set; }

        string UDF1 { get; set; }

        string UDF2 { get; set; }

        string UDF3 { get; set; }

        string UDF4 { get; set; }

        string UDF5 { get; set; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
