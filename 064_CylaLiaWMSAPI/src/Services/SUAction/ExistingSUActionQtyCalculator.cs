/*
 * Computes a line's new base-unit quantity after a pick-from or take-out action on an existing
 * storage unit. Any other action type gives 0.
 */
using CylaLia.WMS.API.Model.StoregeUnit;

namespace CylaLia.WMS.API.Services.SUAction
{
    public class ExistingSUActionQtyCalculator
    {
        public static double CalculateCurrentQtyForLine(StorageUnitLineModel currentLine, StorageUnitAction delta)
        {
            var resultLineQty = 0.0;
            if (delta.ActionType == SuActionType.PickFromExSU)
            {
                if (currentLine.Quantity == delta.MaxQuantityBaseUnit)
                {
                    if (delta.QuantityBaseUnit > 0)
                        resultLineQty = delta.QuantityBaseUnit;
                    else
                        resultLineQty = delta.MaxQuantityBaseUnit;
                }
                else
                {
                    resultLineQty = currentLine.Quantity + delta.QuantityBaseUnit;
                    if (resultLineQty == 0)
                    {
                        resultLineQty = delta.MaxQuantityBaseUnit;
                    }
                }
            }
            else if (delta.ActionType == SuActionType.TakeOutFromExSU)
            {
                if (currentLine.Quantity == delta.MaxQuantityBaseUnit)
                {
                    resultLineQty = delta.MaxQuantityBaseUnit - delta.QuantityBaseUnit;
                }
                else
                {
                    resultLineQty = currentLine.Quantity - delta.QuantityBaseUnit;
                }
            }
            return resultLineQty;
        }
    }
}
