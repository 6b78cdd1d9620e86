/*
 * Carries a preference's Guid plus XML read and write methods. The preference service's Get and
 * Delete take it.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientPreferenceParams : System.IDisposable, IBaseSap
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
