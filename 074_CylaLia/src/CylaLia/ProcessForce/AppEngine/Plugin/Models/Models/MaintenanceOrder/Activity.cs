/*
 * Holds one activity line as string fields keyed by the integer U_LineNum, and offers a typed
 * Clone beside the ICloneable one; both make the same shallow copy.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintenanceOrder
{
    public class Activity : CylaLia.AppEngine.Base.Infrastructure.Controllers.AppEngineUdo, ICloneable
    {
        public string U_ActivityId { get; set; }
        public string U_CardCode { get; set; }
        public string U_ActionType { get; set; }
        public string U_ContactType { get; set; }
        public string U_ContactSubject { get; set; }
        public string U_Priority { get; set; }
        public string U_Details { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return this.MemberwiseClone();
        }
        /// <summary>
        /// Returns the copy already typed as Activity, so callers need no cast.
        /// </summary>
        public Activity Clone()
        {
            return (Activity)this.MemberwiseClone();
        }
    }
}
