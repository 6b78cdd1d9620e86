/*
 * Declares beverage indexer operations. Add takes a full BrazilBeverageIndexer and returns its
 * params, Get and Delete take params, and GetList takes no argument. The three GetDataInterface
 * methods return object and are marked new.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilBeverageIndexersService : IBaseSap, System.IDisposable
    {

        new object GetDataInterface(BrazilBeverageIndexersServiceDataInterfaces enumMSDI);
        new object GetDataInterfaceFromXMLFile(string bstrFileName);
        new object GetDataInterfaceFromXMLString(string bstrXMLString);

        BrazilBeverageIndexerParams Add(BrazilBeverageIndexer pIBrazilBeverageIndexer);
        void Delete(BrazilBeverageIndexerParams pIBrazilBeverageIndexerParams);
        BrazilBeverageIndexer Get(BrazilBeverageIndexerParams pIBrazilBeverageIndexerParams);
        BrazilBeverageIndexersParams GetList();
    }
}
