using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This is the list returned by GetServiceGroupList. Item takes an Object index or key. It
    /// serializes to XML but cannot be filled from XML.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to set the parameters of a ServiceGroup collection.
    public interface ServiceGroupsParams : IDisposable, IBaseSap
    {
        //Returns the number of ServiceGroupParams objects contained within the ServiceGroupsParams object.
        Int32 Count { get; }

        //Returns an enumerator that iterates through the ServiceGroupsParams collection.
        System.Collections.IEnumerator GetEnumerator();

        //Returns a specific ServiceGroupParams object from the ServiceGroupsParams collection by a key, index, or string.
        ServiceGroupParams Item(Object vtIndex);

        //Adds a new ServiceGroupParams object to the ServiceGroupsParams collection.
        ServiceGroupParams Add();

        //Writes the contents of the ServiceGroupsParams object to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the current ServiceGroupsParams object.
        String ToXMLString();

        //Returns the XML schema of the ServiceGroupsParams object.
        String GetXMLSchema();
    }
}
