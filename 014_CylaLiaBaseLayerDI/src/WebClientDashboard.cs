/*
 * Holds one dashboard: a Guid, an int UserID, a Content string, a Sys flag typed BoYesNoEnum and a
 * cards collection. The whole object can be written to or read from XML files or strings.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientDashboard : System.IDisposable, IBaseSap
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
        
        /// <summary>
        /// The cards collection has only a getter, so cards are changed through its own Add and
        /// Remove rather than by assigning a new collection.
        /// </summary>
        CylaLia.BaseLayer.DI.WebClientDashboardCards WebClientDashboardCards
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
