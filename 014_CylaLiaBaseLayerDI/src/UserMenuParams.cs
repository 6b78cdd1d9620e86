/*
 * Key for a user's menu: a settable int UserID with XML load and save, taken by GetUserMenu and
 * UpdateUserMenu.
 */
namespace CylaLia.BaseLayer.DI
{
    using System;

    [SAP]
    public interface UserMenuParams : IDisposable, IBaseSap
    {
        string GetXMLSchema();
        void FromXMLFile(string bstrFileName);
        void FromXMLString(string bstrXML);
        int UserID { get; set; }
        void ToXMLFile(string bstrFileName);
        string ToXMLString();
    }
}
