/*
 * Holds per-item settings within a scenario. Most values come in pairs: a YesNoType? U_Cust...
 * flag stands next to a matching value, such as U_CustLeadTime with U_LeadTime. Two contained
 * lists hold vendor lead-time rows and internal lead-time rows. Clone is shallow, so the clone
 * shares both lists with the original.
 */
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Scenario
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;

    using CylaLia.AppEngine.Base.Infrastructure.Controllers;
    using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;

    public class ScanarioItems : AppEngineUdo, ICloneable
    {
        public string U_ItemCode { get; set; }

        public string U_Revision { get; set; }

        /// <summary>
        /// Null on these YesNoType? fields means no value was sent, which is distinct from an
        /// explicit no.
        /// </summary>
        public YesNoType? U_Selected { get; set; }

        public YesNoType? U_CustPrcrMethod { get; set; }

        public string U_ProcurementMethod { get; set; }

        public YesNoType? U_CustComponentWH { get; set; }

        public string U_ComponentWH { get; set; }

        public YesNoType? U_CustOrderMultiple { get; set; }

        public double? U_OrderMultiple { get; set; }

        public YesNoType? U_CustMinOrderQty { get; set; }

        public double? U_MinOrderQty { get; set; }

        public YesNoType? U_CustMaxOrderQty { get; set; }

        public double? U_MaxOrderQty { get; set; }

        public YesNoType? U_CustLeadTime { get; set; }

        public int? U_LeadTime { get; set; }

        public YesNoType? U_CustILeadTime { get; set; }

        public string U_ILeadTime { get; set; }

        public YesNoType? U_CustILeadTimeScope { get; set; }

        public string U_ILeadTimeScope { get; set; }

        /// <summary>
        /// This is the only enum setting here that has no U_Cust... companion flag.
        /// </summary>
        public MRPVendorSelectionStrategy? U_VendorSelectionStrategy { get; set; }

        public YesNoType? U_CustCardCode { get; set; }

        public string U_CardCode { get; set; }

        public YesNoType? U_CustOrderInterval { get; set; }

        public int? U_OrderInterval { get; set; }

        /// <summary>
        /// Each item row is identified by its line number. It is marked read-only, so editors are
        /// not expected to change it.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        [Microsoft.AspNet.OData.Builder.Contained]
        public List<ScenarioItemsVendorLeadTimes> ItemsVendorLeadTimes { get; set; }
        
        /// <summary>
        /// The property name orders its words as VendorInternal while its type says InternalVendor;
        /// OData clients see the property name.
        /// </summary>
        [Microsoft.AspNet.OData.Builder.Contained]
        public List<ScenarioItemsInternalVendorLeadTimes> ItemsVendorInternalLeadTimes { get; set; }
        object ICloneable.Clone()
        {
            return (ScanarioItems)this.MemberwiseClone();
        }

        public ScanarioItems Clone()
        {
            return (ScanarioItems)this.MemberwiseClone();
        }
    }
}
