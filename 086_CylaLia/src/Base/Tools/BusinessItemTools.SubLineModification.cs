/*
 * Adjusts a sub-line's quantities by a delta and keeps its bin allocations in step.
 * ModifyExistingSubLineQuantity shifts Quantity and, where present, the base-unit and selected
 * quantities. It then rebuilds the DisplayQty text using the configured precision and number
 * format, and lowers the open quantity without letting it go below zero. ModifyLineBinAllocations
 * adds a quantity to the line's matching bin allocation, or appends a new allocation when none
 * matches.
 */
using System;
using System.Runtime.CompilerServices;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using Math = System.Math;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {    public static void ModifyExistingSubLineQuantity(SubBusinessItemContainer existingSubLine, double difference, bool salesUoMFromBaseDocument = false, double numPerMsr = 1, double differenceBaseUnits = 0)
        {
            // Quantity is always shifted, while QuantityBaseUnits uses the separate
            // differenceBaseUnits, which defaults to 0 and so leaves it unchanged unless passed.
            existingSubLine["Quantity"] += difference;

            if (existingSubLine.Properties.Exists(prp => prp.Name.Equals("QuantityBaseUnits", StringComparison.InvariantCultureIgnoreCase)))
            {
                existingSubLine["QuantityBaseUnits"] += differenceBaseUnits;
            }
            if (existingSubLine.Properties.Exists(prp => prp.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase)))
            {
                existingSubLine["SelectedQty"] += difference;
            }

            // The coefficient only scales the displayed text; the stored quantities stay in their
            // own units.
            var coefficient = salesUoMFromBaseDocument ? numPerMsr : 1;

            if (existingSubLine.Properties.Exists(prp => prp.Name.Equals("InDb", StringComparison.InvariantCultureIgnoreCase)))
            {
                // Lines carrying InDb show "Quantity/RelQtty", e.g. Quantity 4, RelQtty 10 and
                // numPerMsr 6 with salesUoMFromBaseDocument give "24/60".
                existingSubLine["DisplayQty"] = $"{(Math.Round(existingSubLine["Quantity"] * coefficient, FormattingSapSettings.Manager.QtyPrecision)).ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)}/{(Math.Round(existingSubLine["RelQtty"] * coefficient, FormattingSapSettings.Manager.QtyPrecision)).ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)}";
            }
            else
            {
                existingSubLine["DisplayQty"] = $"{(Math.Round(existingSubLine["Quantity"] * coefficient, FormattingSapSettings.Manager.QtyPrecision)).ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)}";
            }
            double openQty = 0;
            if(existingSubLine.Properties.Exists(prp => prp.Name.Equals("OpenQuantity", StringComparison.InvariantCultureIgnoreCase)))
            {
                openQty = (double)existingSubLine["OpenQuantity"] - difference;
            }
            // This clamps at zero, e.g. OpenQuantity 5 with difference 8 gives 0, and it also
            // writes 0 when the line had no OpenQuantity.
            existingSubLine["OpenQuantity"] =  openQty > 0 ? openQty : 0;
        }
        public static void ModifyLineBinAllocations(SubBusinessItemContainer line, double quantity, int binAbsEntry, int binRefLineId, double quantityBaseUnits = 0, string binCode = null, string binAction = null)
        {
            var binAllocation = GetBinFromLine(line, binAbsEntry, binRefLineId);
            // When no allocation matches binAbsEntry and binRefLineId, a new one is built;
            // otherwise the quantities are merged.
            if (binAllocation == null)
            {
                binAllocation = new SubBusinessItemContainer();
                binAllocation["BinAbsEntry"] = binAbsEntry;
                binAllocation["Quantity"] = quantity;
                binAllocation["QuantityBaseUnits"] = quantityBaseUnits;
                binAllocation["LineId"] = binRefLineId;
                if (!string.IsNullOrEmpty(binCode))
                {
                    binAllocation["BinCode"] = binCode;
                }
                if (!string.IsNullOrEmpty(binAction))
                {
                    binAllocation["BinAction"] = binAction;
                }

                line.BinAllocations.Add(binAllocation);
            }
            else
            {
                // Merging keeps the existing BinCode and BinAction; the passed ones are used only
                // for new allocations.
                binAllocation["Quantity"] += quantity;
                if (binAllocation.Properties.Exists(prp =>
                    prp.Name.Equals("QuantityBaseUnits", StringComparison.InvariantCultureIgnoreCase)))
                {
                    binAllocation["QuantityBaseUnits"] += quantityBaseUnits;
                }
            }
        }
    }
}
