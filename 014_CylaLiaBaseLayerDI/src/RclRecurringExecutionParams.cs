/*
 * Options for running recurring transactions. OnError holds one of the two handling codes below.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RclRecurringExecutionParams : IDisposable, IBaseSap
    {
        #region Properties
        RclRecurringExecutionHandlingEnum OnError { get; set; }
        #endregion

        #region Methods
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        #endregion

    }
    #endregion

    #region Enums

    /// <summary>
    /// Values start at 1, so a zeroed or default value of this enum is 0 and matches neither named
    /// member.
    /// </summary>
    public enum RclRecurringExecutionHandlingEnum : int
    {
        rehStopOnError = 1,
        rehSkipTransaction = 2,
    }
    #endregion

}
