/*
 * Key object pairing an int User with a FormID string, with XML export and loading through
 * FromXMLFile or FromXMLString.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface ColumnsPreferencesParams : IDisposable, IBaseSap
    {
        int User { get; set; }
        String FormID { get; set; }
        void ToXMLFile(String bstrFileName);
        String ToXMLString();
        String GetXMLSchema();
        void FromXMLFile(String bstrFileName);
        void FromXMLString(String bstrXML);
    }
}
