/*
 * Holds one resource assignment of a routing operation, keyed by U_LineNum, with its property rows
 * as a contained child list. The scheduling data falls into four phases: queue, setup, run and
 * stock. Each phase has a nullable time, a time cost, a fixed cost, a variable cost and a
 * RateType. Each phase also has a ReadOnly TimeSpan total, start and end values split into date
 * and time DateTime pairs, and a nullable actual. ReadOnly fields are non-nullable and default to
 * 0, TimeSpan.Zero or DateTime.MinValue on a new instance. Cloning is shallow, so the property
 * list is shared with the clone.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNet.OData.Builder;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrderRoutingOperationResources : AppEngineUdo, ICloneable
    {
        [ReadOnly(true)]
        public string U_MorCode { get; set; }
        [ReadOnly(true)]
        public string U_RevCode { get; set; }

        public string U_RscCode { get; set; }
        [ReadOnly(true)]
         public int U_RtgOprRscCode { get; set; }

        /// <summary>
        /// Queue phase fields. The setup, run and stock groups below follow the same order of time,
        /// time cost, fixed cost and variable cost, using the S, R and L prefixes respectively.
        /// </summary>
        public double? U_QueueTime { get; set; }

        public double? U_QTimeCost { get; set; }

        public double? U_QFixedCost { get; set; }

        public double? U_QVariableCost { get; set; }

        public double? U_SetupTime { get; set; }

        public double? U_STimeCost { get; set; }

        public double? U_SFixedCost { get; set; }

        public double? U_SVariableCost { get; set; }

        public double? U_RunTime { get; set; }

        public double? U_RTimeCost { get; set; }

        public double? U_RFixedCost { get; set; }

        public double? U_RVariableCost { get; set; }

        public double? U_StockTime { get; set; }

        public double? U_LTimeCost { get; set; }

        public double? U_LFixedCost { get; set; }

        public double? U_LVariableCost { get; set; }
        /// <summary>
        /// U_RscType is non-nullable, so it always holds some ResourceType and starts at the enum's
        /// zero value.
        /// </summary>
        [ReadOnly(true)]
         public Enums.ResourceType U_RscType { get; set; }
        public string U_MachineCode { get; set; }
        public int? U_MachineLineNum { get; set; }
        /// <summary>
        /// Each phase has its own nullable RateType, so one resource can use different rate
        /// settings for run, stock, setup and queue.
        /// </summary>
        public Enums.RateType? U_RunRate { get; set; }
        public Enums.RateType? U_StockRate { get; set; }
        public Enums.RateType? U_SetupRate { get; set; }
        public Enums.RateType? U_QueueRate { get; set; }

        public string U_Remarks { get; set; }
        public Enums.YesNoType? U_HasCycles { get; set; }
        /// <summary>
        /// U_CycleCap and U_NrOfResources are nullable and independent of U_HasCycles; no rule here
        /// links them.
        /// </summary>
        public double? U_CycleCap { get; set; }
        public int? U_NrOfResources { get; set; }
        /// <summary>
        /// The TimeSpan totals are value types marked ReadOnly and start at TimeSpan.Zero until
        /// assigned.
        /// </summary>
        [ReadOnly(true)]
         public TimeSpan U_TotalSeconds { get; set; }
        [ReadOnly(true)]
         public TimeSpan U_RunTotal { get; set; }
        [ReadOnly(true)]
         public TimeSpan U_SetupTotal { get; set; }
        [ReadOnly(true)]
         public TimeSpan U_QueueTotal { get; set; }
        [ReadOnly(true)]
         public TimeSpan U_StockTotal { get; set; }
        /// <summary>
        /// Start and end moments are split into a date property and a time property, both typed
        /// DateTime. A new instance has all sixteen set to DateTime.MinValue rather than null.
        /// </summary>
        [ReadOnly(true)]
         public DateTime U_RunStartDate { get; set; }
        [ReadOnly(true)]
         public DateTime U_RunStartTime { get; set; }
        [ReadOnly(true)]
         public DateTime U_SetupStartDate { get; set; }
        [ReadOnly(true)]
         public DateTime U_SetupStartTime { get; set; }
        [ReadOnly(true)]
         public DateTime U_QueueStartDate { get; set; }
        [ReadOnly(true)]
         public DateTime U_QueueStartTime { get; set; }
        [ReadOnly(true)]
         public DateTime U_StockStartDate { get; set; }
        [ReadOnly(true)]
         public DateTime U_StockStartTime { get; set; }
        [ReadOnly(true)]
         public DateTime U_RunEndDate { get; set; }
        [ReadOnly(true)]
         public DateTime U_RunEndTime { get; set; }
        [ReadOnly(true)]
         public DateTime U_SetupEndDate { get; set; }
        [ReadOnly(true)]
         public DateTime U_SetupEndTime { get; set; }
        [ReadOnly(true)]
         public DateTime U_QueueEndDate { get; set; }
        [ReadOnly(true)]
         public DateTime U_QueueEndTime { get; set; }
        [ReadOnly(true)]
         public DateTime U_StockEndDate { get; set; }
        [ReadOnly(true)]
         public DateTime U_StockEndTime { get; set; }
        public Enums.IssueType? U_IssueType { get; set; }
        /// <summary>
        /// U_Qty, U_PlannedQty and U_BaseRscLine are non-nullable and ReadOnly, reading 0 until
        /// set.
        /// </summary>
        [ReadOnly(true)]
         public double U_Qty { get; set; }
        [ReadOnly(true)]
         public double U_PlannedQty { get; set; }
        [ReadOnly(true)]
         public int U_BaseRscLine { get; set; }
      /// <summary>
      /// A non-nullable YesNoType, so U_Active always holds a value, while U_Freeze below can be
      /// null.
      /// </summary>
      [ReadOnly(true)]
        public Enums.YesNoType U_Active { get; set; }
         public string U_Project { get; set; }
         public string U_OcrCode { get; set; }
         public string U_OcrCode2 { get; set; }
         public string U_OcrCode3 { get; set; }
         public string U_OcrCode4 { get; set; }
         public string U_OcrCode5 { get; set; }
        public Enums.YesNoType? U_Freeze { get; set; }
        /// <summary>
        /// Nullable actuals, one per phase plus cost. Null lets a resource show that nothing was
        /// recorded, which is different from a recorded 0.
        /// </summary>
        public double? U_ActRun { get; set; }
        public double? U_ActSetup { get; set; }
        public double? U_ActQueue { get; set; }
        public double? U_ActStock { get; set; }
        public double? U_ActCost { get; set; }

        [ReadOnly(true)]
        [Key]
        public int U_LineNum { get; set; }

        /// <summary>
        /// ContainedAttribute makes these rows an OData contained navigation under this resource.
        /// Null means the list was not set.
        /// </summary>
        [ContainedAttribute]
        public List<ManufacturingOrderRoutingOperationResourceProperties> RoutingOperationResourceProperties { get; set; }

        object ICloneable.Clone()
        {
            return (ManufacturingOrderRoutingOperationResources)this.MemberwiseClone();
        }

        /// <summary>
        /// MemberwiseClone copies the RoutingOperationResourceProperties reference. Changing the
        /// rows through the clone therefore changes the source's list as well.
        /// </summary>
        public new ManufacturingOrderRoutingOperationResources Clone()
        {
            return (ManufacturingOrderRoutingOperationResources)this.MemberwiseClone();
        }

    }
}
