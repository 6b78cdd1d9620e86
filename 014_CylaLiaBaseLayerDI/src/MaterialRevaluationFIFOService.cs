/*
 * Declares a service for FIFO layers whose one business method, GetMaterialRevaluationFIFO, takes
 * a MaterialRevaluationFIFOParams and returns a MaterialRevaluationFIFO; no method adds, updates
 * or deletes.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialRevaluationFIFOService
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialRevaluationFIFOService", Version = "2.0")]
    public interface MaterialRevaluationFIFOService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(MaterialRevaluationFIFOServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        MaterialRevaluationFIFO GetMaterialRevaluationFIFO(MaterialRevaluationFIFOParams pIMaterialRevaluationFIFOParams);
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.CoreMaterialRevaluationFIFOServiceDataInterfaces
    /// </summary>
    public enum MaterialRevaluationFIFOServiceDataInterfaces
    {
        /// <summary>
        /// Four values from 0 to 3, one more than the other services' enums, because Layers and
        /// Layer each get a member.
        /// </summary>
        mrfifosMaterialRevaluationFIFO = 0,
        mrfifosLayers = 1,
        mrfifosLayer = 2,
        mrfifosMaterialRevaluationFIFOParams = 3,
    }

}
