/*
 * Converts route material rows (IRouteMaterial) to and from the plugin's RouteMaterial model.
 * ToModel reads every listed row field, including U_LineNum, and then hands the same model to the
 * base class's UDFsToModel for user-defined fields. Update, FillNew and FillNewExtended write in
 * the other direction. They set a row field only when the model supplies a value, then apply
 * user-defined fields through UDFsToUdo with patch enabled. Only FillNewExtended also writes
 * U_LineNum.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
	/// <summary>
	/// The base class supplies UDFsToModel and UDFsToUdo. This type overrides its four mapping
	/// hooks for the IRouteMaterial row type.
	/// </summary>
	public class RouteMaterialSerializer : ProcessForceUdoChildBeanSerializer<RouteMaterial, IRouteMaterial>
	{
		#region Public Methods

		/// <summary>
		/// Copies the row's values as read, with no null checks, so a null string on the row stays
		/// null on the model. The standard fields are set in the initializer before UDFsToModel
		/// receives the same instance.
		/// </summary>
		public override RouteMaterial ToModel(IRouteMaterial udoChild)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			var i = new RouteMaterial
			{
				U_TemplateLineNo = udoChild.U_TemplateLineNo,
				U_MaterialListCode = udoChild.U_MaterialListCode,
				U_MaterialListDesc = udoChild.U_MaterialListDesc,
				U_MaterialListClass = udoChild.U_MaterialListClass,
				U_ItemCode = udoChild.U_ItemCode,
				U_RevisionCode = udoChild.U_RevisionCode,
				U_ItemName = udoChild.U_ItemName,
				U_Quantity = udoChild.U_Quantity,
				U_UoM = udoChild.U_UoM,
				U_WhsCode = udoChild.U_WhsCode,
				U_IssueType = udoChild.U_IssueType,
				U_LineNum = udoChild.U_LineNum
			};
			// Runs after the initializer, so the user-defined fields are added to a model whose
			// standard fields are already filled.
			UDFsToModel(udoChild, i);
			return i;
		}

		/// <summary>
		/// Patch rule: a null string or an empty nullable in the model keeps the row's current
		/// value. For example, a model carrying only U_ItemCode = "A1" changes just the item code.
		/// A field can't be cleared to null this way, but an empty string is still written.
		/// U_LineNum is never written here.
		/// </summary>
		public override IRouteMaterial Update(IRouteMaterial udoChild, RouteMaterial model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			if (model.U_TemplateLineNo.HasValue) { udoChild.U_TemplateLineNo = model.U_TemplateLineNo.Value; }
			if (model.U_MaterialListCode != null) { udoChild.U_MaterialListCode = model.U_MaterialListCode; }
			if (model.U_MaterialListDesc != null) { udoChild.U_MaterialListDesc = model.U_MaterialListDesc; }
			if (model.U_MaterialListClass != null) { udoChild.U_MaterialListClass = model.U_MaterialListClass; }
			if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
			if (model.U_RevisionCode != null) { udoChild.U_RevisionCode = model.U_RevisionCode; }
			if (model.U_ItemName != null) { udoChild.U_ItemName = model.U_ItemName; }
			// The cast turns the model's quantity into the row's double field type, so a model
			// quantity of 2.5 is stored as 2.5.
			if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
			if (model.U_UoM != null) { udoChild.U_UoM = model.U_UoM; }
			if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
			if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		/// <summary>
		/// Follows the same skip-if-absent rule as Update on the row it receives. U_LineNum keeps
		/// whatever value that row already holds.
		/// </summary>
		public override IRouteMaterial FillNew(IRouteMaterial udoChild, RouteMaterial model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			if (model.U_TemplateLineNo.HasValue) { udoChild.U_TemplateLineNo = model.U_TemplateLineNo.Value; }
			if (model.U_MaterialListCode != null) { udoChild.U_MaterialListCode = model.U_MaterialListCode; }
			if (model.U_MaterialListDesc != null) { udoChild.U_MaterialListDesc = model.U_MaterialListDesc; }
			if (model.U_MaterialListClass != null) { udoChild.U_MaterialListClass = model.U_MaterialListClass; }
			if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
			if (model.U_RevisionCode != null) { udoChild.U_RevisionCode = model.U_RevisionCode; }
			if (model.U_ItemName != null) { udoChild.U_ItemName = model.U_ItemName; }
			if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
			if (model.U_UoM != null) { udoChild.U_UoM = model.U_UoM; }
			if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
			if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Matches FillNew except that it first writes U_LineNum. The remaining fields keep the
		/// skip-if-absent rule.
		/// </summary>
		protected override IRouteMaterial FillNewExtended(IRouteMaterial udoChild, RouteMaterial model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			// Writes through the row's name indexer rather than a typed property. It applies the
			// model's U_LineNum with no null or HasValue check, unlike every field below it.
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_TemplateLineNo.HasValue) { udoChild.U_TemplateLineNo = model.U_TemplateLineNo.Value; }
			if (model.U_MaterialListCode != null) { udoChild.U_MaterialListCode = model.U_MaterialListCode; }
			if (model.U_MaterialListDesc != null) { udoChild.U_MaterialListDesc = model.U_MaterialListDesc; }
			if (model.U_MaterialListClass != null) { udoChild.U_MaterialListClass = model.U_MaterialListClass; }
			if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
			if (model.U_RevisionCode != null) { udoChild.U_RevisionCode = model.U_RevisionCode; }
			if (model.U_ItemName != null) { udoChild.U_ItemName = model.U_ItemName; }
			if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
			if (model.U_UoM != null) { udoChild.U_UoM = model.U_UoM; }
			if (model.U_WhsCode != null) { udoChild.U_WhsCode = model.U_WhsCode; }
			if (model.U_IssueType != null) { udoChild.U_IssueType = model.U_IssueType; }
			// User-defined fields are applied last, after all standard fields, with patch enabled
			// in the same way as Update and FillNew.
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		#endregion Protected Methods
	}
}
