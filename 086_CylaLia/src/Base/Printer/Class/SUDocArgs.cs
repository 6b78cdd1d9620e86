/*
 * Wraps one storage-unit business item as event arguments in the ISUDocArgs shape. Each
 * constructor reads the same header keys from su.Header, by name and in the same order, into
 * properties of matching names. The two constructors differ only in the connection and document
 * type they record. Any code that needs these values must take them from the properties, since the
 * item itself is not kept.
 */
using CylaLia.Base.Printer.Interface;
using CylaLia.WebAPI.Model.BusinessItem;
using System;

namespace CylaLia.Base.Printer.Class
{
    public partial class SUDocArgs : EventArgs, ISUDocArgs
    {
        /// <summary>
        /// Set by both constructors; the single-argument overload always sets it to null.
        /// </summary>
        private CylaLia.Connection.WMSConnection _WMSConnection;

        /// <summary>
        /// Document type tag: the single-argument constructor fixes it to "SUDoc", while the
        /// three-argument one stores the caller's string unchanged.
        /// </summary>
        public string _documentType { get; set; }
        public string Code { get; set; }
        public string SUCode { get; set; }
        public string WhsCode { get; set; }
        public string BinCode { get; set; }
        public string BinAbs { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// The weights are doubles while every other copied field is a string, so the GrossWgt and
        /// NetWgt header values must convert to double.
        /// </summary>
        public double GrossWgt { get; set; }
        public double NetWgt { get; set; }
        public string Type { get; set; }
        public string Parent { get; set; }
        public string SSCC { get; set; }
        /// <summary>
        /// Attr1 to Attr10 map one to one onto header keys with the same names.
        /// </summary>
        public string Attr1 { get; set; }
        public string Attr2 { get; set; }
        public string Attr3 { get; set; }
        public string Attr4 { get; set; }
        public string Attr5 { get; set; }
        public string Attr6 { get; set; }
        public string Attr7 { get; set; }
        public string Attr8 { get; set; }
        public string Attr9 { get; set; }
        public string Attr10 { get; set; }

        /// <summary>
        /// If su is null, the first su.Header read throws, after the connection and document type
        /// have already been assigned.
        /// </summary>
        public SUDocArgs(BusinessItem su, CylaLia.Connection.WMSConnection conn,string documentType)
        {
            // This overload
            // keeps the connection the caller passes, which may be null.
            _WMSConnection = conn;
            _documentType = documentType;
            Code = su.Header["Code"];
            SUCode = su.Header["SUCode"];
            WhsCode = su.Header["WhsCode"];
            BinCode = su.Header["BinCode"];
            BinAbs = su.Header["BinAbs"];
            Status = su.Header["Status"];
            GrossWgt = su.Header["GrossWgt"];
            NetWgt = su.Header["NetWgt"];
            Type = su.Header["Type"];
            Parent = su.Header["Parent"];
            SSCC = su.Header["SSCC"];
            Attr1 = su.Header["Attr1"];
            Attr2 = su.Header["Attr2"];
            Attr3 = su.Header["Attr3"];
            Attr4 = su.Header["Attr4"];
            Attr5 = su.Header["Attr5"];
            Attr6 = su.Header["Attr6"];
            Attr7 = su.Header["Attr7"];
            Attr8 = su.Header["Attr8"];
            Attr9 = su.Header["Attr9"];
            Attr10 = su.Header["Attr10"];

        }


        /// <summary>
        /// Copies the item exactly as the other constructor does, but records no connection and
        /// uses the "SUDoc" document type.
        /// </summary>
        public SUDocArgs(BusinessItem su)
        {
            _WMSConnection = null;
            _documentType = "SUDoc";
            Code = su.Header["Code"];
            SUCode = su.Header["SUCode"];
            WhsCode = su.Header["WhsCode"];
            BinCode = su.Header["BinCode"];
            BinAbs = su.Header["BinAbs"];
            Status = su.Header["Status"];
            GrossWgt = su.Header["GrossWgt"];
            NetWgt = su.Header["NetWgt"];
            Type = su.Header["Type"];
            Parent = su.Header["Parent"];
            SSCC = su.Header["SSCC"];
            Attr1 = su.Header["Attr1"];
            Attr2 = su.Header["Attr2"];
            Attr3 = su.Header["Attr3"];
            Attr4 = su.Header["Attr4"];
            Attr5 = su.Header["Attr5"];
            Attr6 = su.Header["Attr6"];
            Attr7 = su.Header["Attr7"];
            Attr8 = su.Header["Attr8"];
            Attr9 = su.Header["Attr9"];
            Attr10 = su.Header["Attr10"];

        }

    }
}
