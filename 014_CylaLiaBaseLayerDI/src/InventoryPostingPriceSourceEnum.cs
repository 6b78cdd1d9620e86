/*
 * Three price sources for inventory posting, numbered 0 to 2: a price list, the last evaluated
 * price and the item cost.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.BaseLayer.DI
{
    public enum InventoryPostingPriceSourceEnum
    {

        ippsByPriceList = 0, 
        ippsLastEvaluatedPrice = 1, 
        ippsItemCost = 2
    }//enum
}//namespace
