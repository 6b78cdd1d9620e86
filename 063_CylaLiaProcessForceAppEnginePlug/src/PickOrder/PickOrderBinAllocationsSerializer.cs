/*
 * Converts pick order bin allocation rows between the plugin model and the ProcessForce UDO child
 * interface. ToModel reads the row's fields and user-defined fields into a new model. Update,
 * FillNew and FillNewExtended write the model back onto the row, each first linking it to the
 * parent pick order's picked-item line. Nullable model values are written only when present.
 */
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.PickOrder;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.PickOrder
{
    public class PickOrderBinAllocationsSerializer : ProcessForceUdoChildBeanSerializer<PickOrderBinAllocations, IPickOrderBinAllocations>
    {
        public override PickOrderBinAllocations ToModel(IPickOrderBinAllocations udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new PickOrderBinAllocations()
            {
                DocEntry = udoChild.DocEntry,
                U_BinAbsEntry = udoChild.U_BinAbsEntry,
                U_Quantity = udoChild.U_Quantity,
                U_LineNum = udoChild.U_LineNum,
            };

            UDFsToModel(udoChild, model);

            return model;
        }

        public override IPickOrderBinAllocations Update(IPickOrderBinAllocations udoChild, PickOrderBinAllocations model)
        {
            var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IPickOrder);
            // The value comes from the row that parent.PickedItems exposes when this runs, so the
            // result depends on how that collection is positioned at call time.
            udoChild.U_SnAndBnLine = parent.PickedItems.U_LineNum;

            // When a value is null the existing row value is kept. For example, a model with only
            // U_Quantity = 5 changes the quantity and leaves the bin entry as it was.
            if (model.U_BinAbsEntry.HasValue)
            {
                udoChild.U_BinAbsEntry = (int)model.U_BinAbsEntry.Value;
            }

            if (model.U_Quantity.HasValue)
            {
                udoChild.U_Quantity = (double)model.U_Quantity.Value;
            }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Shown code matches Update: it neither sets DocEntry nor U_LineNum.
        /// </summary>
        public override IPickOrderBinAllocations FillNew(IPickOrderBinAllocations udoChild, PickOrderBinAllocations model)
        {
            var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IPickOrder);
            udoChild.U_SnAndBnLine = parent.PickedItems.U_LineNum;

            if (model.U_BinAbsEntry.HasValue)
            {
                udoChild.U_BinAbsEntry = (int)model.U_BinAbsEntry.Value;
            }

            if (model.U_Quantity.HasValue)
            {
                udoChild.U_Quantity = (double)model.U_Quantity.Value;
            }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Unlike FillNew, also copies DocEntry and U_LineNum from the model through the string
        /// indexer before the other fields.
        /// </summary>
        protected override IPickOrderBinAllocations FillNewExtended(IPickOrderBinAllocations udoChild, PickOrderBinAllocations model)
        {
            var parent = ((udoChild as IAdvancedUDOChildBean).Parent as IPickOrder);
            udoChild["DocEntry"] = model.DocEntry;
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_SnAndBnLine = parent.PickedItems.U_LineNum;

            if (model.U_BinAbsEntry.HasValue)
            {
                udoChild.U_BinAbsEntry = (int)model.U_BinAbsEntry.Value;
            }

            if (model.U_Quantity.HasValue)
            {
                udoChild.U_Quantity = (double)model.U_Quantity.Value;
            }

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
