/*
 * Lighter query cursor that reads values column by column; it also carries the recordset XML mode
 * and recurrence enums. GetColumnValue returns an untyped object, so the caller can use
 * GetColumnType to decide what to cast it to.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface RecordsetEx : IDisposable, IBaseSap
    {
        #region Properties
        int ColumnsCount { get; }
        bool EoF { get; }
        #endregion

        #region Methods
        void DoQuery(string QueryStr);

        BoFieldTypes GetColumnType(object Index);
        object GetColumnValue(object Index);
        /// <summary>
        /// MoveNext returns bool, so it can drive a loop directly without a separate EoF test.
        /// </summary>
        bool MoveNext();
        #endregion

    }
    #endregion

    #region Enums

    public enum RecordsetXMLModeEnum : int
    {
        rxmData = 0,
        rxmDataWithPrimaryKeys = 1,
        rxmOnlyPrimaryKeys = 2,
    }
    #endregion



    #region Enums

    /// <summary>
    /// Weekday members are offset by 3 from System.DayOfWeek. For example, Monday is 1 there and
    /// rdowMon is 4 here, and Saturday's 6 maps to rdowSat's 9.
    /// </summary>
    public enum RecurrenceDayOfWeekEnum : int
    {
        rdowDay = 0,
        rdowWeekDay = 1,
        rdowWeekendDay = 2,
        rdowSun = 3,
        rdowMon = 4,
        rdowTue = 5,
        rdowWed = 6,
        rdowThu = 7,
        rdowFri = 8,
        rdowSat = 9,
    }
    public enum RecurrencePatternEnum : int
    {
        rpNone = 0,
        rpDaily = 1,
        rpWeekly = 2,
        rpMonthly = 3,
        rpAnnually = 4,
    }
    /// <summary>
    /// First to fourth are the ordinal minus one, 0 to 3, and rssLast follows at 4.
    /// </summary>
    public enum RecurrenceSequenceSpecifierEnum : int
    {
        rssFirst = 0,
        rssSecond = 1,
        rssThird = 2,
        rssFourth = 3,
        rssLast = 4,
    }
    #endregion

}
