using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Selects which data object GetDataInterface returns; values run from 0 in this order.
    /// </summary>
    public enum ProfitCentersServiceDataInterfaces
    {
        pcsProfitCenter,
        pcsProfitCentersParams,
        pcsProfitCenterParams
    }

    /// <summary>
    /// Profit-centre service. Add returns the key of the new centre, Get and Delete take that key,
    /// and Update takes the full object. GetDataInterface returns object, and the caller casts it
    /// by enum value.
    /// </summary>
    [SAP]
    public interface ProfitCentersService : System.IDisposable, IBaseSap
    {
        #region Methods
        /// <summary>
        /// Method GetDataInterface
        /// </summary>
        object GetDataInterface(ProfitCentersServiceDataInterfaces enumMSDI);

        /// <summary>
        /// GetDataInterfaceFromXMLFile
        /// </summary>
        /// <param name="bstrFileName">
        /// Input parameter type is string
        /// </param>
        object GetDataInterfaceFromXMLFile(string bstrFileName);

        /// <summary>
        /// GetDataInterfaceFromXMLString
        /// </summary>
        /// <param name="bstrXMLString">
        /// Input parameter type is string
        /// </param>
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        /// <summary>
        /// Method AddProfitCenter
        /// </summary>
        ProfitCenterParams AddProfitCenter(ProfitCenter pIProfitCenter);

        /// <summary>
        /// Method UpdateProfitCenter
        /// </summary>
        void UpdateProfitCenter(ProfitCenter pIProfitCenter);

        /// <summary>
        /// Method DeleteProfitCenter
        /// </summary>
        void DeleteProfitCenter(ProfitCenterParams pIProfitCenterParams);

        /// <summary>
        /// Method GetProfitCenter
        /// </summary>
        ProfitCenter GetProfitCenter(ProfitCenterParams pIProfitCenterParams);

        /// <summary>
        /// Method GetProfitCenterList
        /// </summary>
        ProfitCentersParams GetProfitCenterList();
        #endregion
    }
}
