using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This is the list returned by GetServiceCallTypeList. Item accepts an Object index or key.
    /// There is no FromXML method, so it can only be serialized outward.
    /// </summary>
    [Log]
    [SAP]

    //Use this interface to use service call type parameters in the service call type parameter collection.
    public interface ServiceCallTypeParamsCollection : IDisposable, IBaseSap
    {
        //Returns the  number of service call type parameters in the service call type parameter collection.
        Int32 Count { get; }

        //Returns an enumerator that iterates through the service call type parameter collection.
        System.Collections.IEnumerator GetEnumerator();

        //Returns a specific service call type parameters object by a key, index, or string.
        ServiceCallTypeParams Item(Object vtIndex);

        //Adds a new service call type parameters to the service call type parameter collection.
        ServiceCallTypeParams Add();

        //Writes a service call type parameter collection to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents  the current service call types parameter collection.
        String ToXMLString();

        //Returns the schema of the current service call type parameter collection XML.
        String GetXMLSchema();
    }
}
