#pragma warning disable 1591
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The CockpitsServiceDataInterfaces Enum defines the name of the cockpit data interface
    /// </summary>
    public enum CockpitsServiceDataInterfaces
    {
        //Cockpit params
        csCockpit,
        //Collection of cockpits params.
        csCockpitsParams,
        //Cockpit search Params.
        csCockpitParams
    }

    /// <summary>
    /// Manages cockpits; records are keyed by the AbsEntry in CockpitParams.
    /// </summary>
    [SAP]
    public interface CockpitsService : IDisposable, IBaseSap
    {
        /// <summary>
        /// The GetDataInterface method Returns the specified interface object using its name.
        /// </summary>
        /// <param name="enumMSDI">The data interface being searched for</param>
        /// <returns>IBO</returns>
        object GetDataInterface(CockpitsServiceDataInterfaces enumMSDI);

        /// <summary>
        /// The GetDataInterfaceFromXMLFile method 
        /// </summary>
        /// <param name="bstrFileName">Takes the absolute Filepath of the .xml file which declares the ietm to add.</param>
        /// <returns>IDataInterface</returns>
        object GetDataInterfaceFromXMLFile(string bstrFileName);

        /// <summary>
        /// The GetDataInterfaceFromXMLString method.
        /// </summary>
        /// <param name="bstrXMLString">Takes a XML string of the command message which declares the new object.</param>
        /// <returns>IDataInterface</returns>
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        /// <summary>
        /// GetCockpit method returns an existing cockpit using the CockpitParams.
        /// </summary>
        /// <param name="pICockpitParams">The cockpit Params.</param>
        /// <returns>A Cockpit object.</returns>
        Cockpit GetCockpit(CockpitParams pICockpitParams);

        /// <summary>
        /// AddCockpit method adds a new row to the cockpit table.
        /// </summary>
        /// <param name="pICockpit">Cockpit Object</param>
        /// <returns>CockpitParams objects.</returns>
        CockpitParams AddCockpit(Cockpit pICockpit);

        /// <summary>
        /// UpdateCockpit updates a row in the cockpit table.
        /// </summary>
        /// <param name="pICockpit">Cockpit Object.</param>
        void UpdateCockpit(Cockpit pICockpit);

        /// <summary>
        /// DeleteCockpit method deletes a row from the cockpit table.
        /// </summary>
        /// <param name="pICockpitParams">Cockpit Parms.</param>
        void DeleteCockpit(CockpitParams pICockpitParams);

        /// <summary>
        /// GetCockpitList method returns the list of valid cockpits.
        /// </summary>
        /// <returns>CockpitParams objects.</returns>
        CockpitsParams GetCockpitList();

        /// <summary>
        /// Publishes a cockpit to all users who have been authorized to use it.
        /// </summary>
        /// <param name="pICockpit">Cockpit object.</param>
        void PublishCockpit(Cockpit pICockpit);

        /// <summary>
        /// The GetUserCockpitList method returns the list of cockpits currently available to the current user.
        /// </summary>
        /// <returns>Collection of CockpitsParams objects.</returns>
        CockpitsParams GetUserCockpitList();

        /// <summary>
        /// The GetTemplateCockpitList Returns the list of cockpit templates.
        /// </summary>
        /// <returns>CockpitsParams objects. </returns>
        CockpitsParams GetTemplateCockpitList();
    }
}
