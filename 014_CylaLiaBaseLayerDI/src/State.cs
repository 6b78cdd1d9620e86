using System;
using PostSharp.Patterns.Diagnostics;
using CylaLia.BaseLayer.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// A state is identified by Code together with Country. IsUnionTerritory and GSTCode are extra
    /// fields for India.
    /// </summary>
    [Log]
    [SAP]
    //Use this interface to access state properties.
    public interface State : IDisposable, IBaseSap
    {
        //Returns aor sets the code of the state.
        String Code { get; set; }

        //Returns or sets the country code of the state.
        String Country { get; set; }

        //Returns or sets the name of the state.
        String Name { get; set; }

        //Returns or sets the GST code of the state.
        String GSTCode { get; set; }

        //Returns or sets is the Union territory of India.
        BoYesNoEnum IsUnionTerritory { get; set; }

        //Writes the contents of a State object to an XML file.
        void ToXMLFile(String bstrFileName);

        //Returns a string that represents the contents of a State object.
        String ToXMLString();
        
        //Returns the XML schema of the State object.
        String GetXMLSchema();
        
        //Saves the contents of the State object from an XML file.
        void FromXMLFile(String bstrFileName);
        
        //Saves the contents of the State object from an XML string.
        void FromXMLString(String bstrXML);
    }
}
