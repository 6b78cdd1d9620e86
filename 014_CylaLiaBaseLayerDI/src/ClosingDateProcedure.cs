#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// All fields are read-only, so records can only be read here, not saved.
    /// </summary>
    [SAP]
    // Closing date procedure definition.
    public interface ClosingDateProcedure : IDisposable, IBaseSap
    {
        /// <summary>
        /// User fields attached to the procedure.
        /// </summary>
        UserFields UserFields { get; }

        // Hold the procedure entry number.
        int ClosingDateNum { get; }

        // Holds the closing date procedure code.
        string ClosingDateCode { get; }

        // Holds the baseline date of the procedure.
        BoClosingDateProcedureBaseDateEnum BaselineDate { get; }

        // Holds which month to add days to.
        BoClosingDateProcedureDueMonthEnum DueMonth { get; }

        // Holds number of grace months to add.
        int ExtraMonth { get; }

        // Holds number of grace days to add.
        int ExtraDay { get; }

        // Gets the data browser of the object.
        DataBrowser Browser { get; }

        // Reads a record by ID
        bool GetByKey(int ClosingDateNum);
        // Gets the object as string
        string GetAsXML();
        // Saves a xml file
        void SaveXML(ref string FileName);
        // Saves object to file
        void SaveToFile(string FileName);
    }
}
