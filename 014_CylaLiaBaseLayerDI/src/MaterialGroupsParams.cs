/*
 * Collection of MaterialGroupParams returned by MaterialGroupsService.GetMaterialGroupList, with
 * Count, Item taking an object index, Add, foreach through GetEnumerator, and three XML export
 * methods.
 */
using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Soap wrapper for CylaLia.Core2.DI.ICoreMaterialGroupsParams
    /// </summary>
    [SAP("CylaLia.Core2.DI.ICoreMaterialGroupsParams", Version = "2.0")]
    public interface MaterialGroupsParams : System.IDisposable, IBaseSap
    {
        int Count
        {
            get;
        }
        IEnumerator GetEnumerator();
        MaterialGroupParams Item(object vtIndex);
        MaterialGroupParams Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }

}
