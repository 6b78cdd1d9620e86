#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// The DataInterace CashFlowLineItem defines a CashFlowLineItem.
    /// </summary>
    [SAP]
    public interface CashFlowLineItem : IDisposable, IBaseSap
    {
        //Gets the Line Number
        int LineItemID { get; }
        //Gets the name of the Line Number Item
        string LineItemName { get; }
        //Gets whether or not the Line Number Item is active
        BoYesNoEnum ActiveLineItem { get; }
        //Gets the parent article
        int ParentArticle { get; }
        //Gets the level
        int Level { get; }
        //Gets the drawer
        int Drawer { get; }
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
