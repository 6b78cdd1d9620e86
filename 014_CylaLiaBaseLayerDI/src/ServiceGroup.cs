using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// AbsEntry is read-only, and ServiceGroupCode is the editable code. The XML methods load and
    /// save this object only, as described by GetXMLSchema.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to access service group information.
    public interface ServiceGroup : IDisposable, IBaseSap
    {
        //(Read-only) Returns the absolute ID of the service group object.
        Int32 AbsEntry { get; }

        //Returns or sets the code of the service group object.
        String ServiceGroupCode { get; set; }

        //Returns or sets the description of the service group object.
        String Description { get; set; }

        //Writes the contents of a ServiceGroup object to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the contents of a ServiceGroup object.
        String ToXMLString();

        //Returns the XML schema of the ServiceGroup object.
        String GetXMLSchema();

        //Saves the contents of the ServiceGroup object from an XML file.
        void FromXMLFile(String bstrFileName);

        //Saves the contents of the ServiceGroup object from an XML string.
        void FromXMLString(String bstrXML);
    }
}
