/*
 * The list of IndiaSacCodeParams that IndiaSacCodeService.GetList returns, with Count,
 * enumeration, Item by object index, Add and XML export.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface IndiaSacCodeParamsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.IndiaSacCodeParams Item(object vtIndex);


        DI.IndiaSacCodeParams Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
