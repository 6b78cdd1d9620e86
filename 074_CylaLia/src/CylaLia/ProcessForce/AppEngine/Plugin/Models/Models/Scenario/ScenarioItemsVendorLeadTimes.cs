/*
 * A vendor lead-time row contained in ScanarioItems.ItemsVendorLeadTimes. It holds a vendor code
 * and address, a transport code, YesNoType? flags and the lead time. U_Priority is read-only, and
 * rows are keyed by U_LineNum.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class ScenarioItemsVendorLeadTimes : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public int U_Priority { get; set; }

        public string U_CardCode { get; set; }

        public YesNoType? U_CustomRule { get; set; }
                
        public int? U_TrnspCode { get; set; }

        public string U_Address { get; set; }

        public YesNoType? U_Active { get; set; }

        public YesNoType? U_Add { get; set; }

        /// <summary>
        /// An int cannot be null, so an omitted lead time arrives as 0. Required only tests for
        /// null, so it lets that 0 through.
        /// </summary>
        [Required]
        public int U_LeadTime { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        object ICloneable.Clone()
        {
            return (ScenarioItemsVendorLeadTimes)this.MemberwiseClone();
        }

        public ScenarioItemsVendorLeadTimes Clone()
        {
            return (ScenarioItemsVendorLeadTimes)this.MemberwiseClone();
        }
    }
}
