using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PickOrder;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Actions.CreatePickOrderForProductionIssue
{
    /// <summary>
    /// Builds a pick order for a production issue from the manufacturing orders added through
    /// AddMORDocEntry.
    /// </summary>
    public interface ICreatePickOrderForProductionIssue : IPFAction
    {
        void AddMORDocEntry(int DocEntry);

        /// <summary>
        /// Keys of lst are order DocEntries and values are line numbers to include; lst may be
        /// null.
        /// </summary>
        object DoAction(Dictionary<int, List<int>> lst);
        
        /// <summary>
        /// Boolean dependent on PFSettings UDT
        ///  true – picking rework allowed/false – not allowed
        /// </summary>
        bool Rework { get; set; }
        
        /// <summary>
        /// PickOrder or draft(log)
        /// </summary>
        OutputType Return_type { get; set; }

        /// <summary>
        /// Selects whether picking is grouped by item or by operation.
        /// </summary>
        IssueBy IssueType { get; set; }
    }

    /// <summary>
    /// Declared separately from the maintenance OutputType in its own namespace, so the two enums
    /// are distinct types despite having the same members.
    /// </summary>
    public enum OutputType { Draft, PickOrder }
    public enum IssueBy { Items, Operations }

    /// <summary>
    /// Internal side of the production pick order action, adding overloads that fill a pick order
    /// passed by reference.
    /// </summary>
    internal interface ICreatePickOrderForProductionIssueInternal
    {
        /// <summary>
        /// Boolean dependent on PFSettings UDT
        ///  true – picking rework allowed/false – not allowed
        /// </summary>
        bool Rework { get; set; }
        void AddMORDocEntry(int DocEntry);
        /// <summary>
        /// PickOrder or draft(log)
        /// </summary>
        OutputType Return_type { get; set; }
        IssueBy IssueType { get; set; }
        void DoAction(ref CylaLia.ProcessForce.API.Documents.PickOrder.IPickOrder PorderDoc);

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
