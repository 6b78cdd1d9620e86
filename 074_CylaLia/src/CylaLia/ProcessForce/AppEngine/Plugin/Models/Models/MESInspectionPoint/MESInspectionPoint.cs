/*
 * Holds one inspection point record keyed by the string Code. It carries a name, a description,
 * class and category strings, nullable data-type and direction enums, and server, database and
 * table strings.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MESInspectionPoint
{
    public class MESInspectionPoint : AppEngineUdo, ICloneable
    {

        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public string U_Description { get; set; }
        public string U_Class { get; set; }
        public string U_Category { get; set; }
        /// <summary>
        /// Null here is distinct from every enum member, so an unset data type can be told apart
        /// from a chosen one; the same holds for U_DirectionType.
        /// </summary>
        public Enums.SQLDatatype? U_DataType { get; set; }
        public Enums.Directiontype? U_DirectionType { get; set; }
        public string U_Server { get; set; }
        public string U_Database { get; set; }
        public string U_Table { get; set; }
        object ICloneable.Clone()
        {
            return (MESInspectionPoint)this.MemberwiseClone();
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy of the object.
        /// </summary>
        public MESInspectionPoint Clone()
        {
            return (MESInspectionPoint)this.MemberwiseClone();
        }

    }
}
