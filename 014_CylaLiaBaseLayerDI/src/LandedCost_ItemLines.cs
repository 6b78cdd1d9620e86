/*
 * Collection of LandedCost_ItemLine reached through LandedCost.LandedCost_ItemLines; besides
 * Count, Item, Add, enumeration and XML export, it has Remove, which takes the same object index
 * that Item does.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreLandedCost_ItemLines
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreLandedCost_ItemLines", Version = "2.0")]
    public interface LandedCost_ItemLines : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        LandedCost_ItemLine Item(object vtIndex);
        LandedCost_ItemLine Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }

}
