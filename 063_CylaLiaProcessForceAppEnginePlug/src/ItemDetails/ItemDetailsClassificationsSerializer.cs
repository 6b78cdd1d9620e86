/*
 * Maps one item-details classification row between the API document child and the plugin model, in
 * both directions. ToModel reads every column, the line number and the user-defined fields into a
 * new model. Update, FillNew and FillNewExtended go the other way, and each writes a column only
 * when the model's value is non-null. A null in the model therefore leaves the row's current value
 * in place instead of clearing it. FillNewExtended also writes the line number first, while the
 * other two never touch it. The seven yes/no flags are converted between the model's YesNoType and
 * the API's YesNoType by numeric cast.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Udos = CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    using Models = CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
    public class ItemDetailsClassificationsSerializer : ProcessForceUdoChildBeanSerializer<Models.ItemDetailsClassifications, Udos.IItemDetailsClassifications>
    {
        public override Models.ItemDetailsClassifications ToModel(Udos.IItemDetailsClassifications udoChild)
        {
			// udoChild must also implement IAdvancedUDOChildBean. Otherwise the as-cast yields
			// null, and reading Parent on the next line throws NullReferenceException.
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			var model = new Models.ItemDetailsClassifications();
			// Values are copied as read, with no checks, so the model mirrors the row field for
			// field.
			model.U_ClsCode = udoChild.U_ClsCode;
			model.U_FromDate = udoChild.U_FromDate;
			model.U_ToDate = udoChild.U_ToDate;
			model.U_AddDate = udoChild.U_AddDate;
			model.U_UpdateDate = udoChild.U_UpdateDate;
			// The cast converts the API enum by its underlying number, so the model's YesNoType
			// members must share numeric values with the API's. A number with no matching member
			// becomes an undefined enum value and is not rejected.
			model.U_ProdOrders = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ProdOrders);
			model.U_ShipDoc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ShipDoc);
			model.U_PickLists = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_PickLists);
			model.U_MSDS = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_MSDS);
			model.U_PurOrders = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_PurOrders);
			model.U_Returns = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Returns);
			model.U_Other = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Other);
			// The line number is read here but is written back only by FillNewExtended.
			model.U_LineNum = udoChild.U_LineNum;
			UDFsToModel(udoChild, model);
			return model;
		}

		/// <summary>
		/// This is a partial update: each typed column is written only when the model supplies it.
		/// For example, a model with only U_ToDate set changes just the end date, and U_ClsCode,
		/// the other dates and all flags keep their stored values. This method cannot reset a
		/// column to empty.
		/// </summary>
		public override Udos.IItemDetailsClassifications Update(Udos.IItemDetailsClassifications udoChild, Models.ItemDetailsClassifications model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			// Only null skips the write; an empty string is still assigned.
			if(model.U_ClsCode != null)
			{
				udoChild.U_ClsCode = model.U_ClsCode;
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
				// The reverse cast maps the model enum onto the API enum by number, mirroring the
				// cast in ToModel.
				udoChild.U_ProdOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ProdOrders.Value);
			}
			if(model.U_ShipDoc != null)
			{
				udoChild.U_ShipDoc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ShipDoc.Value);
			}
			if(model.U_PickLists != null)
			{
				udoChild.U_PickLists = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PickLists.Value);
			}
			if(model.U_MSDS != null)
			{
				udoChild.U_MSDS = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MSDS.Value);
			}
			if(model.U_PurOrders != null)
			{
				udoChild.U_PurOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PurOrders.Value);
			}
			if(model.U_Returns != null)
			{
				udoChild.U_Returns = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Returns.Value);
			}
			if(model.U_Other != null)
			{
				udoChild.U_Other = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Other.Value);
			}
			// This file calls UDFsToUdo without the third true argument that the other
			// item-details serializers in this document pass.
			UDFsToUdo(udoChild, model);
			return udoChild;
		}

        /// <summary>
        /// Uses the same null-skipping copy as Update for a new row, and U_LineNum is not written.
        /// </summary>
        public override Udos.IItemDetailsClassifications FillNew(Udos.IItemDetailsClassifications udoChild, Models.ItemDetailsClassifications model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;

			if(model.U_ClsCode != null)
			{
				udoChild.U_ClsCode = model.U_ClsCode;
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
				udoChild.U_ProdOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ProdOrders.Value);
			}
			if(model.U_ShipDoc != null)
			{
				udoChild.U_ShipDoc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ShipDoc.Value);
			}
			if(model.U_PickLists != null)
			{
				udoChild.U_PickLists = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PickLists.Value);
			}
			if(model.U_MSDS != null)
			{
				udoChild.U_MSDS = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MSDS.Value);
			}
			if(model.U_PurOrders != null)
			{
				udoChild.U_PurOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PurOrders.Value);
			}
			if(model.U_Returns != null)
			{
				udoChild.U_Returns = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Returns.Value);
			}
			if(model.U_Other != null)
			{
				udoChild.U_Other = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Other.Value);
			}
			UDFsToUdo(udoChild, model);
			return udoChild;
		}

        /// <summary>
        /// Differs from FillNew only in writing U_LineNum first.
        /// </summary>
        protected override Udos.IItemDetailsClassifications FillNewExtended(Udos.IItemDetailsClassifications udoChild, Models.ItemDetailsClassifications model)
        {
			var parent = udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean;
			var parentObject = parent.Parent;
			// Written through the string indexer by column name and unconditionally, so the
			// model's line number replaces the row's whatever value the model holds.
			udoChild["U_LineNum"] = model.U_LineNum;
			if(model.U_ClsCode != null)
			{
				udoChild.U_ClsCode = model.U_ClsCode;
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
				udoChild.U_ProdOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ProdOrders.Value);
			}
			if(model.U_ShipDoc != null)
			{
				udoChild.U_ShipDoc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ShipDoc.Value);
			}
			if(model.U_PickLists != null)
			{
				udoChild.U_PickLists = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PickLists.Value);
			}
			if(model.U_MSDS != null)
			{
				udoChild.U_MSDS = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MSDS.Value);
			}
			if(model.U_PurOrders != null)
			{
				udoChild.U_PurOrders = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_PurOrders.Value);
			}
			if(model.U_Returns != null)
			{
				udoChild.U_Returns = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Returns.Value);
			}
			if(model.U_Other != null)
			{
				udoChild.U_Other = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Other.Value);
			}
			UDFsToUdo(udoChild, model);
			return udoChild;
		}
    }
}
