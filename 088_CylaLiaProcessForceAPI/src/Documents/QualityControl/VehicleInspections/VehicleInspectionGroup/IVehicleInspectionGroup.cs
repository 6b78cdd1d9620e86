/*
 * Declares the vehicle inspection group master record on @CT_PF_OCVR: read-only system columns, a
 * read-only master-key Code, and a settable group code and name; it is IDisposable like the other
 * master interfaces.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;
namespace CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionGroup
{

    [AppEngineUDOBean(Ignore = false, ObjectType = "VehicleInspectionGroup", ObjectCode = "CT_PF_VehInspGrp", TableName = "@CT_PF_OCVR")]
    public interface IVehicleInspectionGroup : IUDOBean, IDisposable
    {
        [AppEngineProperty(IsMasterKey = true)]
        string Code { get; }

        string Name { get; }

        int DocEntry { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime CreateTime { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateDate { get; }

        [AppEnginePropertyIgnore]
        DateTime UpdateTime { get; }

        [AppEnginePropertyIgnore]
        string DataSource { get; }

        /// <summary>
        /// U_VGrpCode is the only field here marked Required; U_VGrpName has no such attribute, and
        /// IVehicleInspectionReason has a U_VGrpCode of the same name.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_VGrpCode { get; set; }

        string U_VGrpName { get; set; }
    }
}
