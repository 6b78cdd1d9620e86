/*
 * Maps pick receipt bin allocation child rows between API objects and plugin models. ToModel
 * copies the object's fields into a new model. Update, FillNew and FillNewExtended copy the model
 * back onto the object. Each of those three also fills U_SnAndBnLine from the parent pick
 * receipt's PickedItems line number rather than from the model. Each then applies user-defined
 * fields last.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickReceipt;
using CylaLia.ProcessForce.API.Documents.PickReceipt;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickReceipt
{
    public class PickReceiptBinAllocationsSerializer : ProcessForceUdoChildBeanSerializer<Models.Models.PickReceipt.PickReceiptBinAllocations, IPickReceiptBinAllocations>
    {
        /// <summary>
        /// Builds the model from bin entry, quantity and line number, then copies the user-defined
        /// fields onto it.
        /// </summary>
        public override Models.Models.PickReceipt.PickReceiptBinAllocations ToModel(IPickReceiptBinAllocations udoChild)
        {
            var pickReceipt = (udoChild as IAdvancedUDOChildBean).Parent;
            Models.Models.PickReceipt.PickReceiptBinAllocations model = new Models.Models.PickReceipt.PickReceiptBinAllocations
            {
                U_BinAbsEntry = udoChild.U_BinAbsEntry,
                U_Quantity = udoChild.U_Quantity,
                U_LineNum = udoChild.U_LineNum,
            };
            UDFsToModel(udoChild, model);
            return model;
        }
        public override IPickReceiptBinAllocations Update(IPickReceiptBinAllocations udoChild, Models.Models.PickReceipt.PickReceiptBinAllocations model)
        {
            IPickReceipt pickReceipt = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;

            // The allocation's U_SnAndBnLine always comes from the parent's PickedItems line, so
            // any value the caller puts in the model has no effect.
            udoChild.U_SnAndBnLine = pickReceipt.PickedItems.U_LineNum;
            // A null model value leaves the object's existing value in place. For example, a model
            // carrying only U_Quantity = 5 sets the quantity to 5.0 and keeps the previous bin
            // entry.
            if (model.U_BinAbsEntry.HasValue) { udoChild.U_BinAbsEntry = model.U_BinAbsEntry.Value; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
            UDFsToUdo(udoChild, model, true);
            return udoChild;

        }

        /// <summary>
        /// Runs the same steps as Update, on a newly created child row.
        /// </summary>
        public override IPickReceiptBinAllocations FillNew(IPickReceiptBinAllocations udoChild, Models.Models.PickReceipt.PickReceiptBinAllocations model)
        {
            IPickReceipt pickReceipt = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;

            udoChild.U_SnAndBnLine = pickReceipt.PickedItems.U_LineNum;
            if (model.U_BinAbsEntry.HasValue) { udoChild.U_BinAbsEntry = model.U_BinAbsEntry.Value; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        protected override IPickReceiptBinAllocations FillNewExtended(IPickReceiptBinAllocations udoChild, Models.Models.PickReceipt.PickReceiptBinAllocations model)
        {
            IPickReceipt pickReceipt = (udoChild as IAdvancedUDOChildBean).Parent as IPickReceipt;
            // Only this path writes U_LineNum from the model, through the field-name indexer.
            // Update and FillNew leave that field as it is.
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_SnAndBnLine = pickReceipt.PickedItems.U_LineNum;
            if (model.U_BinAbsEntry.HasValue) { udoChild.U_BinAbsEntry = model.U_BinAbsEntry.Value; }
            if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
