/*
 * Holds one saved list-view filter: a Guid, an int UserID, TableName and FilterName strings, and a
 * read-only collection of conditions. It can be read from and written to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientListviewFilter : System.IDisposable, IBaseSap
    {
        
        string Guid
        {
            get;
            set;
        }
        
        int UserID
        {
            get;
            set;
        }
        
        string TableName
        {
            get;
            set;
        }
        
        string FilterName
        {
            get;
            set;
        }
        
        /// <summary>
        /// Conditions are changed through the collection's own Add and Remove, since this property
        /// cannot be assigned.
        /// </summary>
        CylaLia.BaseLayer.DI.WebClientListviewFilterConditions WebClientListviewFilterConditions
        {
            get;
        }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
