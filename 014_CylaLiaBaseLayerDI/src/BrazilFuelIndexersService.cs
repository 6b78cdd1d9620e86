/*
 * Declares fuel indexer operations shaped like the beverage service. Add returns the params of a
 * full indexer, Get and Delete take params, GetList takes nothing, and data interfaces come back
 * as object.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilFuelIndexersService : IBaseSap, System.IDisposable
    {
        new object GetDataInterface(BrazilFuelIndexersServiceDataInterfaces enumMSDI);
        new object GetDataInterfaceFromXMLFile(string bstrFileName);
        new object GetDataInterfaceFromXMLString(string bstrXMLString);

        BrazilFuelIndexerParams Add(BrazilFuelIndexer pIBrazilFuelIndexer);
        void Delete(BrazilFuelIndexerParams pIBrazilFuelIndexerParams);
        BrazilFuelIndexer Get(BrazilFuelIndexerParams pIBrazilFuelIndexerParams);
        BrazilFuelIndexersParams GetList();
    }
}
