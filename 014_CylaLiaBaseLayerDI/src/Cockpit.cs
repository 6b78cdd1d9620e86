#pragma warning disable 1591
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The Cockpit holds the cockpit file details.
    /// </summary>
    [SAP]
    public interface Cockpit : IDisposable, IBaseSap
    {
        /// <summary>
        /// Represents the document line number.
        /// </summary>
        int AbsEntry { get; } // ABS_ID

        /// <summary>
        /// Gets the cockpit ID.
        /// </summary>
        int Code { get; } // ID

        /// <summary>
        /// Gets or sets the name of the cockpit.
        /// </summary>
        string Name { get; set; } // NAME

        /// <summary>
        /// Gets or sets a description about the file (if any).
        /// </summary>
        string Description { get; set; } // DESCRIPT

        /// <summary>
        /// Gets the user who created the cockpit.
        /// </summary>
        int UserSignature { get; }

        /// <summary>
        /// Gets the date the cockpit was created.
        /// </summary>
        System.DateTime Date { get; }

        /// <summary>
        /// Gets the time when the cockpit was created. 
        /// </summary>
        System.DateTime Time { get; }

        /// <summary>
        /// Gets or sets the original creator of the cockpit file, if unknown, leave blank.
        /// </summary>
        string Manufacturer { get; set; }

        /// <summary>
        /// Gets the publisher name of the cockpit.
        /// </summary>
        string Publisher { get; }

        /// <summary>
        /// Gets the type of the cockpit.
        /// </summary>
        BoCockpitTypeEnum CockpitType { get; }


        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
        //Sets the object contents according to the XML file from which the data is loaded and according to the XSD data schema.
        void FromXMLFile(string bstrFileName);
        //Sets the object contents according to the XML string which contains the data and according to the XSD data schema.
        void FromXMLString(string bstrXML);
    }
}
