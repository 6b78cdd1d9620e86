/*
 * Declares a bin location field definition whose key, type, number and default name are read-only.
 * Only Name and Activated can be changed.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface BinLocationField : System.IDisposable, IBaseSap
    {
        int AbsEntry { get; }

        BinLocationFieldTypeEnum FieldType { get; }

        int FieldNumber { get; }

        string Name { get; set; }

        BoYesNoEnum Activated { get; set; }

        string DefaultFieldName { get; }

        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();    
        
        void FromXMLFile(string bstrFileName);
        
        void FromXMLString(string bstrXML);
    }
}
