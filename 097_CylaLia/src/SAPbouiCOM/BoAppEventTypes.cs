/*
 * Declares a COM-interop enum of application events with explicit values: 64 through 67 in
 * sequence and 129 standing apart.
 */
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("DB2EA180-B300-4B72-9587-DCDF8B4AE66B")]
    [TypeIdentifier("6048236a-956d-498d-a6f1-9c81c13ab6e8", "SAPbouiCOM.BoAppEventTypes")]
    public enum BoAppEventTypes
    {
        aet_ShutDown = 64,
        aet_CompanyChanged = 65,
        aet_LanguageChanged = 66,
        aet_ServerTerminition = 67,
        aet_FontChanged = 129
    }
}
