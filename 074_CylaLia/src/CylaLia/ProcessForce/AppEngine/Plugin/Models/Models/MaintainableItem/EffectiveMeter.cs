using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem
{
    /// <summary>
    /// UDO MI Effective Meter
    /// </summary>
    public class EffectiveMeter : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties

        /// <summary>
        /// Type Code
        /// </summary>
        public string U_EMType { get; set; }

        /// <summary>
        /// Type Name
        /// </summary>
        [ReadOnly(true)]
        public string U_TypeName { get; set; }

        /// <summary>
        /// Meter Unit
        /// </summary>
        [ReadOnly(true)]
        public string U_MeterUnit { get; set; }

        /// <summary>
        /// Inherited
        /// </summary>
        public Nullable<YesNoType> U_Inherited { get; set; }

        /// <summary>
        /// Physical MI Code
        /// </summary>
        [ReadOnly(true)]
        public string U_PhysicalMICode { get; set; }

        /// <summary>
        /// Entry Type
        /// </summary>
        [ReadOnly(true)]
        public EntryType U_EntryType { get; set; }

        /// <summary>
        /// Reading
        /// </summary>
        [ReadOnly(true)]
        public double U_Reading { get; set; }

        /// <summary>
        /// Derived Reading 
        /// </summary>
        [ReadOnly(true)]
        public double U_DerivedReading { get; set; }

        /// <summary>
        /// Total Usage
        /// </summary>
        [ReadOnly(true)]
        public double U_TotalUsage { get; set; }

        /// <summary>
        /// Current Usage
        /// </summary>
        [ReadOnly(true)]
        public double U_UsageSinceInstall { get; set; }
        
         /// <summary>
        /// Aspcet Point ID
        /// </summary>
        public string U_AspectPointId { get; set; }

        /// <summary>
        /// Aspcet Point Description
        /// </summary>
        [ReadOnly(true)]
        public string U_AspectPointDescription { get; set; }

         /// <summary>
        /// Reading Doc ID
        /// </summary>
        [ReadOnly(true)]
        public string U_ReadingDocNo { get; set; }

         /// <summary>
        /// Maintenance Order 
        /// </summary>
        [ReadOnly(true)]
        public string U_MaintenanceOrder { get; set; }

         /// <summary>
        /// Last Reading Date 
        /// </summary>
        [ReadOnly(true)]
        public DateTime U_LastReadingDate { get; set; }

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
            // Enum, double and DateTime fields copy by value; U_LastReadingDate is not nullable,
            // so an unset reading date stays DateTime.MinValue on the copy.
            return (EffectiveMeter)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public EffectiveMeter Clone()
        {
            // The copy keeps U_LineNum, the key of this line, so two copies in one collection
            // would share a key unless U_LineNum is reset first.
            return (EffectiveMeter)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
