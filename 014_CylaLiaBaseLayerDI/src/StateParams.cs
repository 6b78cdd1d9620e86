using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The key needs both Code and Country set, since both are writable here. Name is read-only and
    /// only echoes the record.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to set or retrieve parameters of a State object.
    public interface StateParams : IDisposable, IBaseSap
    {
        //Returns or sets the code of the state.
        String Code { get; set; }

        //Returns or sets the country code of the state.
        String Country { get; set; }

        //Returns the name of the state.
        String Name { get; }

        //Writes the contents of a StateParams object to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the contents of a StateParams object.
        String ToXMLString();

        //Returns the XML schema of the StateParams object.
        String GetXMLSchema();

        //Saves the contents of the StateParams object from an XML file.
        void FromXMLFile(String bstrFileName);

        //Saves the conetnts of the StateParams object from an XML string.
        void FromXMLString(String bstrXML);
    }
}
