/*
 * The Authorities list of a GovPayCode: indexable, enumerable GovPayCodeAuthority rows with Count,
 * Add, XML export, and Remove by the same object index that Item takes.
 */
using System;
using System.Collections;
using System.Reflection.Emit;
using JetBrains.Annotations;


namespace CylaLia.BaseLayer.DI
{
    [SAP]
    [PublicAPI]
    public partial interface GovPayCodeAuthorities : System.IDisposable, IBaseSap
    {
        int Count { get; }

        System.Collections.IEnumerator GetEnumerator();

        DI.GovPayCodeAuthority Item(object vtIndex);


        DI.GovPayCodeAuthority Add();

        void ToXMLFile(string bstrFileName);
        string ToXMLString();
        string GetXMLSchema();
        void Remove(object vtIndex);
    }
}
