/*
 * Declares a COM-interop enum of search modes, numbered 0, 1 and 2 in declared order.
 */
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("2EC81AA9-90B4-48DA-8ECB-A1831B9B45D4")]
    [TypeIdentifier("6048236a-956d-498d-a6f1-9c81c13ab6e8", "SAPbouiCOM.BoSearchKey")]
    public enum BoSearchKey
    {
        psk_ByValue,
        psk_ByDescription,
        psk_Index
    }
}
