/*
 * One filter condition. It has a Guid, an int Order, and ColumnName, CompareExpression and Value
 * strings, and it supports the usual XML read and write methods.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientListviewFilterCondition : System.IDisposable, IBaseSap
    {
        
        string Guid
        {
            get;
            set;
        }
        
        int Order
        {
            get;
            set;
        }
        
        string ColumnName
        {
            get;
            set;
        }
        
        /// <summary>
        /// CompareExpression and Value are plain strings, so this interface neither parses them nor
        /// checks them against the column's type.
        /// </summary>
        string CompareExpression
        {
            get;
            set;
        }
        
        string Value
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
