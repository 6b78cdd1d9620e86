using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// A status record has three fields. StatusId is read-only, so the identity comes from the add
    /// call on ServiceCallStatusService, not from this object. The XML methods round-trip only the
    /// shape that GetXMLSchema returns.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to issue commands to service call status in SAP Business One.
    public interface ServiceCallStatus : IDisposable, IBaseSap
    {
        //Returns the status ID of the current service call status.
        Int32 StatusId { get; }

        //Returns or sets the name of the service call status.
        String Name { get; set; }

        //Returns or sets a description of the current service call status.
        String Description { get; set; }

        //Writes the current service call status to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the current service call status.
        String ToXMLString();

        //Returns the schema of the current service call status XML.
        String GetXMLSchema();

        //Fills in the service call status object with an XML representation of this object from an XML file.
        void FromXMLFile(String bstrFileName);

        //Fills in the service call status object with an XML representation of this object from an XML string.
        void FromXMLString(String bstrXML);
    }
}
