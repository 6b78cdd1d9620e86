/*
 * Declares a COM-interop enum of field data kinds starting at 0. ft_Float is pinned to 5, which
 * matches its position, so the later members continue from 6 to 12.
 */
using System.Runtime.InteropServices;

namespace SAPbouiCOM
{
    [Guid("EB37E9E5-D422-4E9E-A32D-2DA6F4C8F1E2")]
    [TypeIdentifier("6048236a-956d-498d-a6f1-9c81c13ab6e8", "SAPbouiCOM.BoFieldsType")]
    public enum BoFieldsType
    {
        ft_NotDefined,
        ft_AlphaNumeric,
        ft_Integer,
        ft_Text,
        ft_Date,
        ft_Float = 5,
        ft_ShortNumber,
        ft_Quantity,
        ft_Price,
        ft_Rate,
        ft_Measure,
        ft_Sum,
        ft_Percent
    }
}
