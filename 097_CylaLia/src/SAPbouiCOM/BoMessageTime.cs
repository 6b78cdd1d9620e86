/*
 * Declares a COM-interop enum of three message duration levels with the explicit values 5, 20 and
 * 50.
 */
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("370D697D-3383-4AE2-B5C9-8CDD1A9296C3")]
    [TypeIdentifier("6048236a-956d-498d-a6f1-9c81c13ab6e8", "SAPbouiCOM.BoMessageTime")]
    public enum BoMessageTime
    {
        bmt_Short = 5,
        bmt_Medium = 20,
        bmt_Long = 50
    }
}
