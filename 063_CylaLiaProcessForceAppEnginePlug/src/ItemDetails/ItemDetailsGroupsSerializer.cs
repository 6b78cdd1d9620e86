/*
 * Maps one item-details group row between the API document child and the plugin model. ToModel
 * copies every column, the line number and the user-defined fields into a fresh model. Update,
 * FillNew and FillNewExtended write back only the columns whose model value is non-null, so a null
 * means the current value is kept. Only FillNewExtended writes the line number, unconditionally
 * and before the other columns. The yes/no style columns pass through as they are, with no enum
 * conversion, so the model and API types must already agree.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Udos = CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
    public class ItemDetailsGroupsSerializer : ProcessForceUdoChildBeanSerializer<Models.ItemDetailsGroups, Udos.IItemDetailsGroups>
    {
        public override Models.ItemDetailsGroups ToModel(Udos.IItemDetailsGroups udoChild)
        {
			// The as-cast returns null when udoChild is not an IAdvancedUDOChildBean, and the
			// Parent read then throws.
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			var model = new Models.ItemDetailsGroups();
			// U_LineNum is read into the model, but Update and FillNew never write it back.
			model.U_GrpCode = udoChild.U_GrpCode;
			model.U_FromDate = udoChild.U_FromDate;
			model.U_ToDate = udoChild.U_ToDate;
			model.U_AddDate = udoChild.U_AddDate;
			model.U_UpdateDate = udoChild.U_UpdateDate;
			// Assigned without a cast, so these properties must be assignment-compatible between
			// the API row and the model.
			model.U_ProdOrders = udoChild.U_ProdOrders;
			model.U_ShipDoc = udoChild.U_ShipDoc;
			model.U_PickLists = udoChild.U_PickLists;
			model.U_MSDS = udoChild.U_MSDS;
			model.U_PurOrders = udoChild.U_PurOrders;
			model.U_Returns = udoChild.U_Returns;
			model.U_Other = udoChild.U_Other;
			model.U_LineNum = udoChild.U_LineNum;
			UDFsToModel(udoChild, model);
			return model;
		}

		/// <summary>
		/// Null fields in the model are skipped. A model holding only U_GrpCode changes just that
		/// column and leaves the dates and flags untouched.
		/// </summary>
		public override Udos.IItemDetailsGroups Update(Udos.IItemDetailsGroups udoChild, Models.ItemDetailsGroups model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			if(model.U_GrpCode != null)
			{
				udoChild.U_GrpCode = model.U_GrpCode;
			}
			if(model.U_FromDate != null)
			{
				udoChild.U_FromDate = model.U_FromDate.Value;
			}
			if(model.U_ToDate != null)
			{
				udoChild.U_ToDate = model.U_ToDate.Value;
			}
			if(model.U_AddDate != null)
			{
				udoChild.U_AddDate = model.U_AddDate.Value;
			}
			if(model.U_UpdateDate != null)
			{
				udoChild.U_UpdateDate = model.U_UpdateDate.Value;
			}
			if(model.U_ProdOrders != null)
			{
				// The nullable value itself is assigned here instead of .Value as the date columns
				// use; the null check above still guarantees a value is present.
				udoChild.U_ProdOrders = model.U_ProdOrders;
			}
			if(model.U_ShipDoc != null)
			{
				udoChild.U_ShipDoc = model.U_ShipDoc;
			}
			if(model.U_PickLists != null)
			{
				udoChild.U_PickLists = model.U_PickLists;
			}
			if(model.U_MSDS != null)
			{
				udoChild.U_MSDS = model.U_MSDS;
			}
			if(model.U_PurOrders != null)
			{
				udoChild.U_PurOrders = model.U_PurOrders;
			}
			if(model.U_Returns != null)
			{
				udoChild.U_Returns = model.U_Returns;
			}
			if(model.U_Other != null)
			{
				udoChild.U_Other = model.U_Other;
			}
			// The third argument true is passed in every write method of this file.
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

        /// <summary>
        /// Uses the same null-skipping copy as Update, without the line number.
        /// </summary>
        public override Udos.IItemDetailsGroups FillNew(Udos.IItemDetailsGroups udoChild, Models.ItemDetailsGroups model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			if(model.U_GrpCode != null)
			{
				udoChild.U_GrpCode = model.U_GrpCode;
			}
			if(model.U_FromDate != null)
			{
				udoChild.U_FromDate = model.U_FromDate.Value;
			}
			if(model.U_ToDate != null)
			{
				udoChild.U_ToDate = model.U_ToDate.Value;
			}
			if(model.U_AddDate != null)
			{
				udoChild.U_AddDate = model.U_AddDate.Value;
			}
			if(model.U_UpdateDate != null)
			{
				udoChild.U_UpdateDate = model.U_UpdateDate.Value;
			}
			if(model.U_ProdOrders != null)
			{
				udoChild.U_ProdOrders = model.U_ProdOrders;
			}
			if(model.U_ShipDoc != null)
			{
				udoChild.U_ShipDoc = model.U_ShipDoc;
			}
			if(model.U_PickLists != null)
			{
				udoChild.U_PickLists = model.U_PickLists;
			}
			if(model.U_MSDS != null)
			{
				udoChild.U_MSDS = model.U_MSDS;
			}
			if(model.U_PurOrders != null)
			{
				udoChild.U_PurOrders = model.U_PurOrders;
			}
			if(model.U_Returns != null)
			{
				udoChild.U_Returns = model.U_Returns;
			}
			if(model.U_Other != null)
			{
				udoChild.U_Other = model.U_Other;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}

        protected override Udos.IItemDetailsGroups FillNewExtended(Udos.IItemDetailsGroups udoChild, Models.ItemDetailsGroups model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;
			// Set by column name before the typed columns and regardless of value, so the model's
			// line number replaces whatever the new row had.
			udoChild["U_LineNum"] = model.U_LineNum;
			if(model.U_GrpCode != null)
			{
				udoChild.U_GrpCode = model.U_GrpCode;
			}
			if(model.U_FromDate != null)
			{
				udoChild.U_FromDate = model.U_FromDate.Value;
			}
			if(model.U_ToDate != null)
			{
				udoChild.U_ToDate = model.U_ToDate.Value;
			}
			if(model.U_AddDate != null)
			{
				udoChild.U_AddDate = model.U_AddDate.Value;
			}
			if(model.U_UpdateDate != null)
			{
				udoChild.U_UpdateDate = model.U_UpdateDate.Value;
			}
			if(model.U_ProdOrders != null)
			{
				udoChild.U_ProdOrders = model.U_ProdOrders;
			}
			if(model.U_ShipDoc != null)
			{
				udoChild.U_ShipDoc = model.U_ShipDoc;
			}
			if(model.U_PickLists != null)
			{
				udoChild.U_PickLists = model.U_PickLists;
			}
			if(model.U_MSDS != null)
			{
				udoChild.U_MSDS = model.U_MSDS;
			}
			if(model.U_PurOrders != null)
			{
				udoChild.U_PurOrders = model.U_PurOrders;
			}
			if(model.U_Returns != null)
			{
				udoChild.U_Returns = model.U_Returns;
			}
			if(model.U_Other != null)
			{
				udoChild.U_Other = model.U_Other;
			}
			UDFsToUdo(udoChild, model, true);
			return udoChild;
		}
    }
}
