/*
 * One recent-activity record. It has string members for Guid, AppId, AppType, Title, Url,
 * UsageArray and RecentDay, a Timestamp kept as a string, and int Count and UserID values, all
 * settable. The record round-trips through XML files or strings.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientRecentActivity : System.IDisposable, IBaseSap
    {
        
        string Guid
        {
            get;
            set;
        }
        
        string AppId
        {
            get;
            set;
        }
        
        string AppType
        {
            get;
            set;
        }
        
        /// <summary>
        /// Count here is a settable int on a single record, unlike the getter-only Count on the
        /// collection interfaces.
        /// </summary>
        int Count
        {
            get;
            set;
        }
        
        /// <summary>
        /// Timestamp is a string, not DateTime, so this interface does not parse or check its
        /// format.
        /// </summary>
        string Timestamp
        {
            get;
            set;
        }
        
        string Title
        {
            get;
            set;
        }
        
        string Url
        {
            get;
            set;
        }
        
        string UsageArray
        {
            get;
            set;
        }
        
        int UserID
        {
            get;
            set;
        }
        
        string RecentDay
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
