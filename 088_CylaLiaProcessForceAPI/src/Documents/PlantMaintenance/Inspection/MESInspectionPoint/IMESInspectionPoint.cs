/*
 * Defines the MES inspection point record, keyed by Code, which describes a point in an external
 * data source. U_Server, U_Database and U_Table name where it is held, and separate fields give
 * its SQL data type and direction.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.Inspection.MESInspectionPoint
{
    /// <summary>
    /// MES Inspection point's object.
    /// </summary>
    [AppEngineUDOBean(Ignore = false, ObjectType = "MESInspectionPoint", ObjectCode = "CT_PF_MESInspPoint", TableName = "@CT_PF_OMIP")]
    public interface IMESInspectionPoint : IUDOBean
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; set; }

        string Name { get; set; }

        string U_Description { get; set; }

        string U_Class { get; set; }

        string U_Category { get; set; }

        SQLDatatype U_DataType { get; set; }

        Directiontype U_DirectionType { get; set; }

        string U_Server { get; set; }

        string U_Database { get; set; }

        string U_Table { get; set; }

        string DS_MICode { get; set; }

        string DS_PointId { get; set; }

        string DS_AspectPointId { get; set; }

        /// <summary>
        /// Returns void and takes no arguments, so whatever it finds is not handed back directly.
        /// </summary>
        void GetAssignedMI();
    }
}
