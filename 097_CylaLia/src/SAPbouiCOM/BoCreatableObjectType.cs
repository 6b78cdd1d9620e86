/*
 * Declares a COM-interop enum of creatable object kinds. It has no explicit values, so its members
 * run 0 through 5 and reordering them would change their values.
 */
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("BDB13571-E13E-40B9-BB80-4DE1DC0C29B4")]
    [TypeIdentifier("6048236a-956d-498d-a6f1-9c81c13ab6e8", "SAPbouiCOM.BoCreatableObjectType")]
    public enum BoCreatableObjectType
    {
        cot_MenuCreationParams,
        cot_FormCreationParams,
        cot_Conditions,
        cot_ChooseFromListCreationParams,
        cot_WidgetRegParams,
        cot_WidgetCategoryRegParams
    }
}
