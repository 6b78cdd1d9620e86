/*
 * Holds one user row of the header's MultipleCountersUsers list, keyed by U_LineNum, with a string
 * U_Deleted flag and shallow cloning.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;

namespace CylaLia.WMS.AppEngine.Plugin.Models.Models.Header
{
    public class InventoryCountingMultipleCounters : AppEngineUdo, ICloneable
    {

        public string U_UserCode { get; set; }
        public string U_Deleted { get; set; }

        /// <summary>
        /// This is a read-only key, and an unset instance carries 0 because the int is not
        /// nullable.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (InventoryCountingMultipleCounters)this.MemberwiseClone();
        }
        public InventoryCountingMultipleCounters Clone() { return (InventoryCountingMultipleCounters)this.MemberwiseClone(); }
    }
}
