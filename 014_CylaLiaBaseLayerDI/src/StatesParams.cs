using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This is the list returned by GetStateList. Item takes an Object index or key. It serializes
    /// to XML but cannot be filled from it.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to set the parameters of a StatesParams collection.
    public interface StatesParams : IDisposable, IBaseSap
    {
        //Returns the number of StateParams objects contained within the StatesParams object.
        Int32 Count { get; }

        //Returns an enumerator that iterates through the StatesParams collection.
        System.Collections.IEnumerator GetEnumerator();

        //Returns a specific StateParams object from the StatesParams collection by a key, index, or string.
        StateParams Item(Object vtIndex);

        //Adds a new StateParams object to the StatesParams collection.
        StateParams Add();

        //Writes the contents of the StatesParams object to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the contents of a StatesParams object.
        String ToXMLString();

        //Returns the XML schema of the StatesParams object.
        String GetXMLSchema();
    }
}
