using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Stage cursor of a bill of materials. Father and StageID are get-only, while SequenceNumber
    /// is settable, so the display order can change without changing the identifier. Use
    /// SetCurrentLine below Count before reading.
    /// </summary>
    [SAP]
    public interface ProductTrees_Stages : IBaseSap, IDisposable
    {
        #region Properties
        /// <summary>
        /// Count
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Father
        /// </summary>
        string Father { get; }

        /// <summary>
        /// StageID
        /// </summary>
        int StageID { get; }

        /// <summary>
        /// SequenceNumber
        /// </summary>
        int SequenceNumber { get; set; }

        /// <summary>
        /// StageEntry
        /// </summary>
        int StageEntry { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// WaitingDays
        /// </summary>
        double WaitingDays { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Method Add
        /// </summary>
        void Add();

        /// <summary>
        /// Method Delete
        /// </summary>
        void Delete();

        /// <summary>
        /// Method SetCurrentLine
        /// </summary>
        void SetCurrentLine(int LineNum);
       
        #endregion
    }
}
