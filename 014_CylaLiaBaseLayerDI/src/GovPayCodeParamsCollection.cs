/*
 * The list of GovPayCodeParams that GovPayCodesService.GetList returns, with Count, enumeration,
 * Item by object index, Add and XML export.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GovPayCodeParamsCollection : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.GovPayCodeParams Item(object vtIndex);


        DI.GovPayCodeParams Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
