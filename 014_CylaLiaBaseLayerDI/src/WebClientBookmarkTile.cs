/*
 * Describes one bookmark tile: Guid, Title, SubTitle, Info, BindType and UrlTarget, all settable
 * strings.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientBookmarkTile : System.IDisposable, IBaseSap
    {
        
        string Guid
        {
            get;
            set;
        }
        
        string Title
        {
            get;
            set;
        }
        
        string SubTitle
        {
            get;
            set;
        }
        
        string Info
        {
            get;
            set;
        }
        
        string BindType
        {
            get;
            set;
        }
        
        string UrlTarget
        {
            get;
            set;
        }

        /// <summary>
        /// ToXMLFile and ToXMLString write the tile out, FromXMLFile and FromXMLString load it
        /// back, and GetXMLSchema returns the schema as a string.
        /// </summary>
        void ToXMLFile(string bstrFileName);

        string ToXMLString();

        string GetXMLSchema();

        void FromXMLFile(string bstrFileName);

        void FromXMLString(string bstrXML);
    }
}
