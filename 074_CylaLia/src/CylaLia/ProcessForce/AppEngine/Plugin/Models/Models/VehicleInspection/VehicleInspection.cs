/*
 * Models a vehicle inspection document keyed by DocEntry, recording the truck plate, trailer and
 * container numbers and a set of yes/no checks. Several checks have up to three reason-code fields
 * and a remarks field, and a general remarks field comes last. The system fields at the top are
 * marked read-only, while Series and the U_ fields are editable. Clone gives a shallow copy, and
 * since every field is a value, a nullable value or a string, the copy shares no mutable state.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.VehicleInspection
{
    public class VehicleInspection : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// DocEntry, not DocNum, is the key, so OData addresses a document by its entry number.
        /// </summary>
        [ReadOnlyAttribute(true)]
        [Key]
        public int DocEntry { get; set; }

        [ReadOnlyAttribute(true)]
        public int DocNum { get; set; }

        [ReadOnlyAttribute(true)]
        public int Period { get; set; }

        [ReadOnlyAttribute(true)]
        public int Instance { get; set; }

        /// <summary>
        /// Series is the only system field here that is both nullable and not marked read-only, so
        /// a caller may choose it or leave it null.
        /// </summary>
        public int? Series { get; set; }

        [ReadOnlyAttribute(true)]
        public string Object { get; set; }

        [ReadOnlyAttribute(true)]
        public int LogInst { get; set; }

        [ReadOnlyAttribute(true)]
        public int UserSign { get; set; }

        [ReadOnlyAttribute(true)]
        public string Status { get; set; }

        public DateTime? U_Created { get; set; }

        public string U_GRCode { get; set; }

        public string U_ObjType { get; set; }

        public string U_TrackLicPlate { get; set; }

        public string U_TrailerNumber { get; set; }

        public string U_ContainerNumber { get; set; }

        /// <summary>
        /// Each check is a nullable YesNoType, so it holds either a value of that enum or null when
        /// unset.
        /// </summary>
        public YesNoType? U_Covered { get; set; }

        public YesNoType? U_Closed { get; set; }

        public YesNoType? U_Clean { get; set; }

        public YesNoType? U_Dry { get; set; }

        public YesNoType? U_ChemSp { get; set; }

        public YesNoType? U_Rubbish { get; set; }

        public YesNoType? U_SpProd { get; set; }

        public YesNoType? U_OdorInsp { get; set; }

        public YesNoType? U_PestInsp { get; set; }

        public YesNoType? U_PgInsp { get; set; }

        public YesNoType? U_Temp { get; set; }

        /// <summary>
        /// Reason codes come in numbered sets of three per check, so one check can carry up to
        /// three reasons; the temperature check instead uses U_RC_Temp, U_RC_Temp1 and U_RC_Temp2.
        /// </summary>
        public string U_RC_ChemSpills_1 { get; set; }

        public string U_RC_ChemSpills_2 { get; set; }

        public string U_RC_ChemSpills_3 { get; set; }

        public string U_RC_Rubbish_1 { get; set; }

        public string U_RC_Rubbish_2 { get; set; }

        public string U_RC_Rubbish_3 { get; set; }

        public string U_RC_SpProd_1 { get; set; }

        public string U_RC_SpProd_2 { get; set; }

        public string U_RC_SpProd_3 { get; set; }

        public string U_RC_OdorInsp_1 { get; set; }

        public string U_RC_OdorInsp_2 { get; set; }

        public string U_RC_OdorInsp_3 { get; set; }

        public string U_RC_PestInsp_1 { get; set; }

        public string U_RC_PestInsp_2 { get; set; }

        public string U_RC_PestInsp_3 { get; set; }

        public string U_RC_PgInsp_1 { get; set; }

        public string U_RC_PgInsp_2 { get; set; }

        public string U_RC_PgInsp_3 { get; set; }

        public string U_RC_Temp { get; set; }

        public string U_RC_Temp1 { get; set; }

        public string U_RC_Temp2 { get; set; }

        /// <summary>
        /// Remarks fields exist for Covered, Closed, Dry and each check that has reason codes, but
        /// not for Clean. Names also vary (U_ChemSp against U_ChemSpills_Remarks, U_SpProd against
        /// U_SpProducts_Remarks), so match them by exact name.
        /// </summary>
        public string U_Covered_Remarks { get; set; }

        public string U_Closed_Remarks { get; set; }

        public string U_Dry_Remarks { get; set; }

        public string U_ChemSpills_Remarks { get; set; }

        public string U_Rubbish_Remarks { get; set; }

        public string U_SpProducts_Remarks { get; set; }

        public string U_OdorInsp_Remarks { get; set; }

        public string U_PestInsp_Remarks { get; set; }

        public string U_PgInsp_Remarks { get; set; }

        public string U_Temp_Remarks { get; set; }

        public string U_Remarks { get; set; }

        Object ICloneable.Clone()
        {
            return (VehicleInspection)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns the shallow copy typed as VehicleInspection; the explicit ICloneable version
        /// above returns the same copy as object.
        /// </summary>
        public VehicleInspection Clone()
        {
            return (VehicleInspection)this.MemberwiseClone();
        }
    }
}
