/*
 * Input for MaterialRevaluationFIFOService.GetMaterialRevaluationFIFO: ItemCode, LocationType and
 * LocationCode as strings, and ShowIssuedLayers as a BoYesNoEnum. Every property has a setter, so
 * the caller can fill in all of them before the call.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialRevaluationFIFOParams
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialRevaluationFIFOParams", Version = "2.0")]
    public interface MaterialRevaluationFIFOParams : System.IDisposable, IBaseSap
    {
        string ItemCode
        {
            get; set;
        }

        string LocationType
        {
            get; set;
        }

        string LocationCode
        {
            get; set;
        }

        BoYesNoEnum ShowIssuedLayers
        {
            get; set;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
