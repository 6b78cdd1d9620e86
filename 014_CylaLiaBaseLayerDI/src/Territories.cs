/*
 * Territory business object: TerritoryID is get-only, while Description, LocationIndex, Inactive
 * and Parent are settable. Add, Update and Remove return int, and GetByKey returns bool.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.BaseLayer.DI
{
    [SAP]
    public interface Territories : IBaseSap, IDisposable
    {
        int TerritoryID { get; }

        string Description { get; set; }

        int LocationIndex { get; set; }

        BoYesNoEnum Inactive { get; set; }

        int Parent { get; set; }

        UserFields UserFields { get; }

        DataBrowser Browser { get; }

        int Add();

        int Update();

        int Remove();

        bool GetByKey(int lID);

        /// <summary>
        /// Because the parameter is ref, the implementation may overwrite the caller's FileName
        /// variable.
        /// </summary>
        void SaveXML(ref string FileName);

        string GetAsXML();

        void SaveToFile(string FileName);
    }
}
