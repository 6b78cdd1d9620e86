/*
 * Declares the service for landed-cost documents. AddLandedCost takes a LandedCost and returns a
 * LandedCostParams, and GetLandedCost, CloseLandedCost and CancelLandedCost take that params type.
 * UpdateLandedCost takes the whole document, and GetLandedCostList returns a LandedCostsParams
 * collection.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLandedCostsService
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLandedCostsService", Version = "2.0")]
    public interface LandedCostsService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns object, so the caller must cast it; the enum picks one of three values, from 0
        /// to 2.
        /// </summary>
        object GetDataInterface(LandedCostsServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        LandedCostParams AddLandedCost(LandedCost pILandedCost);
        void UpdateLandedCost(LandedCost pILandedCost);
        LandedCost GetLandedCost(LandedCostParams pILandedCostParams);
        LandedCostsParams GetLandedCostList();
        void CloseLandedCost(LandedCostParams pILandedCostParams);
        void CancelLandedCost(LandedCostParams pILandedCostParams);
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.CoreLandedCostsServiceDataInterfaces
    /// </summary>
    public enum LandedCostsServiceDataInterfaces
    {
        lcsLandedCost = 0,
        lcsLandedCostsParams = 1,
        lcsLandedCostParams = 2,
    }

}
