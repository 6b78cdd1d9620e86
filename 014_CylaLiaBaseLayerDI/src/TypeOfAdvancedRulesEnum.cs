/*
 * Three members with implicit values 0, 1 and 2; toar_General, as 0, is the default.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum TypeOfAdvancedRulesEnum
    {
        toar_General,
        toar_Warehouse,
        toar_ItemGroup
    }
}
