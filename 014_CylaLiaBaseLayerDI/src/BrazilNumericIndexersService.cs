/*
 * Declares numeric indexer operations. Add returns the params for a full indexer, Get and Delete
 * take params, and GetIndexerTypeList takes a params object and returns a
 * BrazilNumericIndexersParams. The three GetDataInterface methods return object, so callers must
 * cast the result.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilNumericIndexersService : IBaseSap, System.IDisposable
    {
        new object GetDataInterface(BrazilNumericIndexersServiceDataInterfaces enumMSDI);
        new object GetDataInterfaceFromXMLFile(string bstrFileName);
        new object GetDataInterfaceFromXMLString(string bstrXMLString);

        BrazilNumericIndexerParams Add(BrazilNumericIndexer pIBrazilNumericIndexer);
        void Delete(BrazilNumericIndexerParams pIBrazilNumericIndexerParams);
        BrazilNumericIndexer Get(BrazilNumericIndexerParams pIBrazilNumericIndexerParams);
        BrazilNumericIndexersParams GetIndexerTypeList(BrazilNumericIndexerParams pIBrazilNumericIndexerParams);
    }
}
