/*
 * Holds one starred record: a string key, names, a description, three optional integer codes, a
 * type and a user, with member-wise copying through the ICloneable interface or a typed method.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;


namespace CylaLia.AppEngine.MI360.Plugin.Models.Models.Objects
{
    public class Starred : AppEngineUdo, ICloneable
    {
        [Key]
        public string Code { get; set; }

        public string Name { get; set; }

        public string U_Name { get; set; }

        public string U_Description { get; set; }

        /// <summary>
        /// Nullable, so any of these three codes may be left unset.
        /// </summary>
        public Int32? U_MainOrderCode { get; set; }

        public Int32? U_TaskCode { get; set; }

        public Int32? U_CheckpointCode { get; set; }

        public CylaLia.AppEngine.MI360.Objects.StarredType? U_Type { get; set; }
        public string U_User { get; set; }


        /// <summary>
        /// Copies the fields only one level deep, so referenced objects are shared with the
        /// original.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Gives the same shallow copy already typed as Starred.
        /// </summary>
        public new Starred Clone()
        {
            return (Starred)this.MemberwiseClone();
        }
    }
}
