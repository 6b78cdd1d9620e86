/*
 * Maps inventory register line records to and from their plain model, in both directions. ToModel
 * copies every fixed column, including the line number, and then the user-defined fields. Update
 * and FillNew have identical bodies. FillNewExtended does the same work but also sets the line
 * number through the string indexer. In every write path the item code is assigned
 * unconditionally, while batch, quantity, LPL code and warehouse are written only when the model
 * holds a value. The user-defined fields are applied last.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.InventoryRegister;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.InventoryRegister;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.InventoryRegister
{
    public class InventoryRegisterLinesSerializer
        : ProcessForceUdoChildBeanSerializer<Models.Models.InventoryRegister.InventoryRegisterLines, IInventoryRegisterLines>
    {
        /// <summary>
        /// Builds a fresh model on each call, so the result is not tied to the record. The fixed
        /// columns are copied first, and then UDFsToModel receives the same pair to add the
        /// user-defined fields.
        /// </summary>
        public override Models.Models.InventoryRegister.InventoryRegisterLines ToModel(IInventoryRegisterLines udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new Models.Models.InventoryRegister.InventoryRegisterLines();
            model.U_ItemCode = udoChild.U_ItemCode;
            model.U_Batch = udoChild.U_Batch;
            model.U_Quantity = udoChild.U_Quantity;
            model.U_LplCode = udoChild.U_LplCode;
            model.U_WhsCode = udoChild.U_WhsCode;
            model.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, model);

            return model;
        }

        /// <summary>
        /// U_ItemCode is assigned even when the model's value is null, unlike the four guarded
        /// columns below. U_LineNum is never written here, so an existing line keeps its number
        /// whatever the model carries.
        /// </summary>
        public override IInventoryRegisterLines Update(IInventoryRegisterLines udoChild, Models.Models.InventoryRegister.InventoryRegisterLines model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Batch != null)
            {
                udoChild.U_Batch = model.U_Batch;
            };
            // The quantity is nullable on the model, and its .Value is read only inside this
            // check. For example, a model with no quantity leaves a stored quantity of 5 at 5
            // rather than throwing.
            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = model.U_Quantity.Value;
            };
            if (model.U_LplCode != null)
            {
                udoChild.U_LplCode = model.U_LplCode;
            };
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            };

            // User-defined fields are applied after the fixed columns, with the same true argument
            // used in the other two write paths.
            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        /// <summary>
        /// Writes exactly the columns Update writes, under the same null rules. The line number is
        /// not set here; only FillNewExtended writes it.
        /// </summary>
        public override IInventoryRegisterLines FillNew(IInventoryRegisterLines udoChild, Models.Models.InventoryRegister.InventoryRegisterLines model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Batch != null)
            {
                udoChild.U_Batch = model.U_Batch;
            };
            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = model.U_Quantity.Value;
            };
            if (model.U_LplCode != null)
            {
                udoChild.U_LplCode = model.U_LplCode;
            };
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            };

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }

        protected override IInventoryRegisterLines FillNewExtended(IInventoryRegisterLines udoChild, Models.Models.InventoryRegister.InventoryRegisterLines model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;

            // The line number goes through the string indexer by column name, with no null check,
            // before any typed column is set.
            udoChild["U_LineNum"] = model.U_LineNum;
            udoChild.U_ItemCode = model.U_ItemCode;
            if (model.U_Batch != null)
            {
                udoChild.U_Batch = model.U_Batch;
            };
            if (model.U_Quantity != null)
            {
                udoChild.U_Quantity = model.U_Quantity.Value;
            };
            if (model.U_LplCode != null)
            {
                udoChild.U_LplCode = model.U_LplCode;
            };
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            };

            UDFsToUdo(udoChild, model, true);

            return udoChild;
        }
    }
}
