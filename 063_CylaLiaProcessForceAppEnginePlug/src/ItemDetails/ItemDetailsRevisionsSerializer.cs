/*
 * Copies data both ways between the API child object IItemDetailsRevisions and the plugin model
 * ItemDetailsRevisions. ToModel reads every column into a new model, casting U_Status and the
 * yes/no columns to the model's own nullable enums, then calls UDFsToModel. Update, FillNew and
 * FillNewExtended make the same null-guarded writes back onto the child. They cast enums back to
 * the API types, convert stock and order quantities to double and finish with UDFsToUdo. Only
 * FillNewExtended writes U_LineNum, which it does before every other column.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ItemDetails;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;
using CylaLia.ProcessForce.API.Documents.ItemDetails;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ItemDetails
{
    
    /// <summary>
    /// Serializer class for UDO child bean ItemDetailsRevisions.
    /// </summary>
    public class ItemDetailsRevisionsSerializer : ProcessForceUdoChildBeanSerializer<ItemDetailsRevisions, IItemDetailsRevisions>
    {
        
        /// <summary>
        /// Creates a new model on each call. The fixed-column copy only reads from the child, and
        /// UDFsToModel then works on the filled model.
        /// </summary>
        public override ItemDetailsRevisions ToModel(IItemDetailsRevisions udoChild)
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            
            // U_Status goes to the model's nullable RevisionStatus. U_Default, U_IsCostingDefault,
            // U_IsMrpDefault, U_MatPhantom, U_ManagInvByWhs, U_ForcePrimaryDemand and
            // U_UseItmPerPurchUnit go to the model's nullable YesNoType. Each of these enum casts
            // keeps the underlying number. The other columns are copied without conversion.
            // U_LineNum is carried over as well, and it is the value FillNewExtended later writes
            // back.
            var model = new ItemDetailsRevisions
            {
                U_Code =  udoChild.U_Code,
                U_ParentItemCode =  udoChild.U_ParentItemCode,
                U_Description =  udoChild.U_Description,
                U_Status =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.RevisionStatus?)(udoChild.U_Status),
                U_ValidFrom =  udoChild.U_ValidFrom,
                U_ValidTo =  udoChild.U_ValidTo,
                U_Remarks =  udoChild.U_Remarks,
                U_Default =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Default),
                U_IsCostingDefault =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IsCostingDefault),
                U_IsMrpDefault =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IsMrpDefault),
                U_MatPhantom =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_MatPhantom),
                U_ILeadTime =  udoChild.U_ILeadTime,
                U_ILeadTimeScope =  udoChild.U_ILeadTimeScope,
                U_ManagInvByWhs =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ManagInvByWhs),
                U_MinStock =  udoChild.U_MinStock,
                U_MaxStock =  udoChild.U_MaxStock,
                U_ReqStock =  udoChild.U_ReqStock,
                U_PlanningMethod =  udoChild.U_PlanningMethod,
                U_ProcurementMethod =  udoChild.U_ProcurementMethod,
                U_ComponentWH =  udoChild.U_ComponentWH,
                U_OrderInterval =  udoChild.U_OrderInterval,
                U_OrderMultiple =  udoChild.U_OrderMultiple,
                U_LeadTime =  udoChild.U_LeadTime,
                U_ToleranceDays =  udoChild.U_ToleranceDays,
                U_MinOrderQty =  udoChild.U_MinOrderQty,
                U_MaxOrderQty =  udoChild.U_MaxOrderQty,
                U_ForcePrimaryDemand =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_ForcePrimaryDemand),
                U_UseItmPerPurchUnit =  (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_UseItmPerPurchUnit),
                U_InternalLeadTimeTransfer =  udoChild.U_InternalLeadTimeTransfer,
                U_PlanerI =  udoChild.U_PlanerI,
                U_PlanerII =  udoChild.U_PlanerII,
                U_LineNum = udoChild.U_LineNum,
            };
            // Called last, so it receives a model that already holds every fixed column.
            UDFsToModel(udoChild, model);
            return model;
        }
        
        /// <summary>
        /// Writes back only the columns the model has values for, and every other column keeps its
        /// current value. Example: a model with only U_ValidTo and U_MinStock set changes those two
        /// columns and nothing else. Because null means "leave as is", no column can be cleared
        /// through this method, and U_LineNum is never written here.
        /// </summary>
        public override IItemDetailsRevisions Update(IItemDetailsRevisions udoChild, ItemDetailsRevisions model )
        {
            var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
            // Columns assigned without .Value are written as given whenever they are non-null;
            // only a null skips them.
            if(model.U_Code != null) {
                udoChild.U_Code = model.U_Code;
            }
            if(model.U_ParentItemCode != null) {
                udoChild.U_ParentItemCode = model.U_ParentItemCode;
            }
            if(model.U_Description != null) {
                udoChild.U_Description = model.U_Description;
            }
            if(model.U_Status != null) {
                // The model status is converted by numeric value to the API's RevisionStatus in
                // the document namespace, not to the shared Enumerators namespace used for
                // YesNoType. Each pair of enums must keep the same numbers for a value to survive
                // a round trip through ToModel and back.
                udoChild.U_Status =  (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(model.U_Status.Value);
            }
            if(model.U_ValidFrom != null) {
                // Validity dates are unwrapped with .Value only inside the null check, so a
                // missing date never throws. The two bounds can be set independently.
                udoChild.U_ValidFrom =  model.U_ValidFrom.Value;
            }
            if(model.U_ValidTo != null) {
                udoChild.U_ValidTo =  model.U_ValidTo.Value;
            }
            if(model.U_Remarks != null) {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if(model.U_Default != null) {
                // Each yes/no column is tested and cast on its own. A model that sets U_Default
                // but leaves U_IsCostingDefault and U_IsMrpDefault null changes only U_Default.
                udoChild.U_Default =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Default.Value);
            }
            if(model.U_IsCostingDefault != null) {
                udoChild.U_IsCostingDefault =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCostingDefault.Value);
            }
            if(model.U_IsMrpDefault != null) {
                udoChild.U_IsMrpDefault =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsMrpDefault.Value);
            }
            if(model.U_MatPhantom != null) {
                udoChild.U_MatPhantom =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MatPhantom.Value);
            }
            if(model.U_ILeadTime != null) {
                // U_ILeadTime and U_ILeadTimeScope are assigned with no .Value unwrap, so they
                // take the model's value as it stands once it is non-null.
                udoChild.U_ILeadTime = model.U_ILeadTime;
            }
            if(model.U_ILeadTimeScope != null) {
                udoChild.U_ILeadTimeScope = model.U_ILeadTimeScope;
            }
            if(model.U_ManagInvByWhs != null) {
                udoChild.U_ManagInvByWhs =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ManagInvByWhs.Value);
            }
            if(model.U_MinStock != null) {
                // Stock levels are converted to double for the child. U_MinStock, U_MaxStock and
                // U_ReqStock are each written under their own null check, with no comparison
                // between them.
                udoChild.U_MinStock =    (double) model.U_MinStock.Value;
            }
            if(model.U_MaxStock != null) {
                udoChild.U_MaxStock =    (double) model.U_MaxStock.Value;
            }
            if(model.U_ReqStock != null) {
                udoChild.U_ReqStock =    (double) model.U_ReqStock.Value;
            }
            if(model.U_PlanningMethod != null) {
                // U_PlanningMethod, U_ProcurementMethod and U_ComponentWH are assigned without
                // unwrapping, like the code columns above.
                udoChild.U_PlanningMethod = model.U_PlanningMethod;
            }
            if(model.U_ProcurementMethod != null) {
                udoChild.U_ProcurementMethod = model.U_ProcurementMethod;
            }
            if(model.U_ComponentWH != null) {
                udoChild.U_ComponentWH = model.U_ComponentWH;
            }
            if(model.U_OrderInterval != null) {
                // U_OrderInterval, U_LeadTime and U_ToleranceDays are unwrapped with .Value and
                // assigned without an explicit cast.
                udoChild.U_OrderInterval =  model.U_OrderInterval.Value;
            }
            if(model.U_OrderMultiple != null) {
                // U_OrderMultiple and the minimum and maximum order quantities are converted to
                // double, like the stock levels.
                udoChild.U_OrderMultiple =    (double) model.U_OrderMultiple.Value;
            }
            if(model.U_LeadTime != null) {
                udoChild.U_LeadTime =  model.U_LeadTime.Value;
            }
            if(model.U_ToleranceDays != null) {
                udoChild.U_ToleranceDays =  model.U_ToleranceDays.Value;
            }
            if(model.U_MinOrderQty != null) {
                udoChild.U_MinOrderQty =    (double) model.U_MinOrderQty.Value;
            }
            if(model.U_MaxOrderQty != null) {
                udoChild.U_MaxOrderQty =    (double) model.U_MaxOrderQty.Value;
            }
            if(model.U_ForcePrimaryDemand != null) {
                // U_ForcePrimaryDemand and U_UseItmPerPurchUnit use the same YesNoType cast as
                // U_Default and its related columns.
                udoChild.U_ForcePrimaryDemand =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForcePrimaryDemand.Value);
            }
            if(model.U_UseItmPerPurchUnit != null) {
                udoChild.U_UseItmPerPurchUnit =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_UseItmPerPurchUnit.Value);
            }
            if(model.U_InternalLeadTimeTransfer != null) {
                // U_InternalLeadTimeTransfer, U_PlanerI and U_PlanerII are each unwrapped inside
                // their own null check, like the other value columns.
                udoChild.U_InternalLeadTimeTransfer =  model.U_InternalLeadTimeTransfer.Value;
            }
            if(model.U_PlanerI != null) {
                udoChild.U_PlanerI =  model.U_PlanerI.Value;
            }
            if(model.U_PlanerII != null) {
                udoChild.U_PlanerII =  model.U_PlanerII.Value;
            }
            // Runs after every fixed column, passing true, as FillNew and FillNewExtended also do.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Makes the same null-guarded, column-by-column writes as Update, for a child being filled
        /// for the first time. Columns left null in the model keep whatever the child already
        /// holds, and U_LineNum is left untouched.
        /// </summary>
        public override IItemDetailsRevisions FillNew(IItemDetailsRevisions udoChild, ItemDetailsRevisions model) {
                        var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
// The same conversions apply as in Update: enums are cast by numeric value and quantities are
// converted to double.
if(model.U_Code != null) {
                udoChild.U_Code = model.U_Code;
            }
            if(model.U_ParentItemCode != null) {
                udoChild.U_ParentItemCode = model.U_ParentItemCode;
            }
            if(model.U_Description != null) {
                udoChild.U_Description = model.U_Description;
            }
            if(model.U_Status != null) {
                udoChild.U_Status =  (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(model.U_Status.Value);
            }
            if(model.U_ValidFrom != null) {
                udoChild.U_ValidFrom =  model.U_ValidFrom.Value;
            }
            if(model.U_ValidTo != null) {
                udoChild.U_ValidTo =  model.U_ValidTo.Value;
            }
            if(model.U_Remarks != null) {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if(model.U_Default != null) {
                udoChild.U_Default =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Default.Value);
            }
            if(model.U_IsCostingDefault != null) {
                udoChild.U_IsCostingDefault =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCostingDefault.Value);
            }
            if(model.U_IsMrpDefault != null) {
                udoChild.U_IsMrpDefault =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsMrpDefault.Value);
            }
            if(model.U_MatPhantom != null) {
                udoChild.U_MatPhantom =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MatPhantom.Value);
            }
            if(model.U_ILeadTime != null) {
                udoChild.U_ILeadTime = model.U_ILeadTime;
            }
            if(model.U_ILeadTimeScope != null) {
                udoChild.U_ILeadTimeScope = model.U_ILeadTimeScope;
            }
            if(model.U_ManagInvByWhs != null) {
                udoChild.U_ManagInvByWhs =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ManagInvByWhs.Value);
            }
            if(model.U_MinStock != null) {
                udoChild.U_MinStock =    (double) model.U_MinStock.Value;
            }
            if(model.U_MaxStock != null) {
                udoChild.U_MaxStock =    (double) model.U_MaxStock.Value;
            }
            if(model.U_ReqStock != null) {
                udoChild.U_ReqStock =    (double) model.U_ReqStock.Value;
            }
            if(model.U_PlanningMethod != null) {
                udoChild.U_PlanningMethod = model.U_PlanningMethod;
            }
            if(model.U_ProcurementMethod != null) {
                udoChild.U_ProcurementMethod = model.U_ProcurementMethod;
            }
            if(model.U_ComponentWH != null) {
                udoChild.U_ComponentWH = model.U_ComponentWH;
            }
            if(model.U_OrderInterval != null) {
                udoChild.U_OrderInterval =  model.U_OrderInterval.Value;
            }
            if(model.U_OrderMultiple != null) {
                udoChild.U_OrderMultiple =    (double) model.U_OrderMultiple.Value;
            }
            if(model.U_LeadTime != null) {
                udoChild.U_LeadTime =  model.U_LeadTime.Value;
            }
            if(model.U_ToleranceDays != null) {
                udoChild.U_ToleranceDays =  model.U_ToleranceDays.Value;
            }
            if(model.U_MinOrderQty != null) {
                udoChild.U_MinOrderQty =    (double) model.U_MinOrderQty.Value;
            }
            if(model.U_MaxOrderQty != null) {
                udoChild.U_MaxOrderQty =    (double) model.U_MaxOrderQty.Value;
            }
            if(model.U_ForcePrimaryDemand != null) {
                udoChild.U_ForcePrimaryDemand =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForcePrimaryDemand.Value);
            }
            if(model.U_UseItmPerPurchUnit != null) {
                udoChild.U_UseItmPerPurchUnit =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_UseItmPerPurchUnit.Value);
            }
            if(model.U_InternalLeadTimeTransfer != null) {
                udoChild.U_InternalLeadTimeTransfer =  model.U_InternalLeadTimeTransfer.Value;
            }
            if(model.U_PlanerI != null) {
                udoChild.U_PlanerI =  model.U_PlanerI.Value;
            }
            if(model.U_PlanerII != null) {
                udoChild.U_PlanerII =  model.U_PlanerII.Value;
            }
            // Ends the same way as Update, so new and existing children get the same closing
            // UDFsToUdo call.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Protected variant that callers reach through the base class. It adds the U_LineNum write
        /// and otherwise repeats FillNew column for column.
        /// </summary>
        protected override IItemDetailsRevisions FillNewExtended(IItemDetailsRevisions udoChild, ItemDetailsRevisions model) {
                        var parentBean = (udoChild as IAdvancedUDOChildBean).Parent;
                                    // U_LineNum is set through the string indexer before anything
                                    // else, with no null check. The model's value therefore lands
                                    // on the child even when every other column is null.
                                    udoChild["U_LineNum"] = model.U_LineNum;            		if(model.U_Code != null) {
                udoChild.U_Code = model.U_Code;
            }
            if(model.U_ParentItemCode != null) {
                udoChild.U_ParentItemCode = model.U_ParentItemCode;
            }
            if(model.U_Description != null) {
                udoChild.U_Description = model.U_Description;
            }
            if(model.U_Status != null) {
                // Uses the same status cast as Update. A model status with no matching API member
                // is stored as its bare number, since enum casts do not check range.
                udoChild.U_Status =  (global::CylaLia.ProcessForce.API.Documents.ItemDetails.RevisionStatus)(model.U_Status.Value);
            }
            if(model.U_ValidFrom != null) {
                udoChild.U_ValidFrom =  model.U_ValidFrom.Value;
            }
            if(model.U_ValidTo != null) {
                udoChild.U_ValidTo =  model.U_ValidTo.Value;
            }
            if(model.U_Remarks != null) {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if(model.U_Default != null) {
                udoChild.U_Default =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Default.Value);
            }
            if(model.U_IsCostingDefault != null) {
                udoChild.U_IsCostingDefault =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsCostingDefault.Value);
            }
            if(model.U_IsMrpDefault != null) {
                udoChild.U_IsMrpDefault =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsMrpDefault.Value);
            }
            if(model.U_MatPhantom != null) {
                // Uses the same cast as in Update and FillNew, so all three write methods store
                // the same number for the same model value.
                udoChild.U_MatPhantom =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_MatPhantom.Value);
            }
            if(model.U_ILeadTime != null) {
                udoChild.U_ILeadTime = model.U_ILeadTime;
            }
            if(model.U_ILeadTimeScope != null) {
                udoChild.U_ILeadTimeScope = model.U_ILeadTimeScope;
            }
            if(model.U_ManagInvByWhs != null) {
                udoChild.U_ManagInvByWhs =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ManagInvByWhs.Value);
            }
            if(model.U_MinStock != null) {
                // Quantities are again converted to double inside their null checks.
                udoChild.U_MinStock =    (double) model.U_MinStock.Value;
            }
            if(model.U_MaxStock != null) {
                udoChild.U_MaxStock =    (double) model.U_MaxStock.Value;
            }
            if(model.U_ReqStock != null) {
                udoChild.U_ReqStock =    (double) model.U_ReqStock.Value;
            }
            if(model.U_PlanningMethod != null) {
                udoChild.U_PlanningMethod = model.U_PlanningMethod;
            }
            if(model.U_ProcurementMethod != null) {
                udoChild.U_ProcurementMethod = model.U_ProcurementMethod;
            }
            if(model.U_ComponentWH != null) {
                udoChild.U_ComponentWH = model.U_ComponentWH;
            }
            if(model.U_OrderInterval != null) {
                udoChild.U_OrderInterval =  model.U_OrderInterval.Value;
            }
            if(model.U_OrderMultiple != null) {
                udoChild.U_OrderMultiple =    (double) model.U_OrderMultiple.Value;
            }
            if(model.U_LeadTime != null) {
                udoChild.U_LeadTime =  model.U_LeadTime.Value;
            }
            if(model.U_ToleranceDays != null) {
                udoChild.U_ToleranceDays =  model.U_ToleranceDays.Value;
            }
            if(model.U_MinOrderQty != null) {
                udoChild.U_MinOrderQty =    (double) model.U_MinOrderQty.Value;
            }
            if(model.U_MaxOrderQty != null) {
                udoChild.U_MaxOrderQty =    (double) model.U_MaxOrderQty.Value;
            }
            if(model.U_ForcePrimaryDemand != null) {
                udoChild.U_ForcePrimaryDemand =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_ForcePrimaryDemand.Value);
            }
            if(model.U_UseItmPerPurchUnit != null) {
                udoChild.U_UseItmPerPurchUnit =  (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_UseItmPerPurchUnit.Value);
            }
            if(model.U_InternalLeadTimeTransfer != null) {
                // U_InternalLeadTimeTransfer and the planner columns close the fixed set, in the
                // same order as Update.
                udoChild.U_InternalLeadTimeTransfer =  model.U_InternalLeadTimeTransfer.Value;
            }
            if(model.U_PlanerI != null) {
                udoChild.U_PlanerI =  model.U_PlanerI.Value;
            }
            if(model.U_PlanerII != null) {
                udoChild.U_PlanerII =  model.U_PlanerII.Value;
            }
            // Last step, matching Update and FillNew.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
