/*
 * Three int-backed operation choices, with pm_op_Ignore at 0 as the default value.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum PMOperationTypeEnum : int
    {
        
        pm_op_Ignore = 0,
        
        pm_op_Add = 1,
        
        pm_op_Subtract = 2,
    }
}
