/*
 * An internal lead-time row contained in ScanarioItems.ItemsVendorInternalLeadTimes, which
 * identifies a vendor by code plus address. Here U_ILeadTime is an int?, while the item-level
 * U_ILeadTime is a string. Rows are keyed by U_LineNum.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
    public class ScenarioItemsInternalVendorLeadTimes : AppEngineUdo, ICloneable
    {
        public string U_CardCode { get; set; }

        public string U_Address { get; set; }

        public YesNoType? U_CustILeadTime { get; set; }

        public int? U_ILeadTime { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }
        object ICloneable.Clone()
        {
            return (ScenarioItemsInternalVendorLeadTimes)this.MemberwiseClone();
        }

        public ScenarioItemsInternalVendorLeadTimes Clone()
        {
            return (ScenarioItemsInternalVendorLeadTimes)this.MemberwiseClone();
        }
    }
}
