/*
 * Embedded COM interop enum recording how a production order originated, valued 0 to 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SAPbobsCOM
{
    /// <summary>
    /// bopooManual is 0, bopooMRP is 1 and bopooSalesOrder is 2, fixed by order.
    /// </summary>
    [Guid("46EADA7D-A57F-438E-B6E7-0F16368E4F20"), TypeIdentifier("FC8030BE-F5D2-4B8E-8F92-44228FE30100", "SAPbobsCOM.BoProductionOrderOriginEnum")]
    public enum BoProductionOrderOriginEnum
    {
        bopooManual,
        bopooMRP,
        bopooSalesOrder
    }
}
