/*
 * Declares multi indexer operations. Add takes a full indexer and returns params, and Get and
 * Delete take params. Listing differs from the fuel and beverage services: GetIndexerTypeList
 * takes a params object instead of no argument.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilMultiIndexersService : IBaseSap, System.IDisposable
    {
        new object GetDataInterface(BrazilMultiIndexersServiceDataInterfaces enumMSDI);
        new object GetDataInterfaceFromXMLFile(string bstrFileName);
        new object GetDataInterfaceFromXMLString(string bstrXMLString);

        BrazilMultiIndexerParams Add(BrazilMultiIndexer pIBrazilMultiIndexer);
        void Delete(BrazilMultiIndexerParams pIBrazilMultiIndexerParams);
        BrazilMultiIndexer Get(BrazilMultiIndexerParams pIBrazilMultiIndexerParams);
        BrazilMultiIndexersParams GetIndexerTypeList(BrazilMultiIndexerParams pIBrazilMultiIndexerParams);
    }

}
