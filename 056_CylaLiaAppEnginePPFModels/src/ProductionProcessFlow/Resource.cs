using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.AppEngine.PPF.Models.ProductionProcessFlow
{
    // Resources Class
    //
    // To map the tree of Manufacturing order, we need: 
    // + Manufacturing Order Id 
    // + Operation object: Manufacturing Order 12 Line Num (sequence of Manufactuing Order Operations)
    // + Relation object: between Operations 

    // Representation of the MOR Operations Resources
    public class Resource
    {
        /// <summary>
        /// Built from three numbers, e.g. 42, 3 and 1 give "42_3_1"; the leading "42_3" part
        /// matches the Id of the owning operation.
        /// </summary>
        public string Id
        {
            get { return string.Format("{0}_{1}_{2}", this.MORDocEntry, this.MOR12LineNum, this.MOR16LineNum); }
        }

        public int MORDocEntry { get; set; }

        public int MOR12LineNum { get; set; }

        public int MOR16LineNum { get; set; }

        public string U_RtgCode { get; set; }

        // Operation code from master data
        public int U_RtgOprCode { get; set; }

        // Resource code from master data
        public int U_RtgOprRscCode { get; set; }

        // Resource Status
        public ResourceTaskStatusEnum ResourceStatus { get; set; }

        // Manufacturing Operation Code
        public string U_OprCode { get; set; }

        // Resource Code
        public string U_RscCode { get; set; }

        // Resource Name
        public string ResourceName { get; set; }

        // Quantity of resource (machine, workplace, crew) 
        public decimal ResourceQuantity { get; set; }

        // Quantity of resource realized (machine, workplace, crew) 
        public decimal ResourceActualQuantity { get; set; }

        // compleition ratio of resource 
        public decimal ResourceCompletionRatio
        {
            get
            {
                // Actual quantity over planned quantity, e.g. 3 of 4 gives 0.75; with zero or a
                // negative planned quantity it is 0 instead of dividing. Values above 1 are not
                // capped.
                return (ResourceQuantity > 0) ? ResourceActualQuantity / ResourceQuantity : 0;
            }
        }

        // Setup periods
        public DateTime U_SetupStartDate { get; set; }

        public DateTime U_SetupStartTime { get; set; }

        public DateTime U_SetupEndDate { get; set; }

        public DateTime U_SetupEndTime { get; set; }

        // Queue periods
        public DateTime U_QueueStartDate { get; set; }

        public DateTime U_QueueStartTime { get; set; }

        public DateTime U_QueueEndDate { get; set; }

        public DateTime U_QueueEndTime { get; set; }

        // Task Run periods
        public DateTime U_RunStartDate { get; set; }

        public DateTime U_RunStartTime { get; set; }


        public DateTime U_RunEndDate { get; set; }
        public DateTime U_RunEndTime { get; set; }

        // StockQueue periods
        public DateTime U_StockStartDate { get; set; }

        public DateTime U_StockStartTime { get; set; }

        public DateTime U_StockEndDate { get; set; }

        public DateTime U_StockEndTime { get; set; }
    }

    public enum ResourceTaskStatusEnum
    {
        Pending,
        Stop,
        Pause,
        Run,
        Setup,
        DownTime,
        Finished
    }
}
