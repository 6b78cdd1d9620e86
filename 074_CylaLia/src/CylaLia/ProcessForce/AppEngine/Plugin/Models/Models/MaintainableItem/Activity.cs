/*
 * Holds one activity line of a maintainable item: text fields for the card, action, contact,
 * priority and details, keyed by a read-only line number.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.MaintainableItem
{
	public class Activity : AppEngineUdo, System.ICloneable
	{
        public string U_ActivityId { get; set; }
        public string U_CardCode { get; set; }
        public string U_ActionType { get; set; }
        public string U_ContactType { get; set; }
        public string U_ContactSubject { get; set; }
        public string U_Priority { get; set; }
        public string U_Details { get; set; }
        [ReadOnly(true), Key]
        public int U_LineNum { get; set; }


        /// <summary>
        /// The explicit interface version returns the same shallow member-wise copy as the typed
        /// Clone below.
        /// </summary>
        object System.ICloneable.Clone() => (Activity)this.MemberwiseClone();
        public Activity Clone() => (Activity)this.MemberwiseClone();
    }
}
