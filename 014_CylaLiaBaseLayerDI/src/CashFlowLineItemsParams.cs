#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The IBO CashFlowLineItemsParams defines a collection of the IBO CashFlowLineItemParams.
    /// </summary>
    [SAP]
    public interface CashFlowLineItemsParams : IDisposable, IBaseSap
    {
        //Retrieves the number of items that are associated with the object.
        int Count { get; }
        //Retrieves an enumerator interface that you can use to iterate through the object.
        IEnumerator GetEnumerator();
        //Sets the index to a specific CashFlowLineItemParams IBO
        CashFlowLineItemParams Item(object vtIndex);
        //Adds an CashFlowLineItemParams IBO
        CashFlowLineItemParams Add();
        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
    }
}
