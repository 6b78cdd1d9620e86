/*
 * Declares an item/partner catalogue entry keyed by three settable strings, with int-returning
 * Add, Update and Remove and a bool GetByKey.
 */
using System;

namespace CylaLia.BaseLayer.DI
{
    [CylaLia.BaseLayer.SAP]
    public interface AlternateCatNum : IDisposable, IBaseSap
    {

        string ItemCode { get; set; }

        string CardCode { get; set; }

        string Substitute { get; set; }

        DataBrowser Browser { get; }

        UserFields UserFields { get; }

        BoYesNoEnum DisplayBPCatalogNumber { get; set; }

        int Add();

        /// <summary>
        /// SaveXML takes FileName by ref, so the implementation may overwrite the caller's
        /// variable; SaveToFile takes it by value.
        /// </summary>
        void SaveXML(ref string FileName);

        int Update();

        int Remove();

        bool GetByKey(string ItemCode, string CardCode, string Substitute);

        string GetAsXML();

        void SaveToFile(string FileName);
    }
}
