/*
 * Maps one item-details inventory line between the API document child and the plugin model. The
 * line carries parent item, revision and warehouse codes and three stock quantities. ToModel
 * copies all columns plus the line number and the user-defined fields. The three write methods
 * copy only non-null model values, and FillNewExtended alone also sets the line number.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Udos = CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
    public class ItemDetailsInventoryLinesSerializer : ProcessForceUdoChildBeanSerializer<Models.ItemDetailsInventoryLines, Udos.IItemDetailsInventoryLines>
    {
        public override Models.ItemDetailsInventoryLines ToModel(Udos.IItemDetailsInventoryLines udoChild)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			var model = new Models.ItemDetailsInventoryLines();
			model.U_ParentItemCode = udoChild.U_ParentItemCode;
			model.U_RevisionCode = udoChild.U_RevisionCode;
			model.U_WhsCode = udoChild.U_WhsCode;
			// Stock levels are copied as read. No check ties minimum, maximum and required stock
			// together, here or in the write methods.
			model.U_MinStock = udoChild.U_MinStock;
			model.U_MaxStock = udoChild.U_MaxStock;
			model.U_ReqStock = udoChild.U_ReqStock;
			model.U_LineNum = udoChild.U_LineNum;
			UDFsToModel(udoChild, model);
			return model;
		}

		/// <summary>
		/// This is a partial update. For example, a model with only U_MaxStock set changes only the
		/// maximum, while minimum and required stock keep their stored values. A model value of
		/// zero is not null and is written.
		/// </summary>
		public override Udos.IItemDetailsInventoryLines Update(Udos.IItemDetailsInventoryLines udoChild, Models.ItemDetailsInventoryLines model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			// Only a null string is skipped; an empty code is assigned.
			if(model.U_ParentItemCode != null)
			{
				udoChild.U_ParentItemCode = model.U_ParentItemCode;
			}
			if(model.U_RevisionCode != null)
			{
				udoChild.U_RevisionCode = model.U_RevisionCode;
			}
			if(model.U_WhsCode != null)
			{
				udoChild.U_WhsCode = model.U_WhsCode;
			}
			if(model.U_MinStock != null)
			{
				// .Value is read only after the null check, so it cannot throw
				// InvalidOperationException here.
				udoChild.U_MinStock = model.U_MinStock.Value;
			}
			if(model.U_MaxStock != null)
			{
				udoChild.U_MaxStock = model.U_MaxStock.Value;
			}
			if(model.U_ReqStock != null)
			{
				udoChild.U_ReqStock = model.U_ReqStock.Value;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

        /// <summary>
        /// Uses the same copy as Update for a new row, and the line number is not written.
        /// </summary>
        public override Udos.IItemDetailsInventoryLines FillNew(Udos.IItemDetailsInventoryLines udoChild, Models.ItemDetailsInventoryLines model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			if(model.U_ParentItemCode != null)
			{
				udoChild.U_ParentItemCode = model.U_ParentItemCode;
			}
			if(model.U_RevisionCode != null)
			{
				udoChild.U_RevisionCode = model.U_RevisionCode;
			}
			if(model.U_WhsCode != null)
			{
				udoChild.U_WhsCode = model.U_WhsCode;
			}
			if(model.U_MinStock != null)
			{
				udoChild.U_MinStock = model.U_MinStock.Value;
			}
			if(model.U_MaxStock != null)
			{
				udoChild.U_MaxStock = model.U_MaxStock.Value;
			}
			if(model.U_ReqStock != null)
			{
				udoChild.U_ReqStock = model.U_ReqStock.Value;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

        protected override Udos.IItemDetailsInventoryLines FillNewExtended(Udos.IItemDetailsInventoryLines udoChild, Models.ItemDetailsInventoryLines model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;
			// Written by column name first and unconditionally, so the new row takes the model's
			// line number whatever it is.
			udoChild["U_LineNum"] = model.U_LineNum;
			if(model.U_ParentItemCode != null)
			{
				udoChild.U_ParentItemCode = model.U_ParentItemCode;
			}
			if(model.U_RevisionCode != null)
			{
				udoChild.U_RevisionCode = model.U_RevisionCode;
			}
			if(model.U_WhsCode != null)
			{
				udoChild.U_WhsCode = model.U_WhsCode;
			}
			if(model.U_MinStock != null)
			{
				udoChild.U_MinStock = model.U_MinStock.Value;
			}
			if(model.U_MaxStock != null)
			{
				udoChild.U_MaxStock = model.U_MaxStock.Value;
			}
			if(model.U_ReqStock != null)
			{
				udoChild.U_ReqStock = model.U_ReqStock.Value;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}
    }
}
