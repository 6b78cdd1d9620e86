/*
 * One stored preference: a Guid, an int UserID, and TableName, ColumnName and DefaultValue
 * strings. DefaultValue is text, whatever the column's own type, and the whole object can be
 * written to or read from XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientPreference : System.IDisposable, IBaseSap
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
        
        string ColumnName
        {
            get;
            set;
        }
        
        string DefaultValue
        {
            get;
            set;
        }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
