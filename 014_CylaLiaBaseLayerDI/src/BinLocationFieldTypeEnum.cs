/*
 * Two field kinds: warehouse sublevel is 0 and bin location attribute is 1.
 */
namespace CylaLia.BaseLayer.DI
{
    public enum BinLocationFieldTypeEnum 
    { 
        blftWarehouseSublevel = 0, 
        blftBinLocationAttribute 
    }
}
