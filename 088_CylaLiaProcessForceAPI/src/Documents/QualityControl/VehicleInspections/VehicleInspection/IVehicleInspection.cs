/*
 * Declares the vehicle inspection document on @CT_PF_OCVI. It is recorded against U_GRCode and
 * U_ObjType and carries truck plate, trailer and container identifiers. Eleven YesNoType checks
 * each have a matching remarks field. Seven of those checks also have three reason code fields
 * each. SetDefaultSeries and GetAllVehicleInspectionReasons are the only methods; the second
 * returns reasons as VehicleInspectionReasonSimpleClass objects.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Quality_Control_._VehicleInspections_.VehicleInspectionReason;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.VehicleInspections.VehicleInspection
{
    #region VehicleInspection
    [AppEngineUDOBean(Ignore = false, ObjectType = "VehicleInspection", ObjectCode = "CT_PF_VehInsp", TableName = "@CT_PF_OCVI")]
    public interface IVehicleInspection : IUDOBean, IDisposable
    {
        /// <summary>
        /// Unlike the group, reason and template interfaces, this document's master key is the int
        /// DocEntry, with DocNum beside it.
        /// </summary>
        [AppEngineProperty(IsMasterKey = true)]
        int DocEntry { get; }

        int DocNum { get; }

        int Period { get; }

        int Instance { get; }

        /// <summary>
        /// Series is the only system numbering field with a setter; DocNum, Period and Instance are
        /// read-only here.
        /// </summary>
        int Series { get; set; }

        string Handwrtten { get; }

        string Canceled { get; }

        string Object { get; }

        int LogInst { get; }

        int UserSign { get; }

        string Transfered { get; }

        string Status { get; }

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

        DateTime U_Created { get; set; }

        string U_GRCode { get; set; }

        string U_ObjType { get; set; }

        string U_TrackLicPlate { get; set; }

        string U_TrailerNumber { get; set; }

        string U_ContainerNumber { get; set; }

        /// <summary>
        /// U_Covered through U_Dry have remarks fields but no reason code fields; U_ChemSp through
        /// U_Temp have both.
        /// </summary>
        YesNoType U_Covered { get; set; }

        YesNoType U_Closed { get; set; }

        YesNoType U_Clean { get; set; }

        YesNoType U_Dry { get; set; }

        YesNoType U_ChemSp { get; set; }

        YesNoType U_Rubbish { get; set; }

        YesNoType U_SpProd { get; set; }

        YesNoType U_OdorInsp { get; set; }

        YesNoType U_PestInsp { get; set; }

        YesNoType U_PgInsp { get; set; }

        YesNoType U_Temp { get; set; }

        /// <summary>
        /// Reason codes come in threes per check, suffixed _1 to _3; the U_Temp check breaks the
        /// pattern with U_RC_Temp, U_RC_Temp1 and U_RC_Temp2.
        /// </summary>
        string U_RC_ChemSpills_1 { get; set; }

        string U_RC_ChemSpills_2 { get; set; }

        string U_RC_ChemSpills_3 { get; set; }

        string U_RC_Rubbish_1 { get; set; }

        string U_RC_Rubbish_2 { get; set; }

        string U_RC_Rubbish_3 { get; set; }

        string U_RC_SpProd_1 { get; set; }

        string U_RC_SpProd_2 { get; set; }

        string U_RC_SpProd_3 { get; set; }

        string U_RC_OdorInsp_1 { get; set; }

        string U_RC_OdorInsp_2 { get; set; }

        string U_RC_OdorInsp_3 { get; set; }

        string U_RC_PestInsp_1 { get; set; }

        string U_RC_PestInsp_2 { get; set; }

        string U_RC_PestInsp_3 { get; set; }

        string U_RC_PgInsp_1 { get; set; }

        string U_RC_PgInsp_2 { get; set; }

        string U_RC_PgInsp_3 { get; set; }

        string U_RC_Temp { get; set; }

        string U_RC_Temp1 { get; set; }

        string U_RC_Temp2 { get; set; }

        string U_Covered_Remarks { get; set; }

        string U_Closed_Remarks { get; set; }

        /// <summary>
        /// U_Clean_Remarks is the only remarks field here marked AppEnginePropertyIgnore; its
        /// neighbours are not.
        /// </summary>
        [AppEnginePropertyIgnore]
        string U_Clean_Remarks { get; set; }

        string U_Dry_Remarks { get; set; }

        /// <summary>
        /// Remarks names do not all match the check names: U_ChemSpills_Remarks sits with U_ChemSp
        /// and U_SpProducts_Remarks with U_SpProd.
        /// </summary>
        string U_ChemSpills_Remarks { get; set; }

        string U_Rubbish_Remarks { get; set; }

        string U_SpProducts_Remarks { get; set; }

        string U_OdorInsp_Remarks { get; set; }

        string U_PestInsp_Remarks { get; set; }

        string U_PgInsp_Remarks { get; set; }

        string U_Temp_Remarks { get; set; }

        string U_Remarks { get; set; }

        void SetDefaultSeries();

        /// <summary>
        /// VehicleInspectionReasonSimpleClass is imported from the
        /// _Quality_Control_._VehicleInspections_.VehicleInspectionReason namespace, not the one
        /// that declares IVehicleInspectionReason.
        /// </summary>
        List<VehicleInspectionReasonSimpleClass> GetAllVehicleInspectionReasons();
    }
    #endregion VehicleInspection
}
