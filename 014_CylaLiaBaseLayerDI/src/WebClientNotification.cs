/*
 * One notification: a Guid, an int UserID, an ActivityDate typed DateTime, and ReadStatus and
 * IsDismissed as strings. It can be serialised to and from XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientNotification : System.IDisposable, IBaseSap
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
        
        System.DateTime ActivityDate
        {
            get;
            set;
        }
        
        /// <summary>
        /// ReadStatus and IsDismissed are strings rather than BoYesNoEnum, so this interface does
        /// not restrict which values they take.
        /// </summary>
        string ReadStatus
        {
            get;
            set;
        }
        
        string IsDismissed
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
