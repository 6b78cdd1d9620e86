/*
 * Declares a COM-interop enum of form item kinds with explicit values that must stay fixed. The
 * members are not in numeric order: it_PANE_COMBO_BOX (104) and it_ACTIVE_X (102) come after
 * larger values. Four codes equal those in BoGridColumnType: 16, 113, 117 and 121.
 */
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("6E63EAC3-B573-4DA0-82E2-13526AC6E40C")]
    [TypeIdentifier("6048236a-956d-498d-a6f1-9c81c13ab6e8", "SAPbouiCOM.BoFormItemTypes")]
    public enum BoFormItemTypes
    {
        it_BUTTON = 4,
        it_STATIC = 8,
        it_EDIT = 16, // 0x00000010
        it_FOLDER = 99, // 0x00000063
        it_RECTANGLE = 100, // 0x00000064
        it_COMBO_BOX = 113, // 0x00000071
        it_LINKED_BUTTON = 116, // 0x00000074
        it_PICTURE = 117, // 0x00000075
        it_EXTEDIT = 118, // 0x00000076
        it_CHECK_BOX = 121, // 0x00000079
        it_OPTION_BUTTON = 122, // 0x0000007A
        it_MATRIX = 127, // 0x0000007F
        it_GRID = 128, // 0x00000080
        it_PANE_COMBO_BOX = 104, // 0x00000068
        it_ACTIVE_X = 102, // 0x00000066
        it_BUTTON_COMBO = 129, // 0x00000081
        it_WEB_BROWSER = 131 // 0x00000083
    }
}
