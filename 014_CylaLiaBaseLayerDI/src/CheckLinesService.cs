#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Only the params types are listed; a CheckLine comes from GetCheckLine.
    /// </summary>
    public enum CheckLinesServiceDataInterfaces
    {
        clsCheckLinesParams,
        clsCheckLineParams
    }

    /// <summary>
    /// The CheckLinesService object fetches from the back-end vendor and customer checks and used for payment deposit purposes. 
    /// </summary>
    [SAP]
    public interface CheckLinesService : IDisposable, IBaseSap
    {
        /// <summary>
        /// Cast the returned object to the type named by the enum value.
        /// </summary>
        object GetDataInterface(CheckLinesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        /// <summary>
        /// The XML must match the schema of the requested interface.
        /// </summary>
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        //Returns a CheckLine using the properties defined in the CheckLineParams.
        CheckLine GetCheckLine(CheckLineParams pICheckLineParams);
        //Returns the list of valid CheckLines.
        CheckLinesParams GetValidCheckLineList();
    }
}
