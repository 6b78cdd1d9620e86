/*
 * Maps a scenario item's internal-vendor lead-time child row between the API UDO child and the
 * plugin model. Unlike the simpler child serializers, the writing methods cast the parent to
 * IScenario and copy U_ItemCode and U_Revision from the parent's current Items row into the child.
 * After that they copy the model's null-guarded fields, so those two keys always follow the parent
 * item and never come from the model. ToModel does not read these keys back into the model.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public class ScenarioItemsInternalVendorLeadTimesSerializer : ProcessForceUdoChildBeanSerializer<ScenarioItemsInternalVendorLeadTimes, IScenarioItemsInternalVendorLeadTimes>
    {
        public override ScenarioItemsInternalVendorLeadTimes ToModel(IScenarioItemsInternalVendorLeadTimes udoChild)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new ScenarioItemsInternalVendorLeadTimes();


            model.U_CardCode = udoChild.U_CardCode;
            model.U_Address = udoChild.U_Address;
            model.U_CustILeadTime = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_CustILeadTime);
            // U_ILeadTime is copied raw here, while the writing methods treat the model's value as
            // nullable and skip it when it is null.
            model.U_ILeadTime = udoChild.U_ILeadTime;

            model.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, model);
            return model;
        }
        public override IScenarioItemsInternalVendorLeadTimes Update(IScenarioItemsInternalVendorLeadTimes udoChild, ScenarioItemsInternalVendorLeadTimes model)
        {
            // Both casts must succeed. If the child is not an IAdvancedUDOChildBean, or its parent
            // is not an IScenario, parent ends up null and the next line throws
            // NullReferenceException before any field changes.
            IScenario parent = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;
            // Item code and revision are overwritten on every update from parent.Items. If the
            // parent's Items currently points at another row, this child takes that row's item
            // code and revision.
            udoChild.U_ItemCode = parent.Items.U_ItemCode;
            udoChild.U_Revision = parent.Items.U_Revision;

            if (!(model.U_CardCode is null))
            {
                udoChild.U_CardCode = model.U_CardCode;
            }
            if (!(model.U_Address is null))
            {
                udoChild.U_Address = model.U_Address;
            }
            if (model.U_CustILeadTime != null)
            {
                udoChild.U_CustILeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustILeadTime.Value);
            }
            if (model.U_ILeadTime != null)
            {
                // Only null is skipped. A model whose U_ILeadTime is null keeps the stored lead
                // time, while any non-null value, including 0, is written.
                udoChild.U_ILeadTime = model.U_ILeadTime.Value;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Same parent stamping and guarded copy as Update, applied to a newly created child, with
        /// the line number left untouched.
        /// </summary>
        public override IScenarioItemsInternalVendorLeadTimes FillNew(IScenarioItemsInternalVendorLeadTimes udoChild, ScenarioItemsInternalVendorLeadTimes model)
        {
            IScenario parent = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;
            udoChild.U_ItemCode = parent.Items.U_ItemCode;
            udoChild.U_Revision = parent.Items.U_Revision;

            if (!(model.U_CardCode is null))
            {
                udoChild.U_CardCode = model.U_CardCode;
            }
            if (!(model.U_Address is null))
            {
                udoChild.U_Address = model.U_Address;
            }
            if (model.U_CustILeadTime != null)
            {
                udoChild.U_CustILeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustILeadTime.Value);
            }
            if (model.U_ILeadTime != null)
            {
                udoChild.U_ILeadTime = model.U_ILeadTime.Value;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        protected override IScenarioItemsInternalVendorLeadTimes FillNewExtended(IScenarioItemsInternalVendorLeadTimes udoChild, ScenarioItemsInternalVendorLeadTimes model)
        {
            // The parent lookup has the same cast requirements as in Update, but here the item key
            // is stamped after U_LineNum rather than before everything else.
            IScenario parent = (udoChild as IAdvancedUDOChildBean).Parent as IScenario;


            // Written unconditionally through the string indexer; this is the only method in the
            // file that sets the line number.
            udoChild["U_LineNum"] = model.U_LineNum;

            udoChild.U_ItemCode = parent.Items.U_ItemCode;
            udoChild.U_Revision = parent.Items.U_Revision;
            if (!(model.U_CardCode is null))
            {
                udoChild.U_CardCode = model.U_CardCode;
            }
            if (!(model.U_Address is null))
            {
                udoChild.U_Address = model.U_Address;
            }
            if (model.U_CustILeadTime != null)
            {
                udoChild.U_CustILeadTime = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_CustILeadTime.Value);
            }
            if (model.U_ILeadTime != null)
            {
                udoChild.U_ILeadTime = model.U_ILeadTime.Value;
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
