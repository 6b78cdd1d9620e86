/*
 * Declares string indexer operations. Add takes a full BrazilStringIndexer and returns its params,
 * Get and Delete take params, and GetIndexerTypeList takes a params object and returns a
 * BrazilStringIndexersParams. Data interfaces come back as object.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BrazilStringIndexersService : IBaseSap, System.IDisposable
    {

        new object GetDataInterface(BrazilStringIndexersServiceDataInterfaces enumMSDI);

        new object GetDataInterfaceFromXMLFile(string bstrFileName);
        new object GetDataInterfaceFromXMLString(string bstrXMLString);

        BrazilStringIndexerParams Add(BrazilStringIndexer pIBrazilStringIndexer);
        void Delete(BrazilStringIndexerParams pIBrazilStringIndexerParams);
        BrazilStringIndexer Get(BrazilStringIndexerParams pIBrazilStringIndexerParams);
        BrazilStringIndexersParams GetIndexerTypeList(BrazilStringIndexerParams pIBrazilStringIndexerParams);
    }
}
