/*
 * Models an inventory counting header as an AppEngineUdo, with scalar fields, two contained child
 * lists and shallow cloning. The nullable fields keep an unset status, date or employee apart from
 * a real value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.WMS.API.BusinessObjects.InventoryCounting.Header;

namespace CylaLia.WMS.AppEngine.Plugin.Models.Models.Header
{
    public class InventoryCountingHeader : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        [Key]
        public string Code { get; set; }
        public string Name { get; set; }
        public StatusType? U_Status { get; set; }
        public DateTime? U_CountDate { get; set; }
        public DateTime? U_CountTime { get; set; }
        public string U_MultiCounters { get; set; }
        public int? U_DefaultEmployee { get; set; }
        public string U_DefEmployeeName { get; set; }
        public string U_RestrictedAccess { get; set; }
        public string U_Remarks { get; set; }

        /// <summary>
        /// ContainedAttribute makes OData treat these rows as contained in the header, so they are
        /// reached through the header rather than as their own entity set.
        /// </summary>
        [Microsoft.AspNet.OData.Builder.ContainedAttribute]
        public List<InventoryCountingItemDefinition> ItemDefinitions { get; set; }

        [Microsoft.AspNet.OData.Builder.ContainedAttribute]
        public List<InventoryCountingMultipleCounters> MultipleCountersUsers { get; set; }

        /// <summary>
        /// Both Clone overloads use MemberwiseClone, so the copy shares the same ItemDefinitions
        /// and MultipleCountersUsers list instances as the original.
        /// </summary>
        object ICloneable.Clone()
        {
            return (InventoryCountingHeader)this.MemberwiseClone();
        }
        public InventoryCountingHeader Clone() { return (InventoryCountingHeader)this.MemberwiseClone(); }
    }
}
