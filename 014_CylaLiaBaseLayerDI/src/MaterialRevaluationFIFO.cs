/*
 * Declares the object that MaterialRevaluationFIFOService.GetMaterialRevaluationFIFO returns; it
 * holds only a get-only Layers collection of Layer records, plus the five XML methods.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialRevaluationFIFO
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialRevaluationFIFO", Version = "2.0")]
    public interface MaterialRevaluationFIFO : System.IDisposable, IBaseSap
    {
        Layers Layers
        {
            get;
        }

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
    }

}
