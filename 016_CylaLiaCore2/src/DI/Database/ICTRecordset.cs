using System;
using System.Linq;

namespace CylaLia.Core2.DI.Database
{
    /// <summary>
    /// <para>CylaLia database recordset is the main container for any returned from database queries.</para>
    /// </summary>
    /// <remarks>
    /// <para><b>IMPORTANT INFORMATION: ICTRecordset implements IDisposable. Do not forget about releasing memory of object.</b></para>
    /// </remarks>
    public interface ICTRecordset:IDisposable
    {
        /// <summary>
        /// <para>Returns record count for current query</para>
        /// </summary>
        int RecordCount { get; }
        /// <summary>
        /// <para>Returns CylaLia structure for queried fields -- comparable to SAPBobsCOM.Fields</para>
        /// </summary>
        ICTFields Fields { get; }
        /// <summary>
        /// <para>Returns query data as XMLDocument</para>
        /// </summary>
        /// <returns>XML representation of data</returns>
        string GetAsXML();
        /// <summary>
        /// <para>Makes Query for database</para>
        /// </summary>
        /// <param name="Query">SQL query string</param>
        void DoQuery(string Query);

        /// <summary>
        /// Moving the cursor changes which record Fields shows.
        /// </summary>
        void MoveFirst();

        void MoveLast();

        void MoveNext();

        void MovePrevious();

        /// <summary>
        /// BoF is true before the first record and EoF after the last; loops should check EoF
        /// before reading.
        /// </summary>
        bool BoF { get; }

        /// <summary>
        /// With an empty result, EoF is true straight after DoQuery.
        /// </summary>
        bool EoF { get; }
    }
}
