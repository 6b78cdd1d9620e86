/*
 * Converts inspection aspect UDO beans to the plugin's InspectionAspect model and back. ToModel
 * builds a fresh model from the bean and casts the time-dependency and yes/no fields to the
 * model's own enum types. The three write methods copy only the fields the model supplies and cast
 * those enums back to the API enum types. Update, FillNew and FillNewExtended have identical
 * bodies. In both directions, user-defined fields go through the base-class helpers at the end.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Aspect;
using CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Aspect;
public class InspectionAspectSerializer : ProcessForceUdoBeanSerializer<InspectionAspect, IAspect>
{
    public override InspectionAspect ToModel(IAspect udo)
    {
        InspectionAspect result = new();
        result.Code = udo.Code;
        result.Name = udo.Name;
        result.U_Description = udo.U_Description;
        // The cast maps the API enum to the model enum by underlying numeric value, so both enums
        // must keep the same number for each member. A value that has no member in the model enum
        // still converts, but it carries no name.
        result.U_TimeDependency = (Enums.TimeDependencyType?)udo.U_TimeDependency;
        result.U_ClassCode = udo.U_ClassCode;
        result.U_MeterUnit = udo.U_MeterUnit;
        result.U_MeterUnitName = udo.U_MeterUnitName;
        result.U_OutOfService = (Enums.YesNoType?)udo.U_OutOfService;
        result.U_RandomResult = (Enums.YesNoType?)udo.U_RandomResult;
        UDFsToModel(udo, result);
        return result;
    }

    public override IAspect Update(IAspect udo, InspectionAspect model)
    {
        // Code and Name are writable here, but only when non-null, so an update that omits them
        // keeps the bean's existing code and name.
        if (model.Code != null)
            udo.Code = model.Code;
        if (model.Name != null)
            udo.Name = model.Name;
        if (model.U_Description != null)
            udo.U_Description = model.U_Description;
        // Enum fields are written only when present. The cast back to the API enum also goes by
        // numeric value: a model member with value 1 becomes the API member with value 1.
        if (model.U_TimeDependency.HasValue)
            udo.U_TimeDependency = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.TimeDependencyType)model.U_TimeDependency.Value;
        if (model.U_ClassCode != null)
            udo.U_ClassCode = model.U_ClassCode;
        if (model.U_MeterUnit != null)
            udo.U_MeterUnit = model.U_MeterUnit;
        if (model.U_MeterUnitName != null)
            udo.U_MeterUnitName = model.U_MeterUnitName;
        if (model.U_OutOfService.HasValue)
            udo.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_OutOfService.Value;
        if (model.U_RandomResult.HasValue)
            udo.U_RandomResult = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_RandomResult.Value;
        UDFsToUdo(udo, model, true);
        return udo;
    }

    /// <summary>
    /// Same body as Update: a new bean receives only the fields the model supplies, and everything
    /// else stays at the bean's defaults.
    /// </summary>
    public override IAspect FillNew(IAspect udo, InspectionAspect model)
    {
        if (model.Code != null)
            udo.Code = model.Code;
        if (model.Name != null)
            udo.Name = model.Name;
        if (model.U_Description != null)
            udo.U_Description = model.U_Description;
        if (model.U_TimeDependency.HasValue)
            udo.U_TimeDependency = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.TimeDependencyType)model.U_TimeDependency.Value;
        if (model.U_ClassCode != null)
            udo.U_ClassCode = model.U_ClassCode;
        if (model.U_MeterUnit != null)
            udo.U_MeterUnit = model.U_MeterUnit;
        if (model.U_MeterUnitName != null)
            udo.U_MeterUnitName = model.U_MeterUnitName;
        if (model.U_OutOfService.HasValue)
            udo.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_OutOfService.Value;
        if (model.U_RandomResult.HasValue)
            udo.U_RandomResult = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_RandomResult.Value;
        UDFsToUdo(udo, model, true);
        return udo;
    }

    /// <summary>
    /// Repeats FillNew exactly and makes no indexer writes for system columns, so keep all three
    /// write methods in step when a field is added.
    /// </summary>
    protected override IAspect FillNewExtended(IAspect udo, InspectionAspect model)
    {
        if (model.Code != null)
            udo.Code = model.Code;
        if (model.Name != null)
            udo.Name = model.Name;
        if (model.U_Description != null)
            udo.U_Description = model.U_Description;
        if (model.U_TimeDependency.HasValue)
            udo.U_TimeDependency = (global::CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common.TimeDependencyType)model.U_TimeDependency.Value;
        if (model.U_ClassCode != null)
            udo.U_ClassCode = model.U_ClassCode;
        if (model.U_MeterUnit != null)
            udo.U_MeterUnit = model.U_MeterUnit;
        if (model.U_MeterUnitName != null)
            udo.U_MeterUnitName = model.U_MeterUnitName;
        if (model.U_OutOfService.HasValue)
            udo.U_OutOfService = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_OutOfService.Value;
        if (model.U_RandomResult.HasValue)
            udo.U_RandomResult = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_RandomResult.Value;
        UDFsToUdo(udo, model, true);
        return udo;
    }
}
