/*
 * Internal read model for a planning normalization record keyed by Code and Name and tied to a
 * base document line through U_BaseEntry and U_BaseLine. Each schedule value is stored as a
 * separate date and time pair for the run, setup, queue and stock phases, each with a start and an
 * end. The whole set appears twice, once plain and once under a To prefix. Only Code and Name have
 * setters.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.PlanningNormalization
{
    internal interface IPlanningNormalization : IUDOBean
    {
        string Code { get; set; }
        string Name { get; set; }
        int U_BaseEntry { get; }
        int U_BaseLine { get; }
        System.DateTime U_RunStartDate { get; }
        System.DateTime U_RunStartTime { get; }
        System.DateTime U_SetupStartDate { get; }
        System.DateTime U_SetupStartTime { get; }
        System.DateTime U_QueueStartDate { get; }
        System.DateTime U_QueueStartTime { get; }
        System.DateTime U_StockStartDate { get; }
        System.DateTime U_StockStartTime { get; }
        System.DateTime U_RunEndDate { get; }
        System.DateTime U_RunEndTime { get; }
        System.DateTime U_SetupEndDate { get; }
        System.DateTime U_SetupEndTime { get; }
        System.DateTime U_QueueEndDate { get; }
        System.DateTime U_QueueEndTime { get; }
        System.DateTime U_StockEndDate { get; }
        System.DateTime U_StockEndTime { get; }
        /// <summary>
        /// Second set of the same sixteen date and time values, mirroring the fields above under
        /// the To prefix.
        /// </summary>
        System.DateTime U_ToRunStartDate { get; }
        System.DateTime U_ToRunStartTime { get; }
        System.DateTime U_ToSetupStartDate { get; }
        System.DateTime U_ToSetupStartTime { get; }
        System.DateTime U_ToQueueStartDate { get; }
        System.DateTime U_ToQueueStartTime { get; }
        System.DateTime U_ToStockStartDate { get; }
        System.DateTime U_ToStockStartTime { get; }
        System.DateTime U_ToRunEndDate { get; }
        System.DateTime U_ToRunEndTime { get; }
        System.DateTime U_ToSetupEndDate { get; }
        System.DateTime U_ToSetupEndTime { get; }
        System.DateTime U_ToQueueEndDate { get; }
        System.DateTime U_ToQueueEndTime { get; }
        System.DateTime U_ToStockEndDate { get; }
        System.DateTime U_ToStockEndTime { get; }
    }
}
