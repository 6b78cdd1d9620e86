/*
 * Holds one launchpad: a Guid, an int UserID, a ThemeId string, a DisplayQuickView flag, an int
 * NotificationShowDays and a read-only collection of groups, with XML read and write methods.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientLaunchpad : System.IDisposable, IBaseSap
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
        
        string ThemeId
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum DisplayQuickView
        {
            get;
            set;
        }
        
        /// <summary>
        /// NotificationShowDays is a plain int, and this interface sets no range on it, so zero and
        /// negative values are not blocked here.
        /// </summary>
        int NotificationShowDays
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.WebClientLaunchpadGroups WebClientLaunchpadGroups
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
