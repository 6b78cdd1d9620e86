/*
 * A single dashboard card. It has the same Guid, UserID, Content and Sys members as the dashboard
 * plus a settable Version string, and it can be read from and written to XML as a file or a
 * string.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientDashboardCard : System.IDisposable, IBaseSap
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
        
        string Content
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum Sys
        {
            get;
            set;
        }
        
        string Version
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
