/*
 * Lookup-only service for BOE lines: apart from creating data objects, GetBOELine with a key
 * object is its only method, with no add, update, delete or list. Its data-interface enum offers
 * only the two key types.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BOELinesService : System.IDisposable, IBaseSap
    {
        object GetDataInterface(BOELinesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        BOELine GetBOELine(BOELineParams pIBOELineParams);
    }

    public enum BOELinesServiceDataInterfaces
    {
        boelsBOELinesParams = 0,
        boelsBOELineParams = 1,
    }
}
