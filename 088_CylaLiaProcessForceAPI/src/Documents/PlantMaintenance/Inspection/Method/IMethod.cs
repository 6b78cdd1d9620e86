/*
 * Defines the inspection method record, keyed by Code with a description and class code, plus a
 * CanDelete check that callers can query before removing one.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.Method
{
    /// <summary>
    /// Method object.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "InspectionMethod", ObjectCode = "CT_PF_InsMethod", TableName = "@CT_PF_OIMT")]
    public interface IMethod : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_Description { get; set; }

        string U_ClassCode { get; set; }

        bool CanDelete();
    }
}
