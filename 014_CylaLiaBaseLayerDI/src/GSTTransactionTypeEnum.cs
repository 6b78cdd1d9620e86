/*
 * Three GST transaction types, numbered 0 (BillOfSupply) to 2 (GSTDebitMemo).
 */
using System.Reflection.Emit;


namespace CylaLia.BaseLayer.DI
{
    public enum GSTTransactionTypeEnum
    {
        gsttrantyp_BillOfSupply,
        gsttrantyp_GSTTaxInvoice,
        gsttrantyp_GSTDebitMemo
    }
}
