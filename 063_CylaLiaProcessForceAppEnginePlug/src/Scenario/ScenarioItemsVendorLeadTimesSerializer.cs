/*
 * Maps a scenario item's vendor lead-time child row between the API UDO child and the plugin
 * model. Its fields are priority, vendor, custom rule, transport code, address, active and add
 * flags, and lead time. The writing methods copy item code and revision from the parent
 * IScenario's current Items row, then copy the non-null model fields. Two fields break that
 * pattern: U_LeadTime is always written, and U_Priority, like U_LineNum, is written only when a
 * child is created through FillNewExtended.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public class ScenarioItemsVendorLeadTimesSerializer : ProcessForceUdoChildBeanSerializer<ScenarioItemsVendorLeadTimes, IScenarioItemsVendorLeadTimes>
    {
        public override ScenarioItemsVendorLeadTimes ToModel(IScenarioItemsVendorLeadTimes udoChild)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new ScenarioItemsVendorLeadTimes();


            // Priority is read out here, but Update and FillNew never write it, so changing it in
            // the model has no effect on an existing row.
            model.U_Priority = udoChild.U_Priority;
            model.U_CardCode = udoChild.U_CardCode;
            model.U_CustomRule = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustomRule);
            model.U_TrnspCode = udoChild.U_TrnspCode;
            model.U_Address = udoChild.U_Address;
            // Each flag moves from the API YesNoType to the model's YesNoType by numeric value.
            model.U_Active = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Active);
            model.U_Add = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Add);
            model.U_LeadTime = udoChild.U_LeadTime;

            model.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, model);
            return model;
        }
        public override IScenarioItemsVendorLeadTimes Update(IScenarioItemsVendorLeadTimes udoChild, ScenarioItemsVendorLeadTimes model)
        {
            // If either as-cast yields null, parent.Items throws NullReferenceException before the
            // UDO is touched.
            IScenario parent = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;
            // Item code and revision come from the parent rather than the model, and are rewritten
            // on every call.
            udoChild.U_ItemCode = parent.Items.U_ItemCode;
            udoChild.U_Revision = parent.Items.U_Revision;

            if (!(model.U_CardCode is null))
            {
                udoChild.U_CardCode = model.U_CardCode;
            }
            if (model.U_CustomRule != null)
            {
                udoChild.U_CustomRule = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustomRule.Value);
            }
            if (model.U_TrnspCode != null)
            {
                // TrnspCode is nullable in the model and written only when it is set; null is the
                // only value skipped.
                udoChild.U_TrnspCode = model.U_TrnspCode.Value;
            }
            if (!(model.U_Address is null))
            {
                udoChild.U_Address = model.U_Address;
            }
            if (model.U_Active != null)
            {
                udoChild.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Active.Value);
            }
            if (model.U_Add != null)
            {
                udoChild.U_Add = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Add.Value);
            }
            // This assignment has no null guard, so the model's lead time always replaces the
            // stored one, even on Update. A model meant to patch other fields must still carry the
            // correct lead time.
            udoChild.U_LeadTime = model.U_LeadTime;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Applies the same copy as Update to a new child. Priority and line number stay as the new
        /// child holds them.
        /// </summary>
        public override IScenarioItemsVendorLeadTimes FillNew(IScenarioItemsVendorLeadTimes udoChild, ScenarioItemsVendorLeadTimes model)
        {
            IScenario parent = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;
            udoChild.U_ItemCode = parent.Items.U_ItemCode;
            udoChild.U_Revision = parent.Items.U_Revision;

            if (!(model.U_CardCode is null))
            {
                udoChild.U_CardCode = model.U_CardCode;
            }
            if (model.U_CustomRule != null)
            {
                udoChild.U_CustomRule = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustomRule.Value);
            }
            if (model.U_TrnspCode != null)
            {
                udoChild.U_TrnspCode = model.U_TrnspCode.Value;
            }
            if (!(model.U_Address is null))
            {
                udoChild.U_Address = model.U_Address;
            }
            if (model.U_Active != null)
            {
                udoChild.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Active.Value);
            }
            if (model.U_Add != null)
            {
                udoChild.U_Add = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Add.Value);
            }
            udoChild.U_LeadTime = model.U_LeadTime;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        protected override IScenarioItemsVendorLeadTimes FillNewExtended(IScenarioItemsVendorLeadTimes udoChild, ScenarioItemsVendorLeadTimes model)
        {
            IScenario parent = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;


            // Priority and line number are set first through the string indexer, and only creation
            // through this method places them. The same field copy as FillNew follows.
            udoChild["U_Priority"] = model.U_Priority;

            udoChild["U_LineNum"] = model.U_LineNum;

            udoChild.U_ItemCode = parent.Items.U_ItemCode;
            udoChild.U_Revision = parent.Items.U_Revision;
            if (!(model.U_CardCode is null))
            {
                udoChild.U_CardCode = model.U_CardCode;
            }
            if (model.U_CustomRule != null)
            {
                udoChild.U_CustomRule = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustomRule.Value);
            }
            if (model.U_TrnspCode != null)
            {
                udoChild.U_TrnspCode = model.U_TrnspCode.Value;
            }
            if (!(model.U_Address is null))
            {
                udoChild.U_Address = model.U_Address;
            }
            if (model.U_Active != null)
            {
                udoChild.U_Active = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Active.Value);
            }
            if (model.U_Add != null)
            {
                udoChild.U_Add = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Add.Value);
            }
            // Written unconditionally, as in Update and FillNew.
            udoChild.U_LeadTime = model.U_LeadTime;
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
