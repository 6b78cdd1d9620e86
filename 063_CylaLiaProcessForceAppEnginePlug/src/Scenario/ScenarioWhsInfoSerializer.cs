/*
 * Translates scenario warehouse-information rows between the ScenarioWhsInfo model and the
 * IScenarioWhsInfo child bean. Most columns are yes/no flags, converted between the API's and the
 * model's YesNoType enums by numeric value, and the batch expiry range travels as two plain
 * values. ToModel fills the model from the bean. Update, FillNew and FillNewExtended write back
 * only the fields the model has set, and FillNewExtended also stamps U_LineNum. Unlike the routing
 * serializers, no value is copied from the parent row.
 */
using CylaLia.ProcessForce.API;
using CylaLia.ProcessForce.API.Documents.MRP;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public class ScenarioWhsInfoSerializer : ProcessForceUdoChildBeanSerializer<ScenarioWhsInfo, IScenarioWhsInfo>
    {
        public override ScenarioWhsInfo ToModel(IScenarioWhsInfo udoChild)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new ScenarioWhsInfo();
            // Only the warehouse code, flags, expiry range and line number are copied. Code,
            // Object and LogInst are not copied here.
            model.U_WhsCode = udoChild.U_WhsCode;
            // Each flag cast turns the API YesNoType into the nullable model YesNoType by numeric
            // value, so both enums must number their members alike.
            model.U_Demand = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Demand);
            model.U_Supply = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Supply);
            model.U_BatchReleased = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BatchReleased);
            model.U_BatchNotAcc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BatchNotAcc);
            model.U_BatchLocked = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BatchLocked);
            model.U_BatchExpDate = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BatchExpDate);
            // The expiry bounds are copied without conversion. The writers apply them only when
            // the model holds a value.
            model.U_BatchExpFrom = udoChild.U_BatchExpFrom;
            model.U_BatchExpTo = udoChild.U_BatchExpTo;
            model.U_InclInventory = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_InclInventory);
            model.U_LineNum = udoChild.U_LineNum;
            UDFsToModel(udoChild, model);
            return model;
        }

        public override IScenarioWhsInfo Update(IScenarioWhsInfo udoChild, ScenarioWhsInfo model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // A null model field means leave as stored. A caller can patch a single flag, for
            // example only U_Supply, and every other column keeps its current value.
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_Demand != null)
            {
                // Converting back takes .Value and casts to the API enum. A model value outside
                // the API enum's members is stored as its bare number.
                udoChild.U_Demand = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Demand.Value);
            }
            if (model.U_Supply != null)
            {
                udoChild.U_Supply = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Supply.Value);
            }
            if (model.U_BatchReleased != null)
            {
                udoChild.U_BatchReleased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchReleased.Value);
            }
            if (model.U_BatchNotAcc != null)
            {
                udoChild.U_BatchNotAcc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchNotAcc.Value);
            }
            if (model.U_BatchLocked != null)
            {
                udoChild.U_BatchLocked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchLocked.Value);
            }
            if (model.U_BatchExpDate != null)
            {
                udoChild.U_BatchExpDate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchExpDate.Value);
            }
            // U_BatchExpFrom and U_BatchExpTo are set independently, so a patch can move one end
            // of the range without the other. No ordering between them is enforced here.
            if (model.U_BatchExpFrom != null)
            {
                udoChild.U_BatchExpFrom = model.U_BatchExpFrom.Value;
            }
            if (model.U_BatchExpTo != null)
            {
                udoChild.U_BatchExpTo = model.U_BatchExpTo.Value;
            }
            if (model.U_InclInventory != null)
            {
                udoChild.U_InclInventory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InclInventory.Value);
            }
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }

        public override IScenarioWhsInfo FillNew(IScenarioWhsInfo udoChild, ScenarioWhsInfo model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // FillNew repeats Update's guarded writes, so a field the model leaves null stays at
            // the new bean's default.
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_Demand != null)
            {
                udoChild.U_Demand = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Demand.Value);
            }
            if (model.U_Supply != null)
            {
                udoChild.U_Supply = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Supply.Value);
            }
            if (model.U_BatchReleased != null)
            {
                udoChild.U_BatchReleased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchReleased.Value);
            }
            if (model.U_BatchNotAcc != null)
            {
                udoChild.U_BatchNotAcc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchNotAcc.Value);
            }
            if (model.U_BatchLocked != null)
            {
                udoChild.U_BatchLocked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchLocked.Value);
            }
            if (model.U_BatchExpDate != null)
            {
                udoChild.U_BatchExpDate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchExpDate.Value);
            }
            if (model.U_BatchExpFrom != null)
            {
                udoChild.U_BatchExpFrom = model.U_BatchExpFrom.Value;
            }
            if (model.U_BatchExpTo != null)
            {
                udoChild.U_BatchExpTo = model.U_BatchExpTo.Value;
            }
            if (model.U_InclInventory != null)
            {
                udoChild.U_InclInventory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InclInventory.Value);
            }
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }

        protected override IScenarioWhsInfo FillNewExtended(IScenarioWhsInfo udoChild, ScenarioWhsInfo model)
        {
            var Parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // The only difference from FillNew is this indexer write, which copies U_LineNum
            // unconditionally before the guarded fields.
            udoChild["U_LineNum"] = model.U_LineNum;
            if (model.U_WhsCode != null)
            {
                udoChild.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_Demand != null)
            {
                udoChild.U_Demand = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Demand.Value);
            }
            if (model.U_Supply != null)
            {
                udoChild.U_Supply = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Supply.Value);
            }
            if (model.U_BatchReleased != null)
            {
                udoChild.U_BatchReleased = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchReleased.Value);
            }
            if (model.U_BatchNotAcc != null)
            {
                udoChild.U_BatchNotAcc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchNotAcc.Value);
            }
            if (model.U_BatchLocked != null)
            {
                udoChild.U_BatchLocked = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchLocked.Value);
            }
            if (model.U_BatchExpDate != null)
            {
                udoChild.U_BatchExpDate = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BatchExpDate.Value);
            }
            if (model.U_BatchExpFrom != null)
            {
                udoChild.U_BatchExpFrom = model.U_BatchExpFrom.Value;
            }
            if (model.U_BatchExpTo != null)
            {
                udoChild.U_BatchExpTo = model.U_BatchExpTo.Value;
            }
            if (model.U_InclInventory != null)
            {
                udoChild.U_InclInventory = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_InclInventory.Value);
            }
            // The UDF copy runs after the fixed columns in all three writers and is called with
            // patch: true each time.
            UDFsToUdo(udoChild, model, patch: true);
            return udoChild;
        }
    }
}
