/*
 * Query cursor: DoQuery runs a query string and the Move methods step through rows whose values
 * are read from Fields. MoveNext returns nothing, so a loop tests EoF itself, unlike
 * RecordsetEx.MoveNext, which returns bool.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    #region Interfaces

    [SAP]
    public interface Recordset : IDisposable, IBaseSap
    {
        #region Properties
        Fields Fields { get; }
        bool BoF { get; }
        bool EoF { get; }
        int RecordCount { get; }
        DI.Command Command { get; }
        #endregion

        #region Methods
        void MoveNext();
        void MovePrevious();
        void DoQuery(string QueryStr);

        void SaveXML(ref string FileName);

        void MoveFirst();
        void MoveLast();
        string GetAsXML();

        void SaveToFile(string FileName);

        /// <summary>
        /// The mode comes from RecordsetXMLModeEnum, which is declared beside RecordsetEx.
        /// </summary>
        string GetFixedXML(RecordsetXMLModeEnum xmlMode);
        string GetFixedSchema();
        #endregion

    }
    #endregion

}
