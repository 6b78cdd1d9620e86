/*
 * Converts a scenario's forecast child row, which holds a forecast code, a selected flag and the
 * line number, between the API UDO child and the plugin model. ToModel copies everything out,
 * while Update and FillNew copy only the non-null model fields in. FillNewExtended also writes the
 * line number, and every direction ends with the inherited user-defined-field copy.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.MRP.Scenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Scenario
{
    public class ScenarioForecastSerializer : ProcessForceUdoChildBeanSerializer<ScenarioForecast, IScenarioForecast>
    {
        public override ScenarioForecast ToModel(IScenarioForecast udoChild)
        {
            // The parent is read only through the cast, so a child that does not implement
            // IAdvancedUDOChildBean fails with NullReferenceException before any copy happens.
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            var model = new ScenarioForecast();


            model.U_ForecastCode = udoChild.U_ForecastCode;
            // Enum conversion between the two YesNoType types is by numeric value, so their
            // members must keep matching numbers.
            model.U_Selected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_Selected);

            model.U_LineNum = udoChild.U_LineNum;

            UDFsToModel(udoChild, model);
            return model;
        }
        /// <summary>
        /// A null U_ForecastCode or U_Selected in the model keeps the UDO's current value, so this
        /// method cannot clear either field.
        /// </summary>
        public override IScenarioForecast Update(IScenarioForecast udoChild, ScenarioForecast model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            if (!(model.U_ForecastCode is null))
            {
                udoChild.U_ForecastCode = model.U_ForecastCode;
            }
            if (model.U_Selected != null)
            {
                udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        /// <summary>
        /// Same guarded copy as Update, applied to a new child; U_LineNum stays as the child
        /// already holds it.
        /// </summary>
        public override IScenarioForecast FillNew(IScenarioForecast udoChild, ScenarioForecast model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;

            if (!(model.U_ForecastCode is null))
            {
                udoChild.U_ForecastCode = model.U_ForecastCode;
            }
            if (model.U_Selected != null)
            {
                udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
        protected override IScenarioForecast FillNewExtended(IScenarioForecast udoChild, ScenarioForecast model)
        {
            _ = (udoChild as IAdvancedUDOChildBean).Parent;


            // Only creation through this method sets the line number; Update never changes the
            // line of an existing row.
            udoChild["U_LineNum"] = model.U_LineNum;

            if (!(model.U_ForecastCode is null))
            {
                udoChild.U_ForecastCode = model.U_ForecastCode;
            }
            if (model.U_Selected != null)
            {
                udoChild.U_Selected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_Selected.Value);
            }
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
