using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem
{
    /// <summary>
    /// UDO Maintainable Item Point
    /// </summary>
    public class Point : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        #region Public    

        #region Properties

        /// <summary>
        /// Point Id
        /// </summary>
        public string U_PointId { get; set; }

        /// <summary>
        /// Point Description
        /// </summary>
        public string U_PointDescription { get; set; }

        /// <summary>
        /// Point Type
        /// </summary>
        public string U_PointType { get; set; }

        /// <summary>
        /// Point Type Description
        /// </summary>
        [ReadOnly(true)]
        public string U_PointTypeDescription { get; set; }

        /// <summary>
        /// ProcessForce Class Code
        /// </summary>
        public string U_ClassCode { get; set; }

        /// <summary>
        /// Class Description
        /// </summary>
        [ReadOnly(true)]
        public string U_ClassDescription { get; set; }

        /// <summary>
        /// ProcessForce IP
        /// </summary>
        public string U_MESIPCode { get; set; }

        /// <summary>
        /// MES IP Description
        /// </summary>
        [ReadOnly(true)]
        public string U_MESIPDescription { get; set; }

        /// <summary>
        /// MES IP Category
        /// </summary>
        [ReadOnly(true)]
        public string U_MESIPCategory { get; set; }

        /// <summary>
        /// Technological Set Up
        /// </summary>
        public string U_TechnologicalSetUp { get; set; }

        /// <summary>
        /// Linked MI Code
        /// </summary>
        public string U_LinkedMICode { get; set; }

        /// <summary>
        /// Linked MI Class Code
        /// </summary>
        public string U_LinkedMIClassCode { get; set; }

        /// <summary>
        /// Linked MI Category
        /// </summary>
        public string U_LinkedMICategory { get; set; }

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
            // Shallow copy of a flat line; every field is a string or an int, so nothing mutable
            // is shared. U_LineNum, the key, is carried over as it is.
            return (Point)this.MemberwiseClone();
        }

        /// <summary>
        /// Returns shallow copy of this instance
        /// </summary>
        /// <returns></returns>
        public Point Clone()
        {
            // The typed overload returns the same shallow copy as the ICloneable member, without
            // the cast from object.
            return (Point)this.MemberwiseClone();
        }
        #endregion

        #endregion
    }
}
