/*
 * The list of IntegrationPackageParams that IntegrationPackagesConfigureService.GetList returns,
 * with Count, enumeration, Item by object index, Add and XML export.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface IntegrationPackagesParams : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.IntegrationPackageParams Item(object vtIndex);


        DI.IntegrationPackageParams Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
    }
}
