using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem
{
    /// <summary>
    /// UDO Maintainable Item Aspect Point
    /// </summary>
    public class AspectPoint : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties

        /// <summary>
        /// Aspect Point Id
        /// </summary>
        public string U_AspectPointId { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string U_Description { get; set; }

        /// <summary>
        /// Date
        /// </summary>
        public Nullable<System.DateTime> U_Date { get; set; }

        /// <summary>
        /// Aspect
        /// </summary>
        public string U_Aspect { get; set; }

        /// <summary>
        /// Aspect Description
        /// </summary>
        [ReadOnly(true)]
        public string U_AspectDescription { get; set; }

        /// <summary>
        /// Method code
        /// </summary>
        public string U_MethodCode { get; set; }

        /// <summary>
        /// Method Class  
        /// </summary>
        public string U_MethodClassCode { get; set; }

        /// <summary>
        /// Nominal Value
        /// </summary>
        public Nullable<double> U_NominalValue { get; set; }

        /// <summary>
        /// UoM
        /// </summary>
        public string U_Uom { get; set; }

        /// <summary>
        /// Min Extreme 
        /// </summary>
        public Nullable<double> U_MinExtreme { get; set; }

        /// <summary>
        /// Min Critical
        /// </summary>
        public Nullable<double> U_MinCritical { get; set; }

        /// <summary>
        /// Min Preventive
        /// </summary>
        public Nullable<double> U_MinPreventive { get; set; }

        /// <summary>
        /// Min Std
        /// </summary>
        public string U_MinStdWO { get; set; }

        /// <summary>
        /// Min Prev WO
        /// </summary>
        public string U_MinPrevWO { get; set; }

        /// <summary>
        /// Min Extreme WO
        /// </summary>
        public string U_MinExtremeWO { get; set; }

        /// <summary>
        /// Max Extreme
        /// </summary>
        public Nullable<double> U_MaxExtreme { get; set; }

        /// <summary>
        /// Max Critical
        /// </summary>
        public Nullable<double> U_MaxCritical { get; set; }

        /// <summary>
        /// Max Preventive
        /// </summary>
        public Nullable<double> U_MaxPreventive { get; set; }

        /// <summary>
        /// Max Std WO
        /// </summary>
        public string U_MaxStdWO { get; set; }

        /// <summary>
        /// Max Prev WO
        /// </summary>
        public string U_MaxPrevWO { get; set; }

        /// <summary>
        /// Max Extreme WO
        /// </summary>
        public string U_MaxExtremeWO { get; set; }

        /// <summary>
        /// Point Id
        /// </summary>
        public string U_PointId { get; set; }

        /// <summary>
        /// Point Description
        /// </summary>
        [ReadOnly(true)]
        public string U_PointDescription { get; set; }

        /// <summary>
        /// Point Type
        /// </summary>
        [ReadOnly(true)]
        public string U_PointType { get; set; }

        /// <summary>
        /// Point Type Description
        /// </summary>
        [ReadOnly(true)]
        public string U_PointTypeDescription { get; set; }

        /// <summary>
        /// Master Data for Production Formula Operations RawMat Parameters Workcenter
        /// </summary>
        public string U_MESRWID { get; set; }

        /// <summary>
        /// Line Number
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // MemberwiseClone copies each field as it stands, so the copy shares every string with
            // this instance; strings are immutable, so a change on one object never shows on the
            // other.
            return (AspectPoint)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public AspectPoint Clone()
        {
            // The typed Clone and the interface Clone make the same shallow copy, so callers
            // holding an AspectPoint need no cast. The nullable thresholds copy by value, and a
            // null stays null on the copy.
            return (AspectPoint)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
