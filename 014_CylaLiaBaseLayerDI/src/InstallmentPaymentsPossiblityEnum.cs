/*
 * Four values: ippYes 0, ippNo 1, ippCr 2 and ippRd 3.
 */
using System.Reflection.Emit;


namespace CylaLia.BaseLayer.DI
{
    public enum InstallmentPaymentsPossiblityEnum
    {
        ippYes,
        ippNo,
        ippCr,
        ippRd
    }
}
