#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Enumeration defines the name of the CashFlowLineItems data interfaces.
    /// </summary>
    public enum CashFlowLineItemsServiceDataInterfaces
    {
        /// <summary>
        /// Order fixes the ordinal values that GetDataInterface receives.
        /// </summary>
        cflisCashFlowLineItem,
        cflisCashFlowLineItemsParams,
        cflisCashFlowLineItemParams
    }

    /// <summary>
    /// The IBO CashFlowLineItemsService is the CashFlowLineItems service object.
    /// </summary>
    [SAP]
    public interface CashFlowLineItemsService : IDisposable, IBaseSap
    {
        //The GetDataInterface method Returns the specified IBO object using its name.
        object GetDataInterface(CashFlowLineItemsServiceDataInterfaces enumMSDI);
        //The GetDataInterfaceFromXMLFile method Returns the specified IBO object using the properties defined in the XMLFile.
        object GetDataInterfaceFromXMLFile(string bstrFileName);
        //The GetDataInterfaceFromXMLString method Returns the specified IBO object using the properties defined in the XML string.
        object GetDataInterfaceFromXMLString(string bstrXMLString);
        //The GetCashFlowLineItem method Returns an existing CashFlowLineItem.
        CashFlowLineItem GetCashFlowLineItem(CashFlowLineItemParams pICashFlowLineItemParams);
        //The GetCashFlowLineItemList method Returns the list of valid CashFlowLineItems.
        CashFlowLineItemsParams GetCashFlowLineItemList();
    }
}
