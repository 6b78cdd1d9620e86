/*
 * Values start at 1, so the default of 0 matches no member.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BinActionTypeEnum
    {
        batToWarehouse = 1,
        batFromWarehouse = 2
    };
}
