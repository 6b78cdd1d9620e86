/*
 * Credit line service with lookups only: GetCreditLine fetches one line by a CreditLineParams key,
 * and GetValidCreditLineList returns such keys; there is no add, update or delete.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface CreditLinesService : IDisposable, IBaseSap
    {

        object GetDataInterface(CreditLinesServiceDataInterfaces enumMSDI);
        object GetDataInterfaceFromXMLFile(String bstrFileName);
        object GetDataInterfaceFromXMLString(String bstrXMLString);
        CreditLine GetCreditLine(CreditLineParams pICreditLineParams);
        CreditLinesParams GetValidCreditLineList();
    }
}
