/*
 * Row cursor over a BP's fiscal tax IDs. Each row has an address and fourteen string slots, TaxId0
 * to TaxId13, along with an int CNAECode. BPCode and AddrType are read-only, so a row's owner and
 * address type cannot be changed through it. There is Add but no Delete.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BPFiscalTaxID : System.IDisposable, IBaseSap
    {
        UserFields UserFields { get; }
        int Count { get; }
        string Address { get; set; }
        /// <summary>
        /// TaxId0 to TaxId11 are declared together; TaxId12 and TaxId13 come after BPCode and
        /// AddrType.
        /// </summary>
        string TaxId0 { get; set; }
        string TaxId1 { get; set; }
        string TaxId2 { get; set; }
        string TaxId3 { get; set; }
        string TaxId4 { get; set; }
        string TaxId5 { get; set; }
        string TaxId6 { get; set; }
        string TaxId7 { get; set; }
        string TaxId8 { get; set; }
        string TaxId9 { get; set; }
        string TaxId10 { get; set; }
        string TaxId11 { get; set; }
        /// <summary>
        /// CNAECode is an int here, while the CNAECode on BPFiscalRegistryID is a string.
        /// </summary>
        int CNAECode { get; set; }
        string BPCode { get; }
        BoAddressType AddrType { get; }
        string TaxId12 { get; set; }
        string TaxId13 { get; set; }
        void SetCurrentLine(int LineNum);
        void Add();
    }
}
