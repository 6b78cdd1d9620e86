/*
 * Declares a COM-interop enum of grid column kinds whose values equal the matching BoFormItemTypes
 * codes, such as 16 for edit text and 121 for check box.
 */
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("9004A523-5880-4936-95B3-B3FC5265E99A")]
    [TypeIdentifier("6048236a-956d-498d-a6f1-9c81c13ab6e8", "SAPbouiCOM.BoGridColumnType")]
    public enum BoGridColumnType
    {
        gct_EditText = 16, // 0x00000010
        gct_CheckBox = 121, // 0x00000079
        gct_ComboBox = 113, // 0x00000071
        gct_Picture = 117 // 0x00000075
    }
}
