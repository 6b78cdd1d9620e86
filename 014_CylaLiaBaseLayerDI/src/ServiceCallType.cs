using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// A call type record has the same shape as ServiceCallStatus. CallTypeID is read-only and is
    /// assigned through AddServiceCallType, not set here.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to issue commands to a service call types in SAP Business One.
    public interface ServiceCallType : IDisposable, IBaseSap
    {
        //Returns the service call type ID of the current service call type.
        Int32 CallTypeID { get; }

        //Returns or sets the name of the service call type.
        String Name { get; set; }

        //Returns or sets a description of the current service call type.
        String Description { get; set; }

        //Writes the current service call type to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the current service call type.
        String ToXMLString();

        //Returns the schema of the current service call type XML.
        String GetXMLSchema();

        //Fills in the service call type object with an XML representation of this object from an XML file.
        void FromXMLFile(String bstrFileName);

        //Fills in the service call type object with an XML representation of this object from an XML string.
        void FromXMLString(String bstrXML);
    }
}
