/*
 * Internal contract for document print arguments: codes, warehouse and bin location, status, gross
 * and net weight, type, parent, SSCC and generic attributes.
 */
using System;

namespace CylaLia.Base.Printer.Interface
{
    interface ISUDocArgs
    {
        String _documentType { get; set; }
        String Code { get; set; }
        String SUCode { get; set; }
        String WhsCode { get; set; }
        String BinCode { get; set; }
        String BinAbs { get; set; }
        String Status { get; set; }
        double GrossWgt { get; set; }
        double NetWgt { get; set; }
        String Type { get; set; }
        String Parent { get; set; }
        String SSCC { get; set; }
        /// <summary>
        /// Ten free-form attribute strings, Attr1 to Attr10, with no fixed meaning here.
        /// </summary>
        String Attr1 { get; set; }
        String Attr2 { get; set; }
        String Attr3 { get; set; }
        String Attr4 { get; set; }
        String Attr5 { get; set; }
        String Attr6 { get; set; }
        String Attr7 { get; set; }
        String Attr8 { get; set; }
        String Attr9 { get; set; }
        String Attr10 { get; set; }

    }
}
