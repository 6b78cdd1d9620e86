/*
 * Defines the inspection aspect record, keyed by Code and registered under the type name
 * InspectionAspect. Besides description, class and meter unit it holds a time dependency, either
 * linearly increasing or linearly decreasing, and two yes/no flags for out-of-service state and
 * random results.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Aspect
{
    /// <summary>
    /// Aspect object.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "InspectionAspect", ObjectCode = "CT_PF_InsAspect", TableName = "@CT_PF_OIAS")]
    [AppEngineType(TypeName = "InspectionAspect")]
    public interface IAspect : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_Description { get; set; }

        TimeDependencyType U_TimeDependency { get; set; }

        string U_ClassCode { get; set; }

        string U_MeterUnit { get; set; }

        string U_MeterUnitName { get; set; }

        YesNoType U_OutOfService { get; set; }

        YesNoType U_RandomResult { get; set; }
    }
}
