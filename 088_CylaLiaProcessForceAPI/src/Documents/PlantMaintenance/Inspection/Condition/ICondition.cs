/*
 * Defines the inspection condition record, keyed by Code with a description and class code, plus a
 * CanDelete check that callers can query before removing one.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Condition
{
    /// <summary>
    /// Condition object.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "InspectionCondition", ObjectCode = "CT_PF_InsCond", TableName = "@CT_PF_OICN")]
    public interface ICondition : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_Description { get; set; }

        string U_ClassCode { get; set; }

        bool CanDelete();
    }
}
