/*
 * Collection of LandedCostParams returned by LandedCostsService.GetLandedCostList; callers read it
 * through Count, Item with an object index, or foreach.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLandedCostsParams
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLandedCostsParams", Version = "2.0")]
    public interface LandedCostsParams : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        LandedCostParams Item(object vtIndex);
        LandedCostParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

}
