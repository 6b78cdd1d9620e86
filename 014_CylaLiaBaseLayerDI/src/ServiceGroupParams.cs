using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// This is the key for service group get and delete calls. AbsEntry is writable to select the
    /// group, and ServiceGroupCode only echoes it.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to set or retrieve the parameters of a ServiceGroup object.
    public interface ServiceGroupParams : IDisposable, IBaseSap
    {
        //Returns or sets the absolute ID of the service group.
        Int32 AbsEntry { get;  set; }

        //Returns the code of the service group.
        String ServiceGroupCode { get; }

        //Writes the contents of a ServiceGroupParams object to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the current ServiceGroupParams object.
        String ToXMLString();

        //Returns the XML schema of the ServiceGroupParams object.
        String GetXMLSchema();

        //Saves the contents of the ServiceGroupParams object from an XML file.
        void FromXMLFile(String bstrFileName);

        //Saves the contents of the ServiceGroupParams object from an XML string.
        void FromXMLString(String bstrXML);
    }
}
