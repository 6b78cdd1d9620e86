/*
 * Declares the vehicle inspection reason master record on @CT_PF_OCVC. A reason has a required
 * code, a name and a group code. It also has one string field per inspection check kind, remarks,
 * and two version strings. DS_GroupTableCode and DS_GroupName, marked AppEnginePropertyIgnore, sit
 * beside the stored U_VGrpCode.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspectionReasons
{

    [AppEngineUDOBean(Ignore = false, ObjectType = "VehicleInspectionReasons", ObjectCode = "CT_PF_VehInspRsn", TableName = "@CT_PF_OCVC")]
    public interface IVehicleInspectionReason : IUDOBean, IDisposable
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

        string U_PFVersion { get; set; }

        string U_PFDBVersion { get; set; }

        /// <summary>
        /// U_RsnCode is the only Required field and is separate from the read-only master key Code.
        /// </summary>
        [AppEngineProperty(Required = true)]
        string U_RsnCode { get; set; }

        string U_RsnName { get; set; }

        string U_VGrpCode { get; set; }

        /// <summary>
        /// These per-check fields are strings, whereas the checks of the same names on
        /// IVehicleInspection are YesNoType.
        /// </summary>
        string U_ChSpills { get; set; }

        string U_Rubbish { get; set; }

        string U_SpProd { get; set; }

        string U_OdorInsp { get; set; }

        string U_PestInsp { get; set; }

        string U_PgInsp { get; set; }

        string U_Temp { get; set; }

        string U_Remarks { get; set; }

        [AppEnginePropertyIgnore]
        string DS_GroupTableCode { get; set; }

        [AppEnginePropertyIgnore]
        string DS_GroupName { get; set; }
    }
}
