/*
 * One launchpad tile, holding a Guid, an int Order and a TileId string. The int Order carries no
 * uniqueness rule here. The tile can be read from and written to XML.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP()]
    public interface WebClientLaunchpadTile : System.IDisposable, IBaseSap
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
        
        string TileId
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
