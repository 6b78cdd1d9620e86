using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate
{
    /// <summary>
    /// UDO Licence Plate
    /// </summary>
    public class LicencePlate : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties
        /// <summary>
        /// Code
        /// </summary>
        [Key]
        public string Code { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        [ReadOnly(true)]
        public string Name { get; set; }

        /// <summary>
        /// DocEntry
        /// </summary>
        [ReadOnly(true)]
        public int DocEntry { get; set; }

        /// <summary>
        /// Object
        /// </summary>
        [ReadOnly(true)]
        public string Object { get; set; }

        /// <summary>
        /// Log Instance
        /// </summary>
        [ReadOnly(true)]
        public int LogInst { get; set; }

        /// <summary>
        /// User Sign
        /// </summary>
        [ReadOnly(true)]
        public int UserSign { get; set; }

        /// <summary>
        /// LPL Code
        /// </summary>
        [ReadOnly(true)]
        public string U_LplCode { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string U_Name { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public string U_Status { get; set; }

        /// <summary>
        /// LPL Grp Code
        /// </summary>
        public string U_LplGrpCode { get; set; }

        /// <summary>
        /// Warehouse Code
        /// </summary>
        public string U_WhsCode { get; set; }

        /// <summary>
        /// Remarks
        /// </summary>
        public string U_Remarks { get; set; }

        /// <summary>
        /// Gross Wgt
        /// </summary>
        public double? U_GrossWgt { get; set; }

        /// <summary>
        /// Is Saved In DB
        /// </summary>
        public bool? U_IsSavedInDatabase { get; set; }

        /// <summary>
        /// Batch Number lines
        /// </summary>
        [ContainedAttribute]
        public List<LicencePlateBatchNumbers> BatchNumbers { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy: BatchNumbers is copied as a reference, so the clone and this plate
            // share one list and the same batch line objects. Changes to lines through either
            // object show on both.
            return (LicencePlate)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public LicencePlate Clone()
        {
            // Code, the key, and the read-only fields such as DocEntry and U_LplCode are copied
            // unchanged, so the copy still names the same stored plate.
            return (LicencePlate)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
