/*
 * Declares a COM-interop enum of status bar message kinds. smt_None is -1 and the others run 1 to
 * 3, so no member is 0.
 */
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("26433FA4-6CB5-4A57-AD75-E0AD6564EA68")]
    [TypeIdentifier("6048236a-956d-498d-a6f1-9c81c13ab6e8", "SAPbouiCOM.BoStatusBarMessageType")]
    public enum BoStatusBarMessageType
    {
        smt_None = -1, // 0xFFFFFFFF
        smt_Warning = 1,
        smt_Error = 2,
        smt_Success = 3
    }
}
