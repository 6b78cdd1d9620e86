/*
 * Maps route tool rows (IRouteTool) to and from the RouteTool model. ToModel reads item,
 * maintenance item, serial number, description, hours, quantity, total hours, MO and U_LineNum,
 * then adds user-defined fields through the base class. Update, FillNew and FillNewExtended copy
 * only the model values that are present and convert the three numeric fields to double. They
 * finish with UDFsToUdo with patch enabled. FillNewExtended alone also writes U_LineNum.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
	public class RouteToolSerializer : ProcessForceUdoChildBeanSerializer<RouteTool, IRouteTool>
	{
		#region Public Methods

		/// <summary>
		/// Copies each row field straight onto a new model without null checks, then fills
		/// user-defined fields on that same instance.
		/// </summary>
		public override RouteTool ToModel(IRouteTool udoChild)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			var i = new RouteTool
			{
				U_TemplateLineNo = udoChild.U_TemplateLineNo,
				U_ItemCode = udoChild.U_ItemCode,
				U_ItemName = udoChild.U_ItemName,
				U_MICode = udoChild.U_MICode,
				U_MIName = udoChild.U_MIName,
				U_SerialNo = udoChild.U_SerialNo,
				U_Description = udoChild.U_Description,
				U_Hours = udoChild.U_Hours,
				U_Quantity = udoChild.U_Quantity,
				U_TotalHours = udoChild.U_TotalHours,
				U_MO = udoChild.U_MO,
				U_LineNum = udoChild.U_LineNum
			};
			UDFsToModel(udoChild, i);
			return i;
		}

		/// <summary>
		/// A null string or a nullable without a value leaves the row field unchanged, so a model
		/// can't clear a field to null. U_LineNum isn't written here.
		/// </summary>
		public override IRouteTool Update(IRouteTool udoChild, RouteTool model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			if (model.U_TemplateLineNo.HasValue) { udoChild.U_TemplateLineNo = model.U_TemplateLineNo.Value; }
			if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
			if (model.U_ItemName != null) { udoChild.U_ItemName = model.U_ItemName; }
			if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
			if (model.U_MIName != null) { udoChild.U_MIName = model.U_MIName; }
			if (model.U_SerialNo != null) { udoChild.U_SerialNo = model.U_SerialNo; }
			if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
			// Hours, quantity and total hours are each cast to double and written independently.
			// Total hours is taken as given and not computed. For example, a model with U_Hours 2
			// and U_Quantity 3 but no U_TotalHours leaves the row's previous total in place.
			if (model.U_Hours.HasValue) { udoChild.U_Hours = (double)model.U_Hours.Value; }
			if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
			if (model.U_TotalHours.HasValue) { udoChild.U_TotalHours = (double)model.U_TotalHours.Value; }
			if (model.U_MO != null) { udoChild.U_MO = model.U_MO; }
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		/// <summary>
		/// Uses the same presence checks and double conversions as Update on the supplied row, and
		/// keeps the row's existing U_LineNum.
		/// </summary>
		public override IRouteTool FillNew(IRouteTool udoChild, RouteTool model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			if (model.U_TemplateLineNo.HasValue) { udoChild.U_TemplateLineNo = model.U_TemplateLineNo.Value; }
			if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
			if (model.U_ItemName != null) { udoChild.U_ItemName = model.U_ItemName; }
			if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
			if (model.U_MIName != null) { udoChild.U_MIName = model.U_MIName; }
			if (model.U_SerialNo != null) { udoChild.U_SerialNo = model.U_SerialNo; }
			if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
			if (model.U_Hours.HasValue) { udoChild.U_Hours = (double)model.U_Hours.Value; }
			if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
			if (model.U_TotalHours.HasValue) { udoChild.U_TotalHours = (double)model.U_TotalHours.Value; }
			if (model.U_MO != null) { udoChild.U_MO = model.U_MO; }
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Differs from FillNew only by writing U_LineNum first, by field name.
		/// </summary>
		protected override IRouteTool FillNewExtended(IRouteTool udoChild, RouteTool model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			// The line number is written without a presence check, unlike every tool field after
			// it.
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_TemplateLineNo.HasValue) { udoChild.U_TemplateLineNo = model.U_TemplateLineNo.Value; }
			if (model.U_ItemCode != null) { udoChild.U_ItemCode = model.U_ItemCode; }
			if (model.U_ItemName != null) { udoChild.U_ItemName = model.U_ItemName; }
			if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
			if (model.U_MIName != null) { udoChild.U_MIName = model.U_MIName; }
			if (model.U_SerialNo != null) { udoChild.U_SerialNo = model.U_SerialNo; }
			if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
			if (model.U_Hours.HasValue) { udoChild.U_Hours = (double)model.U_Hours.Value; }
			if (model.U_Quantity.HasValue) { udoChild.U_Quantity = (double)model.U_Quantity.Value; }
			if (model.U_TotalHours.HasValue) { udoChild.U_TotalHours = (double)model.U_TotalHours.Value; }
			if (model.U_MO != null) { udoChild.U_MO = model.U_MO; }
			// User-defined fields are applied after the standard fields, with patch enabled as in
			// Update and FillNew.
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		#endregion Protected Methods
	}
}
