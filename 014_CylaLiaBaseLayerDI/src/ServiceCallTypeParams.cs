using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This is the key object for service call type lookups and deletes. CallTypeID is writable
    /// because it selects the record. Name is read-only.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to issue service call type parameters.
    public interface ServiceCallTypeParams : IDisposable, IBaseSap
    {
        //Returns or sets the service call type ID of the service call type.
        Int32 CallTypeID { get; set; }

        //Returns the name of the service call type.
        String Name { get; }

        //Writes the current service call types to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the current service call type object.
        String ToXMLString();

        //Returns the schema of the current service call type XML.
        String GetXMLSchema();

        //Fills in the service call type parameters object with an XML representation of this object from an XML file.
        void FromXMLFile(String bstrFileName);

        //Fills in the service call type parameters object with an XML representation of this object from an XML string.
        void FromXMLString(String bstrXML);
    }
}
