/*
 * Defines the inspection point type record, keyed by Code and carrying only a name, a description
 * and a class code.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.PointType
{
    /// <summary>
    /// Point type object.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "InspectionPointType", ObjectCode = "CT_PF_InsPntType", TableName = "@CT_PF_OIPT")]
    public interface IPointType : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_Description { get; set; }

        string U_ClassCode { get; set; }
    }
}
