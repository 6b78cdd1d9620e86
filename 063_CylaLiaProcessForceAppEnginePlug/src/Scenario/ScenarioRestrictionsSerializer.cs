/*
 * Maps a scenario restriction child row between the API UDO child and the plugin model; the row
 * holds a code, an object code, a document entry, a selected flag and U_BpType. ToModel copies all
 * fields and the line number out. The three writing methods copy each non-null model field in and
 * then call UDFsToUdo, and only FillNewExtended writes U_LineNum. Two enum pairs cross by numeric
 * cast: YesNoType for U_Selected and CardType for U_BpType.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public class ScenarioRestrictionsSerializer : ProcessForceUdoChildBeanSerializer<ScenarioRestrictions, IScenarioRestrictions>
    {
        public override ScenarioRestrictions ToModel(IScenarioRestrictions udoChild)
        {
            // The parent is read and discarded; a child that does not implement
            // IAdvancedUDOChildBean throws NullReferenceException here.
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new ScenarioRestrictions();


            model.U_Code = udoChild.U_Code;
            model.U_ObjectCode = udoChild.U_ObjectCode;
            model.U_DocEntry = udoChild.U_DocEntry;
            model.U_Selected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Selected);
            // CardType moves between the API and model enums by underlying value. A member added
            // to one enum without the same number on the other arrives as a different or undefined
            // member.
            model.U_BpType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.CardType?)(udoChild.U_BpType);

            model.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, model);
            return model;
        }
        /// <summary>
        /// Null in any model field keeps the UDO's value. For example, a model with only U_Selected
        /// set changes that flag and leaves U_Code, U_ObjectCode, U_DocEntry and U_BpType as
        /// stored.
        /// </summary>
        public override IScenarioRestrictions Update(IScenarioRestrictions udoChild, ScenarioRestrictions model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            if (!(model.U_Code is null))
            {
                udoChild.U_Code = model.U_Code;
            }
            if (!(model.U_ObjectCode is null))
            {
                udoChild.U_ObjectCode = model.U_ObjectCode;
            }
            if (model.U_DocEntry != null)
            {
                // U_DocEntry is nullable in the model and .Value is read only after the null
                // check, so null is the only value skipped.
                udoChild.U_DocEntry = model.U_DocEntry.Value;
            }
            if (model.U_Selected != null)
            {
                udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            }
            if (model.U_BpType != null)
            {
                // The cast back to the API CardType also uses the numeric value.
                udoChild.U_BpType = (global::CylaLia.ProcessForce.API.Enumerators.CardType)(model.U_BpType.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Runs the same guarded copy as Update on a new child, without touching U_LineNum.
        /// </summary>
        public override IScenarioRestrictions FillNew(IScenarioRestrictions udoChild, ScenarioRestrictions model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            if (!(model.U_Code is null))
            {
                udoChild.U_Code = model.U_Code;
            }
            if (!(model.U_ObjectCode is null))
            {
                udoChild.U_ObjectCode = model.U_ObjectCode;
            }
            if (model.U_DocEntry != null)
            {
                udoChild.U_DocEntry = model.U_DocEntry.Value;
            }
            if (model.U_Selected != null)
            {
                udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            }
            if (model.U_BpType != null)
            {
                udoChild.U_BpType = (global::CylaLia.ProcessForce.API.Enumerators.CardType)(model.U_BpType.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        protected override IScenarioRestrictions FillNewExtended(IScenarioRestrictions udoChild, ScenarioRestrictions model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;


            // The line number is set first and unconditionally through the indexer; this is the
            // only path that sets it.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (!(model.U_Code is null))
            {
                udoChild.U_Code = model.U_Code;
            }
            if (!(model.U_ObjectCode is null))
            {
                udoChild.U_ObjectCode = model.U_ObjectCode;
            }
            if (model.U_DocEntry != null)
            {
                udoChild.U_DocEntry = model.U_DocEntry.Value;
            }
            if (model.U_Selected != null)
            {
                udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            }
            if (model.U_BpType != null)
            {
                udoChild.U_BpType = (global::CylaLia.ProcessForce.API.Enumerators.CardType)(model.U_BpType.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
