/*
 * Only reads change history: GetChangeLog returns log entries for the given query, and
 * GetChangeLogDifferences returns field-level old and new values, each with the user and date.
 */
#pragma warning disable 1591
using System;

namespace CylaLia.BaseLayer.DI
{
    public enum ChangeLogsServiceDataInterfaces
    {
        clsGetChangeLogParams,
        clsShowDifferenceParams
    }

    [SAP]
    public interface ChangeLogsService : IDisposable, IBaseSap
    {
        /// <summary>
        /// The enum offers just the two query objects; cast the result.
        /// </summary>
        object GetDataInterface(ChangeLogsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        //Gets the changelog.
        ChangeLogsParams GetChangeLog(GetChangeLogParams pIGetChangeLogParams);
        //Gets the changelog differences.
        ChangeLogDifferencesParams GetChangeLogDifferences(ShowDifferenceParams pIShowDifferenceParams);
    }
}
