/*
 * Carries only a Guid string plus XML read and write methods. The bookmark tile service's Get and
 * Delete take an object of this type.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientBookmarkTileParams : System.IDisposable, IBaseSap
    {
        
        string Guid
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
