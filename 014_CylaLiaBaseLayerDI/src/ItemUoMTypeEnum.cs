using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Three UoM roles numbered 0 to 2: purchasing, sales and inventory. Both
    /// ItemUnitOfMeasurements and ItemUoMPackages use this enum for UoMType.
    /// </summary>
    public enum ItemUoMTypeEnum
    {

        iutPurchasing = 0, 
        iutSales = 1, 
        iutInventory = 2
    }//enum
}//namespace
