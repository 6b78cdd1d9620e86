/*
 * Menu entry that can hold child entries through its UserMenuItems property, so UserMenuItem and
 * UserMenuItems together form a tree of any depth.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserMenuItem : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        string Name { get; set; }
        int Position { get; set; }
        UserMenuItemTypeEnum Type { get; set; }
        string LinkedObjType { get; set; }
        string LinkedObjKey { get; set; }
        int LinkedFormMenuID { get; set; }
        int LinkedFormNum { get; set; }
        string ReportPath { get; set; }
        /// <summary>
        /// Settable, so an item's whole child list can be replaced at once.
        /// </summary>
        UserMenuItems UserMenuItems { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
