using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Actions.CreatePickOrderForMaintenanceIssue
{
    /// <summary>
    /// Builds a pick order from one or more maintenance orders added through
    /// AddMaintenanceOrderDocEntry before DoAction runs.
    /// </summary>
    internal interface ICreatePickOrderForMaintenanceIssue : IPFAction
    {
        void AddMaintenanceOrderDocEntry(int DocEntry);
        /// <summary>
        /// Fills the pick order passed by reference.
        /// </summary>
        void DoAction(ref IPickOrder PorderDoc);

        /// <summary>
        /// Pickorder and lst can be null
        /// </summary>
        object DoAction(ref IPickOrder PorderDoc, Dictionary<int, List<int>> lst);

        /// <summary>
        /// lst can be null
        /// </summary>
        object DoAction(Dictionary<int, List<int>> lst);

        /// <summary>
        /// PickOrder or draft(log)
        /// </summary>
        OutputType Return_type { get; set; }
    }

    /// <summary>
    /// Draft produces a log or preview instead of saving a pick order.
    /// </summary>
    public enum OutputType { Draft, PickOrder }

    /// <summary>
    /// Internal side of the maintenance pick order action, which adds the Rework flag.
    /// </summary>
    internal interface ICreatePickOrderForMaintenanceIssueInternal
    {
        /// <summary>
        /// Boolean dependent on PFSettings UDT
        ///  true – picking rework allowed/false – not allowed
        /// </summary>
        bool Rework { get; set; }
        void AddMaintenanceOrderDocEntry(int DocEntry);
        /// <summary>
        /// PickOrder or draft(log)
        /// </summary>
        OutputType Return_type { get; set; }

        void DoAction(ref IPickOrder PorderDoc);

        /// <summary>
        /// Pickorder and lst can be null
        /// </summary>
        object DoAction(ref IPickOrder PorderDoc, Dictionary<int, List<int>> lst);

        /// <summary>
        /// lst can be null
        /// </summary>
        object DoAction(Dictionary<int, List<int>> lst);
    }
}
