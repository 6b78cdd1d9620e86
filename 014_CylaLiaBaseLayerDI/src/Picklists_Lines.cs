using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Line cursor of a pick list: the properties read and write whichever line SetCurrentLine last
    /// selected, and Add appends a line. Count gives the range for SetCurrentLine.
    /// PreviouslyReleasedQuantity and PickStatus are get-only.
    /// </summary>
    [SAP]
    public interface PickLists_Lines : IDisposable, IBaseSap
    {
        #region Properties
        /// <summary>
        /// Count
        /// </summary>
        int Count { get; }

        /// <summary>
        /// UserFields
        /// </summary>
        UserFields UserFields { get; }

        /// <summary>
        /// AbsoluteEntry
        /// </summary>
        int AbsoluteEntry { get; }

        /// <summary>
        /// LineNumber
        /// </summary>
        int LineNumber { get; }

        /// <summary>
        /// OrderEntry
        /// </summary>
        int OrderEntry { get; set; }

        /// <summary>
        /// OrderRowID
        /// </summary>
        int OrderRowID { get; set; }

        /// <summary>
        /// PickedQuantity
        /// </summary>
        double PickedQuantity { get; set; }

        /// <summary>
        /// PickStatus
        /// </summary>
        BoPickStatus PickStatus { get; }

        /// <summary>
        /// ReleasedQuantity
        /// </summary>
        double ReleasedQuantity { get; set; }

        /// <summary>
        /// PreviouslyReleasedQuantity
        /// </summary>
        double PreviouslyReleasedQuantity { get; }

        /// <summary>
        /// BaseObjectType
        /// </summary>
        string BaseObjectType { get; set; }

        /// <summary>
        /// SerialNumbers
        /// </summary>
        SerialNumbers SerialNumbers { get; }

        /// <summary>
        /// BatchNumbers
        /// </summary>
        BatchNumbers BatchNumbers { get; }

        /// <summary>
        /// BinAllocations
        /// </summary>
        DocumentLinesBinAllocations BinAllocations { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        void Add();

        /// <summary>
        /// Method SetCurrentLine
        /// </summary>
        void SetCurrentLine(int LineNum);
        #endregion
    }
}
