/*
 * Row cursor over a BP's addresses. Count gives the number of rows, SetCurrentLine chooses the row
 * that the properties read and write, Add creates a row and Delete removes one. BPCode, RowNum and
 * the creation stamps are read-only, and custom values go through UserFields.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPAddresses : System.IDisposable, IBaseSap
    {
        int Count { get; }
        string AddressName { get; set; }
        string Street { get; set; }
        string Block { get; set; }
        string ZipCode { get; set; }
        string City { get; set; }
        string County { get; set; }
        string Country { get; set; }
        string State { get; set; }
        string FederalTaxID { get; set; }
        string TaxCode { get; set; }
        /// <summary>
        /// UserFields has only a getter, so custom values are set on the returned object rather
        /// than by replacing it.
        /// </summary>
        UserFields UserFields { get; }
        string BuildingFloorRoom { get; set; }
        BoAddressType AddressType { get; set; }
        string AddressName2 { get; set; }
        string AddressName3 { get; set; }
        string TypeOfAddress { get; set; }
        string StreetNo { get; set; }
        string BPCode { get; }
        /// <summary>
        /// Read-only row number; use SetCurrentLine to move between rows instead of setting this.
        /// </summary>
        int RowNum { get; }
        string GlobalLocationNumber { get; set; }
        string Nationality { get; set; }
        string TaxOffice { get; set; }
        /// <summary>
        /// GSTIN is a plain string, while GstType picks the registration type from
        /// BoGSTRegnTypeEnum.
        /// </summary>
        string GSTIN { get; set; }
        BoGSTRegnTypeEnum GstType { get; set; }
        /// <summary>
        /// Both creation stamps are DateTime and read-only; the date and the time are held in
        /// separate properties.
        /// </summary>
        System.DateTime CreateDate { get; }
        System.DateTime CreateTime { get; }
        void Add();
        void SetCurrentLine(int LineNum);
        void Delete();
    }
}
