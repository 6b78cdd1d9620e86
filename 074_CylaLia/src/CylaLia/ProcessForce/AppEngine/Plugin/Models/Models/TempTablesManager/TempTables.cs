/*
 * A record with a prefix, a name, and create and delete dates, keyed by a nullable integer Code.
 * Every field this class declares is a string or a value type, so Clone's shallow copy shares none
 * of them in a way that one object can change through the other.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TempTablesManager
{
    public class TempTables : AppEngineUdo, ICloneable
    {
        #region properties
        /// <summary>
        /// Because Code is Int32?, an instance can exist with no key value at all.
        /// </summary>
        [Key]
        public Int32? Code { get; set; }

        public string Name { get; set; }

        public string U_Prefix { get; set; }

        public string U_Name { get; set; }

        public DateTime? U_CreateDate { get; set; }

        public DateTime? U_DeleteDate { get; set; }

        #endregion

        object ICloneable.Clone()
        {
            return (TempTables)MemberwiseClone();
        }

        public TempTables Clone()
        {
            return (TempTables)MemberwiseClone();
        }
    }
}
