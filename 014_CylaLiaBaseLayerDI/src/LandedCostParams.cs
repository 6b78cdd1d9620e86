/*
 * Key object for one landed cost with a read-write LandedCostNumber; LandedCostsService returns it
 * from AddLandedCost and takes it in GetLandedCost, CloseLandedCost and CancelLandedCost.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLandedCostParams
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLandedCostParams", Version = "2.0")]
    public interface LandedCostParams : System.IDisposable, IBaseSap
    {
        int LandedCostNumber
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
