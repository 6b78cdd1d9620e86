/*
 * Declares the totalizer list held by a daily summary; unlike the work order collection it also
 * has Remove, which takes the same object-typed index as Item.
 */
using System;
using System.Collections;
namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface POSTotalizerCollection : IDisposable, IBaseSap
    {
        int Count { get; }
        IEnumerator GetEnumerator();
        POSTotalizer Item(object vtIndex);
        POSTotalizer Add();
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);

    }
}
