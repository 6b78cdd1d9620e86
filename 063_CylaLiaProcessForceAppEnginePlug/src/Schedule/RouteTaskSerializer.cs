/*
 * Maps route task rows (IRouteTask) to and from the RouteTask model. ToModel copies the template
 * line number, task code, name, trade, estimated duration, people required and U_LineNum, then
 * adds user-defined fields through the base class. The three write methods copy only the model
 * values that are present, then call UDFsToUdo with patch enabled. FillNewExtended alone also sets
 * U_LineNum.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
	public class RouteTaskSerializer : ProcessForceUdoChildBeanSerializer<RouteTask, IRouteTask>
	{
		#region Public Methods

		/// <summary>
		/// Builds a new RouteTask from the row without null checks, then lets UDFsToModel fill
		/// user-defined fields on that same instance.
		/// </summary>
		public override RouteTask ToModel(IRouteTask udoChild)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			var i = new RouteTask
			{
				U_TemplateLineNo = udoChild.U_TemplateLineNo,
				U_TaskCode = udoChild.U_TaskCode,
				U_TaskName = udoChild.U_TaskName,
				U_Trade = udoChild.U_Trade,
				U_EstimatedDuration = udoChild.U_EstimatedDuration,
				U_PeopleRequired = udoChild.U_PeopleRequired,
				U_LineNum = udoChild.U_LineNum
			};
			UDFsToModel(udoChild, i);
			return i;
		}

		/// <summary>
		/// Null strings and nullables without a value leave the row as it is. A model with only
		/// U_PeopleRequired = 3 therefore changes just the people count. U_LineNum isn't written
		/// here.
		/// </summary>
		public override IRouteTask Update(IRouteTask udoChild, RouteTask model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			if (model.U_TemplateLineNo.HasValue) { udoChild.U_TemplateLineNo = model.U_TemplateLineNo.Value; }
			if (model.U_TaskCode != null) { udoChild.U_TaskCode = model.U_TaskCode; }
			if (model.U_TaskName != null) { udoChild.U_TaskName = model.U_TaskName; }
			if (model.U_Trade != null) { udoChild.U_Trade = model.U_Trade; }
			// The value goes to the row unconverted, so the model and row use the same unit for
			// the estimated duration.
			if (model.U_EstimatedDuration.HasValue) { udoChild.U_EstimatedDuration = model.U_EstimatedDuration.Value; }
			if (model.U_PeopleRequired.HasValue) { udoChild.U_PeopleRequired = model.U_PeopleRequired.Value; }
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		/// <summary>
		/// Uses the same presence checks as Update on the supplied row, and also leaves U_LineNum
		/// untouched.
		/// </summary>
		public override IRouteTask FillNew(IRouteTask udoChild, RouteTask model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			if (model.U_TemplateLineNo.HasValue) { udoChild.U_TemplateLineNo = model.U_TemplateLineNo.Value; }
			if (model.U_TaskCode != null) { udoChild.U_TaskCode = model.U_TaskCode; }
			if (model.U_TaskName != null) { udoChild.U_TaskName = model.U_TaskName; }
			if (model.U_Trade != null) { udoChild.U_Trade = model.U_Trade; }
			if (model.U_EstimatedDuration.HasValue) { udoChild.U_EstimatedDuration = model.U_EstimatedDuration.Value; }
			if (model.U_PeopleRequired.HasValue) { udoChild.U_PeopleRequired = model.U_PeopleRequired.Value; }
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Adds one step to FillNew: the line number is set first, by field name.
		/// </summary>
		protected override IRouteTask FillNewExtended(IRouteTask udoChild, RouteTask model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			// Written without a presence check, unlike the task fields that follow.
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_TemplateLineNo.HasValue) { udoChild.U_TemplateLineNo = model.U_TemplateLineNo.Value; }
			if (model.U_TaskCode != null) { udoChild.U_TaskCode = model.U_TaskCode; }
			if (model.U_TaskName != null) { udoChild.U_TaskName = model.U_TaskName; }
			if (model.U_Trade != null) { udoChild.U_Trade = model.U_Trade; }
			if (model.U_EstimatedDuration.HasValue) { udoChild.U_EstimatedDuration = model.U_EstimatedDuration.Value; }
			if (model.U_PeopleRequired.HasValue) { udoChild.U_PeopleRequired = model.U_PeopleRequired.Value; }
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		#endregion Protected Methods
	}
}
