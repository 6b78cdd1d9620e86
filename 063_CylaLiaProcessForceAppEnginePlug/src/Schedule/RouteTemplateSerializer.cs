/*
 * Maps route template rows (IRouteTemplate) to and from the RouteTemplate model. The three yes/no
 * fields are converted between the model's YesNoType enum and the API's YesNoType enum by explicit
 * casts. ToModel reads all listed fields plus U_LineNum and then the user-defined fields. Update,
 * FillNew and FillNewExtended write only the fields the model supplies, then call UDFsToUdo with
 * patch enabled. FillNewExtended also writes U_LineNum through the name indexer.
 */
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Schedule;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Schedule
{
	/// <summary>
	/// The same IRouteTemplate type serves as both the row handled here and the parent type used in
	/// the casts inside each method.
	/// </summary>
	public class RouteTemplateSerializer : ProcessForceUdoChildBeanSerializer<RouteTemplate, IRouteTemplate>
	{
		#region Public Methods

		/// <summary>
		/// Copies row values without null checks. Each yes/no field is cast to the model enum's
		/// nullable form before being stored on the model.
		/// </summary>
		public override RouteTemplate ToModel(IRouteTemplate udoChild)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			var i = new RouteTemplate
			{
				U_Sequence = udoChild.U_Sequence,
				U_TemplateCode = udoChild.U_TemplateCode,
				U_JobScope = udoChild.U_JobScope,
				U_MICode = udoChild.U_MICode,
				U_Description = udoChild.U_Description,
				U_MIExclude = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_MIExclude),
				U_Dependent = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Dependent),
				U_HasAdvRelation = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_HasAdvRelation),
				U_AdvRelationType = udoChild.U_AdvRelationType,
				U_Duration = udoChild.U_Duration,
				U_HoursPerDay = udoChild.U_HoursPerDay,
				U_MOPriority = udoChild.U_MOPriority,
				U_ParentMO = udoChild.U_ParentMO,
				U_LineNum = udoChild.U_LineNum
			};
			// User-defined fields are added after the standard fields on the same model instance.
			UDFsToModel(udoChild, i);
			return i;
		}

		/// <summary>
		/// Patch rule: a null string or an empty nullable keeps the row's current value. For
		/// example, a model with only U_Duration = 4 and U_HoursPerDay = 8 changes those two fields
		/// and nothing else. A field can't be reset to null, and U_LineNum isn't written.
		/// </summary>
		public override IRouteTemplate Update(IRouteTemplate udoChild, RouteTemplate model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
			if (model.U_TemplateCode != null) { udoChild.U_TemplateCode = model.U_TemplateCode; }
			if (model.U_JobScope != null) { udoChild.U_JobScope = model.U_JobScope; }
			if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
			if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
			// Casts from the model enum back to the API enum by underlying value, the reverse of
			// ToModel. This happens only when the model carries a value.
			if (model.U_MIExclude.HasValue) { udoChild.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value); }
			if (model.U_Dependent.HasValue) { udoChild.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value); }
			if (model.U_HasAdvRelation.HasValue) { udoChild.U_HasAdvRelation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasAdvRelation.Value); }
			if (model.U_AdvRelationType != null) { udoChild.U_AdvRelationType = model.U_AdvRelationType; }
			// Duration and hours per day are copied independently. Nothing here derives one from
			// the other or checks their ranges.
			if (model.U_Duration.HasValue) { udoChild.U_Duration = model.U_Duration.Value; }
			if (model.U_HoursPerDay.HasValue) { udoChild.U_HoursPerDay = model.U_HoursPerDay.Value; }
			if (model.U_MOPriority != null) { udoChild.U_MOPriority = model.U_MOPriority; }
			if (model.U_ParentMO != null) { udoChild.U_ParentMO = model.U_ParentMO; }
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		/// <summary>
		/// Applies the same presence-checked writes as Update to the supplied row, leaving
		/// U_LineNum as the row has it.
		/// </summary>
		public override IRouteTemplate FillNew(IRouteTemplate udoChild, RouteTemplate model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
			if (model.U_TemplateCode != null) { udoChild.U_TemplateCode = model.U_TemplateCode; }
			if (model.U_JobScope != null) { udoChild.U_JobScope = model.U_JobScope; }
			if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
			if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
			// The same value-based enum cast as in Update, so members must share numbering across
			// the two YesNoType enums.
			if (model.U_MIExclude.HasValue) { udoChild.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value); }
			if (model.U_Dependent.HasValue) { udoChild.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value); }
			if (model.U_HasAdvRelation.HasValue) { udoChild.U_HasAdvRelation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasAdvRelation.Value); }
			if (model.U_AdvRelationType != null) { udoChild.U_AdvRelationType = model.U_AdvRelationType; }
			if (model.U_Duration.HasValue) { udoChild.U_Duration = model.U_Duration.Value; }
			if (model.U_HoursPerDay.HasValue) { udoChild.U_HoursPerDay = model.U_HoursPerDay.Value; }
			if (model.U_MOPriority != null) { udoChild.U_MOPriority = model.U_MOPriority; }
			if (model.U_ParentMO != null) { udoChild.U_ParentMO = model.U_ParentMO; }
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Matches FillNew except that U_LineNum is written first, before any template field.
		/// </summary>
		protected override IRouteTemplate FillNewExtended(IRouteTemplate udoChild, RouteTemplate model)
		{
			var parentUdo = (udoChild as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).Parent as IRouteTemplate;

			// Set by field name and without a presence check, unlike the conditional writes below.
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_Sequence.HasValue) { udoChild.U_Sequence = model.U_Sequence.Value; }
			if (model.U_TemplateCode != null) { udoChild.U_TemplateCode = model.U_TemplateCode; }
			if (model.U_JobScope != null) { udoChild.U_JobScope = model.U_JobScope; }
			if (model.U_MICode != null) { udoChild.U_MICode = model.U_MICode; }
			if (model.U_Description != null) { udoChild.U_Description = model.U_Description; }
			if (model.U_MIExclude.HasValue) { udoChild.U_MIExclude = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MIExclude.Value); }
			if (model.U_Dependent.HasValue) { udoChild.U_Dependent = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Dependent.Value); }
			if (model.U_HasAdvRelation.HasValue) { udoChild.U_HasAdvRelation = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_HasAdvRelation.Value); }
			if (model.U_AdvRelationType != null) { udoChild.U_AdvRelationType = model.U_AdvRelationType; }
			if (model.U_Duration.HasValue) { udoChild.U_Duration = model.U_Duration.Value; }
			if (model.U_HoursPerDay.HasValue) { udoChild.U_HoursPerDay = model.U_HoursPerDay.Value; }
			if (model.U_MOPriority != null) { udoChild.U_MOPriority = model.U_MOPriority; }
			if (model.U_ParentMO != null) { udoChild.U_ParentMO = model.U_ParentMO; }
			// User-defined fields come last, after every standard field is in place, with patch
			// enabled.
			UDFsToUdo(udoChild, model, patch: true);
			return udoChild;
		}

		#endregion Protected Methods
	}
}
