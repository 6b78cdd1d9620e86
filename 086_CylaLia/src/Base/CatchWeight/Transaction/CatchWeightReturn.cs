/*
 * Prepares a return by splitting each positive catch-weight batch line of catch items into several
 * equal pieces. It then runs CatchWeightReceipt on the same, now modified, business item.
 */
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.CatchWeight.Transaction
{
    public class CatchWeightReturn: CatchWeightDocument
    {
        public CatchWeightReturn(WMSConnection conn, BusinessItem value, string baseDocType) : base(conn, value, baseDocType)
        {
        }

        public override void Execute()
        {
            BeforeSaveReturn();
            CatchWeightReceipt catchWeightReceipt = new CatchWeightReceipt(this._conn, this.BusinessItem, this.BaseDocType);
            catchWeightReceipt.Execute();
        }

        private void BeforeSaveReturn()
        {
            // Only lines flagged IsCatchItem in the first child are rebuilt. Their SubLines are
            // replaced at the end, so batches with zero or negative catch weight stay as unchanged
            // clones.
            foreach (var mainItemProp in BusinessItem.Childs[0].Properties.Where(k=>k.GetValue<bool>("IsCatchItem")))
            {
                var newBatches = new List<SubBusinessItemContainer>();

                foreach (var batchLine in mainItemProp.SubLines)
                {
                    var catchWeight = batchLine.GetValue<double>("QuantityCatchWeight", 0);
                    double quantity = batchLine["Quantity"];
                    if (catchWeight <= 0)
                    {
                        newBatches.Add((SubBusinessItemContainer)batchLine.Clone());
                        continue;
                    }

                    // For Quantity 10, catch weight 3 and precision 3, loopCount is 3 and
                    // newQuantity is 3.333. The first two clones get 3.333 and the last gets 10 -
                    // 6.666 = 3.334, so the pieces sum to Quantity. Each clone gets the same value
                    // in both Quantity and QuantityCatchWeight.
                    int loopCount = (int)Math.Ceiling(catchWeight);
                    double newQuantity = Math.Round(quantity / catchWeight, FormattingSapSettings.Manager.QtyPrecision);
                    for (int loopIndex = 0; loopIndex < loopCount; loopIndex++)
                    {
                        var newBatch = (SubBusinessItemContainer)batchLine.Clone();
                        if(loopCount-1 == loopIndex)
                        {
                            newBatch["Quantity"] = quantity - (loopCount-1) * newQuantity;
                            newBatch["QuantityCatchWeight"] = quantity - (loopCount - 1) * newQuantity;
                        }
                        else
                        {
                            newBatch["Quantity"] = newQuantity;
                            newBatch["QuantityCatchWeight"] = newQuantity;
                        }
                        newBatches.Add(newBatch);
                    }
                }
                mainItemProp.SubLines.Clear();
                mainItemProp.SubLines.AddRange(newBatches);
            }
        }
    }
}
