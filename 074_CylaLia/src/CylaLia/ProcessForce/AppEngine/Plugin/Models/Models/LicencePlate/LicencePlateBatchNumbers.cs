using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.LicencePlate
{
    /// <summary>
    /// UDO LPL Batch Numbers
    /// </summary>
    public class LicencePlateBatchNumbers : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public

        #region Properties
        /// <summary>
        /// Lpl Code
        /// </summary>
        [ReadOnly(true)]
        public string U_LplCode { get; set; }

        /// <summary>
        /// Lpl Itms Code
        /// </summary>
        public int? U_LplItmsCode { get; set; }

        /// <summary>
        /// Lpl Batch Num Code
        /// </summary>
        public int? U_LplBatchNumCode { get; set; }

        /// <summary>
        /// Bn Dist Number
        /// </summary>
        public string U_BnDistNumber { get; set; }

        /// <summary>
        /// Qty
        /// </summary>
        public double? U_Qty { get; set; }

        /// <summary>
        /// Line Number
        /// </summary>
        [Key]
        [ReadOnly(true)]
        public int U_LineNum { get; set; }

        /// <summary>
        /// Implement IClone interface
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone()
        {
            // Shallow copy of one batch line; the nullable codes and quantity copy by value, and a
            // null stays null. U_LineNum, the key, is copied too.
            return (LicencePlateBatchNumbers)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public LicencePlateBatchNumbers Clone()
        {
            // The typed Clone makes the same copy as the interface member; a copy kept in the same
            // BatchNumbers list would repeat this line's key.
            return (LicencePlateBatchNumbers)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
