using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Stage cursor of a production order. StageID and RequiredDays are get-only. The start and end
    /// dates are separate setters, and nothing here orders them.
    /// </summary>
    [SAP]
    public interface ProductionOrders_Stages : IBaseSap, IDisposable
    {
        #region Properties
        /// <summary>
        /// Count
        /// </summary>
        int Count { get; }

        /// <summary>
        /// DocEntry
        /// </summary>
        int DocEntry { get; }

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
        /// StartDate
        /// </summary>
        System.DateTime StartDate { get; set; }

        /// <summary>
        /// EndDate
        /// </summary>
        System.DateTime EndDate { get; set; }

        /// <summary>
        /// RequiredDays
        /// </summary>
        double RequiredDays { get; }

        /// <summary>
        /// WaitingDays
        /// </summary>
        double WaitingDays { get; set; }

        /// <summary>
        /// CalculationProportion
        /// </summary>
        double CalculationProportion { get; set; }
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
