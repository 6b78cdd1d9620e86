/*
 * One launchpad group: a Guid, an int Order, GroupId and GroupName strings, a Visible flag typed
 * BoYesNoEnum and its own tile collection. It can be read from and written to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientLaunchpadGroup : System.IDisposable, IBaseSap
    {
        
        string Guid
        {
            get;
            set;
        }
        
        int Order
        {
            get;
            set;
        }
        
        string GroupId
        {
            get;
            set;
        }
        
        string GroupName
        {
            get;
            set;
        }
        
        CylaLia.BaseLayer.DI.BoYesNoEnum Visible
        {
            get;
            set;
        }
        
        /// <summary>
        /// Tiles sit one level below groups, inside the launchpad, and this getter-only property is
        /// the only way to reach them from a group.
        /// </summary>
        CylaLia.BaseLayer.DI.WebClientLaunchpadTiles WebClientLaunchpadTiles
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
