/*
 * Declares the service for SNB revaluation. Add and GetList both take a
 * MaterialRevaluationSNBParam holding an item code; Add returns one MaterialRevaluationSNBParams
 * and GetList returns a MaterialRevaluationSNBParamsCollection.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialRevaluationSNBService
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialRevaluationSNBService", Version = "2.0")]
    public interface MaterialRevaluationSNBService : System.IDisposable, IBaseSap
    {
        /// <summary>
        /// Returns object, so callers cast it; the enum's three members run from 0 to 2, with
        /// mrsnbsMaterialRevaluationSNBParam as 0.
        /// </summary>
        object GetDataInterface(MaterialRevaluationSNBServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        MaterialRevaluationSNBParams Add(MaterialRevaluationSNBParam pIMaterialRevaluationSNBParam);
        MaterialRevaluationSNBParamsCollection GetList(MaterialRevaluationSNBParam pIMaterialRevaluationSNBParam);
    }

    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.CoreMaterialRevaluationSNBServiceDataInterfaces
    /// </summary>
    public enum MaterialRevaluationSNBServiceDataInterfaces
    {
        mrsnbsMaterialRevaluationSNBParam = 0,
        mrsnbsMaterialRevaluationSNBParamsCollection = 1,
        mrsnbsMaterialRevaluationSNBParams = 2,
    }

}
