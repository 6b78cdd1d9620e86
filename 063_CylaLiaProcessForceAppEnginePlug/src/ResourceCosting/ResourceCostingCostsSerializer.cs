/*
 * Maps one cost line of a resource costing document between the API child bean and the plugin
 * model. ToModel copies every standard field, including the derived percentage costs, subtotals,
 * total and line number, and then the user-defined fields. Update and FillNew copy only the
 * editable inputs and skip any that are null in the model. FillNewExtended first writes the
 * derived fields through the string indexer and then runs the same guarded copy. Every write path
 * applies user-defined fields last, after the standard ones.
 */
#region

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ResourceCosting;

#endregion

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ResourceCosting;

public class ResourceCostingCostsSerializer : ProcessForceUdoChildBeanSerializer<ResourceCostingCosts, IResourceCostingCosts> {
	/// <summary>
	/// Builds the model from the bean's current values, derived ones included, and then lets
	/// UDFsToModel add user-defined fields to that same instance before it is returned.
	/// </summary>
	public override ResourceCostingCosts ToModel(IResourceCostingCosts udoChild) {
		var parent = (udoChild as IAdvancedUDOChildBean).Parent;

		var model = new ResourceCostingCosts {
			U_CostType       = udoChild.U_CostType,
			U_HourRate       = udoChild.U_HourRate,
			U_FixOH          = udoChild.U_FixOH,
			U_FixOHPrct      = udoChild.U_FixOHPrct,
			U_FixOHPrctCost  = udoChild.U_FixOHPrctCost,
			U_FixOHOther     = udoChild.U_FixOHOther,
			U_FixOHSubTotal  = udoChild.U_FixOHSubTotal,
			U_VarOH          = udoChild.U_VarOH,
			U_VarOHPrct      = udoChild.U_VarOHPrct,
			U_VarOHPrctCost  = udoChild.U_VarOHPrctCost,
			U_VarOHOther     = udoChild.U_VarOHOther,
			U_VarOHSubTotal  = udoChild.U_VarOHSubTotal,
			U_Total          = udoChild.U_Total,
			U_Remarks        = udoChild.U_Remarks,
			U_LineNum        = udoChild.U_LineNum
		};

		UDFsToModel(udoChild, model);

		return model;
	}

	/// <summary>
	/// Works as a patch. A null string, or a nullable with no value, keeps the bean's current
	/// value, so this path cannot clear a field. U_FixOHPrctCost, U_FixOHSubTotal, U_VarOHPrctCost,
	/// U_VarOHSubTotal, U_Total and U_LineNum are never written here, even when the model carries
	/// them. For example, a model holding only U_HourRate = 40 changes U_HourRate and the
	/// user-defined fields and nothing else.
	/// </summary>
	public override IResourceCostingCosts Update(IResourceCostingCosts udoChild, ResourceCostingCosts model) {
		var parent = (udoChild as IAdvancedUDOChildBean).Parent;

		if (model.U_CostType is not null) {
			udoChild.U_CostType = model.U_CostType;
		}

		if (model.U_HourRate.HasValue) {
			udoChild.U_HourRate = model.U_HourRate.Value;
		}

		if (model.U_FixOH.HasValue) {
			udoChild.U_FixOH = model.U_FixOH.Value;
		}

		if (model.U_FixOHPrct.HasValue) {
			udoChild.U_FixOHPrct = model.U_FixOHPrct.Value;
		}


		if (model.U_FixOHOther.HasValue) {
			udoChild.U_FixOHOther = model.U_FixOHOther.Value;
		}

		if (model.U_VarOH.HasValue) {
			udoChild.U_VarOH = model.U_VarOH.Value;
		}

		if (model.U_VarOHPrct.HasValue) {
			udoChild.U_VarOHPrct = model.U_VarOHPrct.Value;
		}


		if (model.U_VarOHOther.HasValue) {
			udoChild.U_VarOHOther = model.U_VarOHOther.Value;
		}

		if (model.U_Remarks is not null) {
			udoChild.U_Remarks = model.U_Remarks;
		}

		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

	/// <summary>
	/// Uses the same field set and null rules as Update. Any input left null in the model keeps
	/// whatever value the bean already held.
	/// </summary>
	public override IResourceCostingCosts FillNew(IResourceCostingCosts udoChild, ResourceCostingCosts model) {
		var parent = (udoChild as IAdvancedUDOChildBean).Parent;
		if (model.U_CostType is not null) {
			udoChild.U_CostType = model.U_CostType;
		}

		if (model.U_HourRate.HasValue) {
			udoChild.U_HourRate = model.U_HourRate.Value;
		}

		if (model.U_FixOH.HasValue) {
			udoChild.U_FixOH = model.U_FixOH.Value;
		}

		if (model.U_FixOHPrct.HasValue) {
			udoChild.U_FixOHPrct = model.U_FixOHPrct.Value;
		}


		if (model.U_FixOHOther.HasValue) {
			udoChild.U_FixOHOther = model.U_FixOHOther.Value;
		}

		if (model.U_VarOH.HasValue) {
			udoChild.U_VarOH = model.U_VarOH.Value;
		}

		if (model.U_VarOHPrct.HasValue) {
			udoChild.U_VarOHPrct = model.U_VarOHPrct.Value;
		}


		if (model.U_VarOHOther.HasValue) {
			udoChild.U_VarOHOther = model.U_VarOHOther.Value;
		}

		if (model.U_Remarks is not null) {
			udoChild.U_Remarks = model.U_Remarks;
		}

		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}

	/// <summary>
	/// Writes the six derived fields through the indexer with no null check, so they are always
	/// assigned, unlike the guarded inputs that follow. Only this path sets U_Total and U_LineNum
	/// on the bean.
	/// </summary>
	protected override IResourceCostingCosts FillNewExtended(IResourceCostingCosts udoChild, ResourceCostingCosts model) {
		var parent = (udoChild as IAdvancedUDOChildBean).Parent;

		udoChild["U_FixOHPrctCost"] = model.U_FixOHPrctCost;
		udoChild["U_FixOHSubTotal"] = model.U_FixOHSubTotal;
		udoChild["U_VarOHPrctCost"] = model.U_VarOHPrctCost;
		udoChild["U_VarOHSubTotal"] = model.U_VarOHSubTotal;
		udoChild["U_Total"] = model.U_Total;
		udoChild["U_LineNum"] = model.U_LineNum;

		if (model.U_CostType is not null) {
			udoChild.U_CostType = model.U_CostType;
		}

		if (model.U_HourRate.HasValue) {
			udoChild.U_HourRate = model.U_HourRate.Value;
		}

		if (model.U_FixOH.HasValue) {
			udoChild.U_FixOH = model.U_FixOH.Value;
		}

		if (model.U_FixOHPrct.HasValue) {
			udoChild.U_FixOHPrct = model.U_FixOHPrct.Value;
		}


		if (model.U_FixOHOther.HasValue) {
			udoChild.U_FixOHOther = model.U_FixOHOther.Value;
		}

		if (model.U_VarOH.HasValue) {
			udoChild.U_VarOH = model.U_VarOH.Value;
		}

		if (model.U_VarOHPrct.HasValue) {
			udoChild.U_VarOHPrct = model.U_VarOHPrct.Value;
		}


		if (model.U_VarOHOther.HasValue) {
			udoChild.U_VarOHOther = model.U_VarOHOther.Value;
		}

		if (model.U_Remarks is not null) {
			udoChild.U_Remarks = model.U_Remarks;
		}

		// User-defined fields are applied only after all standard fields have been set.
		UDFsToUdo(udoChild, model, true);

		return udoChild;
	}
}
