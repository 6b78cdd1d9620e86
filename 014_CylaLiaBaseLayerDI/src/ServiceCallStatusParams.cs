using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This is the key object that the status service takes for get and delete calls. StatusId is
    /// settable here, unlike on ServiceCallStatus, because it selects the record. Name is read-only
    /// and only echoes the record.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to set service call status parameters.
    public interface ServiceCallStatusParams : IDisposable, IBaseSap
    {
        //Returns or sets the status ID of the service call status.
        Int32 StatusId { get;  set; }

        //Returns the name of the service call status.
        String Name { get; }

        //Writes the current service call status parameters to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the current service call status object.
        String ToXMLString();

        //Returns the schema of the current service call status XML.
        String GetXMLSchema();

        //Fills in the service call status parameters object with an XML representation of this object from an XML file.
        void FromXMLFile(String bstrFileName);

        //Fills in the service call status parameters object with an XML representation of this object from an  XML string.
        void FromXMLString(String bstrXML);
    }
}
