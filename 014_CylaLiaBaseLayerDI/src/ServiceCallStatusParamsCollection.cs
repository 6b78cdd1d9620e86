using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This is the list returned by GetServiceCallStatusList. Item takes an Object, so either an
    /// index or a key may be passed. Unlike the single-status objects, it has no FromXML methods,
    /// so it can be written to XML but not filled back from it.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to add service call status parameters to a service call status parameters collection.

    public interface ServiceCallStatusParamsCollection : IDisposable, IBaseSap
    {
        //Returns the number of service call status parameters in the service call status parameter collection.
        Int32 Count { get; }

        //Returns an enumerator that iterates through the service call status parameter collection.
        System.Collections.IEnumerator GetEnumerator();

        //Returns a specific status parameter object by a key, index, or string.
        ServiceCallStatusParams Item(Object vtIndex);

        //Adds a new service call status parameters to the service call status parameter collection.
        ServiceCallStatusParams Add();

        //Writes the current service call status parameter collection to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the current service call status collection.
        String ToXMLString();

        // Returns the schema of the current service call status parameter collection XML.
        String GetXMLSchema();
    }
}
