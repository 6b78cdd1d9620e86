/*
 * The values GLAccountAdvancedRule.GetGLAccountBy takes: General 0, Warehouse 1, ItemGroup 2.
 */
using System.Reflection.Emit;


namespace CylaLia.BaseLayer.DI
{
    public enum GetGLAccountByEnum
    {
        gglab_General,
        gglab_Warehouse,
        gglab_ItemGroup
    }
}
