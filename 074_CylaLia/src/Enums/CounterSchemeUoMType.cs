/*
 * Seven counting units coded 1 to 7, from Transaction to Month.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums
{
    public enum CounterSchemeUoMType
    {
        Transaction = 1,

        BatchNo = 2,

        SerialNo = 3,

        InventoryUoM = 4,

        Day = 5,

        Week = 6,

        Month = 7
    }
}
