/*
 * Collection of LandedCost_CostLine reached through LandedCost.LandedCost_CostLines, with Count,
 * Item taking an object index, Add and enumeration, but with no Remove, unlike
 * LandedCost_ItemLines.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLandedCost_CostLines
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLandedCost_CostLines", Version = "2.0")]
    public interface LandedCost_CostLines : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        LandedCost_CostLine Item(object vtIndex);
        LandedCost_CostLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

}
