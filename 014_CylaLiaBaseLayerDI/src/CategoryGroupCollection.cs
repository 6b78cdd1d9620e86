#pragma warning disable 1591

using System;
using System.Collections;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Item and Remove take an object index; Add returns the new row for the caller to fill.
    /// </summary>
    [SAP]
    public interface CategoryGroupCollection : IDisposable, IBaseSap
    {
        //Retrieves the number of items that are associated with the object.
        int Count { get; }
        //Retrieves an enumerator interface that you can use to iterate through the object.
        IEnumerator GetEnumerator();
        //Gets the category group at the specified index.
        CategoryGroup Item(object vtIndex);
        //Adds a category group.
        CategoryGroup Add();
        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
        //Removes the values set with the Item method.
        void Remove(object vtIndex);
    }
}
