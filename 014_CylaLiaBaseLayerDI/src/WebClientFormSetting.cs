/*
 * Holds one form's settings: a Guid, a FormID string, an int UserID and a read-only list of
 * setting items, all of which can be serialised to and from XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientFormSetting : System.IDisposable, IBaseSap
    {
        
        string Guid
        {
            get;
            set;
        }
        
        string FormID
        {
            get;
            set;
        }
        
        int UserID
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.WebClientFormSettingItems WebClientFormSettingItems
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
