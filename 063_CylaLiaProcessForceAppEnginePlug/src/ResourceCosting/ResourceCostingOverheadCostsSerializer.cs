/*
 * Maps one overhead line of a resource costing document between the API child bean and the plugin
 * model. The three enum fields are converted by casting between the model and API enum types.
 * Because a cast goes by underlying numeric value, both enum sets must keep matching numbers.
 * ToModel copies every field plus the user-defined ones. Update and FillNew copy only fields that
 * are present in the model and leave the rest unchanged. FillNewExtended also writes the line
 * number through the string indexer, and every write path applies user-defined fields after the
 * standard ones.
 */
#region

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;

#endregion

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceCosting;

public class ResourceCostingOverheadCostsSerializer
	: ProcessForceUdoChildBeanSerializer<Models.Models.ResourceCosting.ResourceCostingOverheadCosts, IResourceCostingOverheadCosts> {

	/// <summary>
	/// Each API enum is cast to the nullable model enum. A number with no matching member is
	/// carried over unchanged rather than rejected. U_LineNum is copied here even though Update
	/// never writes it back.
	/// </summary>
	public override Models.Models.ResourceCosting.ResourceCostingOverheadCosts ToModel(IResourceCostingOverheadCosts udoChild) {
		var parent = (udoChild as IAdvancedUDOChildBean).Parent;

		var model = new Models.Models.ResourceCosting.ResourceCostingOverheadCosts {
			U_ResourceTimeType  = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceTimeType?)(udoChild.U_ResourceTimeType),
			U_OverheadTypeCode  = udoChild.U_OverheadTypeCode,
			U_OverheadTypeName  = udoChild.U_OverheadTypeName,
			U_OverheadType      = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OverheadTypeResourceCosting?)(udoChild.U_OverheadType),
			U_OverheadSubtype   = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.OverheadSubtypeResourceCosting?)(udoChild.U_OverheadSubtype),
			U_Value             = udoChild.U_Value,
			U_LineNum           = udoChild.U_LineNum
		};

		UDFsToModel(udoChild, model);

		return model;
	}

	/// <summary>
	/// Patch semantics: a null code or name, or an enum or value with no value, keeps the bean's
	/// current field, so no field can be cleared through this path. For example, a model with only
	/// U_Value = 12.5 changes U_Value and the user-defined fields and nothing else. U_LineNum is
	/// never written here.
	/// </summary>
	public override IResourceCostingOverheadCosts Update(IResourceCostingOverheadCosts udoChild, Models.Models.ResourceCosting.ResourceCostingOverheadCosts model) {
		var parent = (udoChild as IAdvancedUDOChildBean).Parent;

		if (model.U_ResourceTimeType.HasValue) {
			// The cast keeps the numeric value. The model member numbered 2 becomes the API member
			// numbered 2, whatever the two members are called.
			udoChild.U_ResourceTimeType = (global::CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.ResourceTimeType)(model.U_ResourceTimeType.Value);
		}

		if (model.U_OverheadTypeCode is not null) {
			udoChild.U_OverheadTypeCode = model.U_OverheadTypeCode;
		}

		if (model.U_OverheadTypeName is not null) {
			udoChild.U_OverheadTypeName = model.U_OverheadTypeName;
		}

		if (model.U_OverheadType.HasValue) {
			udoChild.U_OverheadType = (global::CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadType)(model.U_OverheadType.Value);
		}

		if (model.U_OverheadSubtype.HasValue) {
			udoChild.U_OverheadSubtype = (global::CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadSubtype)(model.U_OverheadSubtype.Value);
		}

		if (model.U_Value.HasValue) {
			udoChild.U_Value = model.U_Value.Value;
		}

		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

	/// <summary>
	/// Applies the same guarded copy as Update when a new line is being filled. U_LineNum is left
	/// as the bean already has it.
	/// </summary>
	public override IResourceCostingOverheadCosts FillNew(IResourceCostingOverheadCosts udoChild, Models.Models.ResourceCosting.ResourceCostingOverheadCosts model) {
		var parent = (udoChild as IAdvancedUDOChildBean).Parent;
		if (model.U_ResourceTimeType.HasValue) {
			udoChild.U_ResourceTimeType = (global::CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.ResourceTimeType)(model.U_ResourceTimeType.Value);
		}

		if (model.U_OverheadTypeCode is not null) {
			udoChild.U_OverheadTypeCode = model.U_OverheadTypeCode;
		}

		if (model.U_OverheadTypeName is not null) {
			udoChild.U_OverheadTypeName = model.U_OverheadTypeName;
		}

		if (model.U_OverheadType.HasValue) {
			udoChild.U_OverheadType = (global::CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadType)(model.U_OverheadType.Value);
		}

		if (model.U_OverheadSubtype.HasValue) {
			udoChild.U_OverheadSubtype = (global::CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadSubtype)(model.U_OverheadSubtype.Value);
		}

		if (model.U_Value.HasValue) {
			udoChild.U_Value = model.U_Value.Value;
		}

		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

	/// <summary>
	/// Assigns U_LineNum through the indexer with no null check, before the guarded copies run.
	/// This is the only write path that sets the line number.
	/// </summary>
	protected override IResourceCostingOverheadCosts FillNewExtended(IResourceCostingOverheadCosts udoChild, Models.Models.ResourceCosting.ResourceCostingOverheadCosts model) {
		var parent = (udoChild as IAdvancedUDOChildBean).Parent;

		udoChild["U_LineNum"] = model.U_LineNum;

		if (model.U_ResourceTimeType.HasValue) {
			udoChild.U_ResourceTimeType = (global::CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.ResourceTimeType)(model.U_ResourceTimeType.Value);
		}

		if (model.U_OverheadTypeCode is not null) {
			udoChild.U_OverheadTypeCode = model.U_OverheadTypeCode;
		}

		if (model.U_OverheadTypeName is not null) {
			udoChild.U_OverheadTypeName = model.U_OverheadTypeName;
		}

		if (model.U_OverheadType.HasValue) {
			udoChild.U_OverheadType = (global::CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadType)(model.U_OverheadType.Value);
		}

		if (model.U_OverheadSubtype.HasValue) {
			udoChild.U_OverheadSubtype = (global::CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting.OverheadSubtype)(model.U_OverheadSubtype.Value);
		}

		if (model.U_Value.HasValue) {
			udoChild.U_Value = model.U_Value.Value;
		}

		// User-defined fields go last, after every standard field has been assigned.
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}
}
