/*
 * Converts a quality plan UDO bean to and from its plugin model. ToModel reads header fields, UDFs
 * and the filled child rows into a new model. Update patches an existing bean: it copies only
 * non-null model values, deletes rows the model no longer lists, and matches the remaining lines
 * by U_LineNum. FillNew and FillNewExtended fill a new bean and append every model line, after
 * clearing the bean's existing rows unless WithDefauls is true. All writes to child rows go
 * through the bean's current-line cursor, so SetCurrentLine or a matched child bean must come
 * before each field write.
 */
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Exceptions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityPlan;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.QualityPlan
{
	/// <summary>
	/// UDFsToModel and UDFsToUdo are not declared here and come from the
	/// ProcessForceUdoBeanSerializer base class. Enum fields are cast between the API enum types
	/// and the model enum types by their underlying value, so the two enum definitions must keep
	/// matching numbers.
	/// </summary>
	public class QualityPlanSerializer : ProcessForceUdoBeanSerializer<Models.Models.QualityPlan.QualityPlan, IQualityPlan>
	{
		/// <summary>
		/// Builds a fresh model. U_LineNum is copied to each line so that a later Update can match
		/// that line back to its bean row.
		/// </summary>
		public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityPlan.QualityPlan ToModel(IQualityPlan udo)
		{
			var model = new Models.Models.QualityPlan.QualityPlan();

			model.Code = udo.Code;
			model.Name = udo.Name;
			// The API enum is cast to the nullable model enum by numeric value. A value with no
			// named member in the model enum still passes through unchanged.
			model.U_Type = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QualityPlanType?)(udo.U_Type);
			model.U_SeverityType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.QualityPlanInspectionSeverityType?)(udo.U_SeverityType);
			model.U_SamplingTable = udo.U_SamplingTable;
			model.U_InspectionLevel = udo.U_InspectionLevel;
			model.U_AcceptanceQualityLimit = udo.U_AcceptanceQualityLimit;
			model.U_Remarks = udo.U_Remarks;

			UDFsToModel(udo, model);

			// The list is always created, so a plan with no filled rows gives an empty list, never
			// null.
			model.QualityPlanLines =new List<Models.Models.QualityPlan.QualityPlanLines>();

			// Rows where IsRowFilled is false, such as a blank trailing row, produce no model
			// line. ToList is needed because ForEach is a List method, not a LINQ one.
			udo.QualityPlanLines
				.Where(udoQualityPlanLines => udoQualityPlanLines.IsRowFilled())
				.ToList()
				.ForEach(udoQualityPlanLines =>
				{
					var qualityPlanLines = new Models.Models.QualityPlan.QualityPlanLines();
					model.QualityPlanLines.Add(qualityPlanLines);

					qualityPlanLines.Object = udoQualityPlanLines.Object;
					qualityPlanLines.LogInst = udoQualityPlanLines.LogInst;
					qualityPlanLines.U_LetterCode= udoQualityPlanLines.U_LetterCode;
					qualityPlanLines.U_QuantityFrom= udoQualityPlanLines.U_QuantityFrom;
					qualityPlanLines.U_QuantityTo= udoQualityPlanLines.U_QuantityTo;
					qualityPlanLines.U_Sample= udoQualityPlanLines.U_Sample;
					qualityPlanLines.U_NumberOfSamples= udoQualityPlanLines.U_NumberOfSamples;
					qualityPlanLines.U_CumulativeNumberOfSamples= udoQualityPlanLines.U_CumulativeNumberOfSamples;
					qualityPlanLines.U_AcceptanceNumber= udoQualityPlanLines.U_AcceptanceNumber;
					qualityPlanLines.U_RejectionNumber= udoQualityPlanLines.U_RejectionNumber;
					qualityPlanLines.U_Remarks= udoQualityPlanLines.U_Remarks;

					qualityPlanLines.U_LineNum = udoQualityPlanLines.U_LineNum;

					UDFsToModel(udoQualityPlanLines, qualityPlanLines);
				});

			return model;
		}

		/// <summary>
		/// Every model property that is null leaves the bean's value untouched, so a sparse model
		/// acts as a partial patch. The line list is the exception: a null or empty list removes
		/// every existing row.
		/// </summary>
		public override IQualityPlan Update(IQualityPlan udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityPlan.QualityPlan model)
		{
			if (model.Code != null) udo.Code = model.Code;
			if (model.Name != null) udo.Name = model.Name;
			// The null check guards the cast from the nullable model enum to the non-nullable API
			// enum, which would otherwise throw.
			if (model.U_Type != null) udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan.QualityPlanType)model.U_Type;
			if (model.U_SeverityType != null) udo.U_SeverityType = (global::CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan.QualityPlanInspectionSeverityType)model.U_SeverityType;
			if (model.U_SamplingTable != null) udo.U_SamplingTable = model.U_SamplingTable;
			if (model.U_InspectionLevel != null) udo.U_InspectionLevel = model.U_InspectionLevel;
			if (model.U_AcceptanceQualityLimit != null) udo.U_AcceptanceQualityLimit = model.U_AcceptanceQualityLimit;
			if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

			UDFsToUdo(udo, model, true);

			// The model itself is changed here, so the caller's object ends up with an empty list
			// instead of null.
			if (model.QualityPlanLines == null) model.QualityPlanLines= new List<Models.Models.QualityPlan.QualityPlanLines>();
			var qualityPlanLinesMasterBean = (udo.QualityPlanLines as IAdvancedUDOChildBean).IMasterBean.Childs;
			// Selects rows to delete: those whose U_LineNum appears in no model line, and those
			// that are empty. OrderByDescending buffers the whole selection before the loop body
			// runs, so no row is deleted while the filter is still reading the children. Deleting
			// from the highest position down keeps the pending positions valid. For example, with
			// positions 1 and 3 to delete, removing 3 first leaves 1 in place. In ascending order,
			// removing 1 would shift the old row 3 to position 2.
			foreach (var i in qualityPlanLinesMasterBean.Where(childBean => !model.QualityPlanLines.Any(qualityPlanLines => childBean.U_LineNum == qualityPlanLines.U_LineNum) || !(childBean as IAdvancedUDOChildBean).IsRowFilled()).Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
			{
				udo.QualityPlanLines.DelRowAtPos(i);
			}
			model.QualityPlanLines.ForEach(qualityPlanLines =>
			{
				IQualityPlanLines udoQualityPlanLines = null;

				// U_LineNum 0 marks a line that is not yet stored. The last row is reused if it is
				// empty; otherwise a new row is added and made current. For example, with 3 filled
				// rows, Add makes a fourth row and the cursor moves to index 3.
				if (qualityPlanLines.U_LineNum == 0)
				{
					udo.QualityPlanLines.SetCurrentLine(udo.QualityPlanLines.Count - 1);
					if (udo.QualityPlanLines.IsRowFilled())
					{
						udo.QualityPlanLines.Add();
						udo.QualityPlanLines.SetCurrentLine(udo.QualityPlanLines.Count - 1);
					}
					// New lines are written through the collection object itself, which points at
					// the row just selected.
					udoQualityPlanLines = udo.QualityPlanLines;
				} else
				{
					// An existing line is written directly on its matched child bean, with no
					// cursor move. A non-zero U_LineNum that matches no child raises
					// NotFoundException, naming the interface's full type name with the field name
					// and the missing number.
					udoQualityPlanLines = qualityPlanLinesMasterBean.FirstOrDefault(childBean => childBean.U_LineNum == qualityPlanLines.U_LineNum) as IQualityPlanLines;
					if (udoQualityPlanLines == null)
					{
						throw new NotFoundException($"{typeof(IQualityPlanLines).FullName}.{nameof(qualityPlanLines.U_LineNum)}", $"{qualityPlanLines.U_LineNum}");
					}
				}
				if (qualityPlanLines.U_LetterCode != null) udoQualityPlanLines.U_LetterCode= qualityPlanLines.U_LetterCode;
				// Nullable numeric fields are unwrapped with Value only after the null check, so
				// an unset quantity keeps the bean's current value.
				if (qualityPlanLines.U_QuantityFrom != null) udoQualityPlanLines.U_QuantityFrom= qualityPlanLines.U_QuantityFrom.Value;
				if (qualityPlanLines.U_QuantityTo != null) udoQualityPlanLines.U_QuantityTo= qualityPlanLines.U_QuantityTo.Value;
				if (qualityPlanLines.U_Sample != null) udoQualityPlanLines.U_Sample= qualityPlanLines.U_Sample;
				if (qualityPlanLines.U_NumberOfSamples != null) udoQualityPlanLines.U_NumberOfSamples= qualityPlanLines.U_NumberOfSamples.Value;
				if (qualityPlanLines.U_CumulativeNumberOfSamples != null) udoQualityPlanLines.U_CumulativeNumberOfSamples= qualityPlanLines.U_CumulativeNumberOfSamples.Value;
				if (qualityPlanLines.U_AcceptanceNumber != null) udoQualityPlanLines.U_AcceptanceNumber= qualityPlanLines.U_AcceptanceNumber.Value;
				if (qualityPlanLines.U_RejectionNumber != null) udoQualityPlanLines.U_RejectionNumber= qualityPlanLines.U_RejectionNumber.Value;
				if (qualityPlanLines.U_Remarks != null) udoQualityPlanLines.U_Remarks= qualityPlanLines.U_Remarks;

				// Copies line-level UDFs onto whichever row was chosen above, after the typed
				// fields.
				UDFsToUdo(udoQualityPlanLines, qualityPlanLines, true);
			});
			return udo;
		}

		/// <summary>
		/// Fills a newly created bean. The header is handled as in Update. Lines are always
		/// appended, and their U_LineNum, Object and LogInst values are not copied.
		/// </summary>
		public override IQualityPlan FillNew(IQualityPlan udo, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.QualityPlan.QualityPlan model)
		{
			if (model.Code != null) udo.Code = model.Code;
			if (model.Name != null) udo.Name = model.Name;
			if (model.U_Type != null) udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan.QualityPlanType)model.U_Type;
			if (model.U_SeverityType != null) udo.U_SeverityType = (global::CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan.QualityPlanInspectionSeverityType)model.U_SeverityType;
			if (model.U_SamplingTable != null) udo.U_SamplingTable = model.U_SamplingTable;
			if (model.U_InspectionLevel != null) udo.U_InspectionLevel = model.U_InspectionLevel;
			if (model.U_AcceptanceQualityLimit != null) udo.U_AcceptanceQualityLimit = model.U_AcceptanceQualityLimit;
			if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

			UDFsToUdo(udo, model, true);

			if (model.QualityPlanLines == null) model.QualityPlanLines= new List<Models.Models.QualityPlan.QualityPlanLines>();
			var qualityPlanLinesMasterBean = (udo.QualityPlanLines as IAdvancedUDOChildBean).IMasterBean.Childs;
			// When WithDefauls is false, every row the bean already holds is deleted, highest
			// position first. When it is true, those rows stay and model lines are added after
			// them, or into an empty last row.
			if (!model.WithDefauls.Value)
			{
				foreach (var i in qualityPlanLinesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.QualityPlanLines.DelRowAtPos(i);
				}
			}
			model.QualityPlanLines.ForEach(qualityPlanLines =>
			{
				// Moves to the last row and adds a new one only if that row is filled, so an empty
				// default row is filled in rather than left blank.
				udo.QualityPlanLines.SetCurrentLine(udo.QualityPlanLines.Count - 1);
				if (udo.QualityPlanLines.IsRowFilled())
				{
					udo.QualityPlanLines.Add();
					udo.QualityPlanLines.SetCurrentLine(udo.QualityPlanLines.Count - 1);
				}
				if (qualityPlanLines.U_LetterCode != null) udo.QualityPlanLines.U_LetterCode= qualityPlanLines.U_LetterCode;
				if (qualityPlanLines.U_QuantityFrom != null) udo.QualityPlanLines.U_QuantityFrom= qualityPlanLines.U_QuantityFrom.Value;
				if (qualityPlanLines.U_QuantityTo != null) udo.QualityPlanLines.U_QuantityTo= qualityPlanLines.U_QuantityTo.Value;
				if (qualityPlanLines.U_Sample != null) udo.QualityPlanLines.U_Sample= qualityPlanLines.U_Sample;
				if (qualityPlanLines.U_NumberOfSamples != null) udo.QualityPlanLines.U_NumberOfSamples= qualityPlanLines.U_NumberOfSamples.Value;
				if (qualityPlanLines.U_CumulativeNumberOfSamples != null) udo.QualityPlanLines.U_CumulativeNumberOfSamples= qualityPlanLines.U_CumulativeNumberOfSamples.Value;
				if (qualityPlanLines.U_AcceptanceNumber != null) udo.QualityPlanLines.U_AcceptanceNumber= qualityPlanLines.U_AcceptanceNumber.Value;
				if (qualityPlanLines.U_RejectionNumber != null) udo.QualityPlanLines.U_RejectionNumber= qualityPlanLines.U_RejectionNumber.Value;
				if (qualityPlanLines.U_Remarks != null) udo.QualityPlanLines.U_Remarks= qualityPlanLines.U_Remarks;

				// Line UDFs are applied through the collection cursor, which still points at the
				// row just filled.
				UDFsToUdo(udo.QualityPlanLines, qualityPlanLines, true);
			});

			return udo;
		}


		/// <summary>
		/// Does the same as FillNew, but also carries over each line's Object, LogInst and
		/// U_LineNum from the model, for example from a model that ToModel produced.
		/// </summary>
		protected override IQualityPlan FillNewExtended(IQualityPlan udo, Models.Models.QualityPlan.QualityPlan model)
		{
			if (model.Code != null) udo.Code = model.Code;
			if (model.Name != null) udo.Name = model.Name;
			if (model.U_Type != null) udo.U_Type = (global::CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan.QualityPlanType)model.U_Type;
			if (model.U_SeverityType != null) udo.U_SeverityType = (global::CylaLia.ProcessForce.API.Documents.QualityControl.QualityPlan.QualityPlanInspectionSeverityType)model.U_SeverityType;
			if (model.U_SamplingTable != null) udo.U_SamplingTable = model.U_SamplingTable;
			if (model.U_InspectionLevel != null) udo.U_InspectionLevel = model.U_InspectionLevel;
			if (model.U_AcceptanceQualityLimit != null) udo.U_AcceptanceQualityLimit = model.U_AcceptanceQualityLimit;
			if (model.U_Remarks != null) udo.U_Remarks = model.U_Remarks;

			UDFsToUdo(udo, model, true);

			if (model.QualityPlanLines == null) model.QualityPlanLines= new List<Models.Models.QualityPlan.QualityPlanLines>();
			var qualityPlanLinesMasterBean = (udo.QualityPlanLines as IAdvancedUDOChildBean).IMasterBean.Childs;
			if (!model.WithDefauls.Value)
			{
				foreach (var i in qualityPlanLinesMasterBean.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
				{
					udo.QualityPlanLines.DelRowAtPos(i);
				}
			}
			model.QualityPlanLines.ForEach(qualityPlanLines =>
			{
				udo.QualityPlanLines.SetCurrentLine(udo.QualityPlanLines.Count - 1);
				if (udo.QualityPlanLines.IsRowFilled())
				{
					udo.QualityPlanLines.Add();
					udo.QualityPlanLines.SetCurrentLine(udo.QualityPlanLines.Count - 1);
				}
				// These three fields are set through the field-name indexer rather than typed
				// properties, and without null checks, so a null in the model is written as it
				// stands.
				udo.QualityPlanLines["Object"] = qualityPlanLines.Object;
				udo.QualityPlanLines["LogInst"] = qualityPlanLines.LogInst;
				udo.QualityPlanLines["U_LineNum"] = qualityPlanLines.U_LineNum;

				// The remaining fields follow the FillNew rule: a null model value leaves the
				// row's current value in place.
				if (qualityPlanLines.U_LetterCode != null) udo.QualityPlanLines.U_LetterCode= qualityPlanLines.U_LetterCode;
				if (qualityPlanLines.U_QuantityFrom != null) udo.QualityPlanLines.U_QuantityFrom= qualityPlanLines.U_QuantityFrom.Value;
				if (qualityPlanLines.U_QuantityTo != null) udo.QualityPlanLines.U_QuantityTo= qualityPlanLines.U_QuantityTo.Value;
				if (qualityPlanLines.U_Sample != null) udo.QualityPlanLines.U_Sample= qualityPlanLines.U_Sample;
				if (qualityPlanLines.U_NumberOfSamples != null) udo.QualityPlanLines.U_NumberOfSamples= qualityPlanLines.U_NumberOfSamples.Value;
				if (qualityPlanLines.U_CumulativeNumberOfSamples != null) udo.QualityPlanLines.U_CumulativeNumberOfSamples= qualityPlanLines.U_CumulativeNumberOfSamples.Value;
				if (qualityPlanLines.U_AcceptanceNumber != null) udo.QualityPlanLines.U_AcceptanceNumber= qualityPlanLines.U_AcceptanceNumber.Value;
				if (qualityPlanLines.U_RejectionNumber != null) udo.QualityPlanLines.U_RejectionNumber= qualityPlanLines.U_RejectionNumber.Value;
				if (qualityPlanLines.U_Remarks != null) udo.QualityPlanLines.U_Remarks= qualityPlanLines.U_Remarks;

				UDFsToUdo(udo.QualityPlanLines, qualityPlanLines, true);
			});

			// The same bean instance that was passed in is returned, now filled, so callers may
			// use either reference.
			return udo;
		}


	}
}
