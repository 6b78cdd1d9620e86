#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Keyed by ObjectName; GetByKey returns false when no list of that name exists.
    /// </summary>
    [SAP]
    // The IBO ChooseFromList is a masterfile object which may exists only in Single mode.
    public interface ChooseFromList : IDisposable, IBaseSap
    {
        /// <summary>
        /// Browser walks the stored lists.
        /// </summary>
        DataBrowser Browser { get; }
        /// <summary>
        /// User fields attached to the list.
        /// </summary>
        UserFields UserFields { get; }

        // Gets or Sets the ChooseFromList Name.
        string ObjectName { get; set; }

        // Gets the collection of blind columns
        ChooseFromList_Lines ChooseFromList_Lines { get; }

        // Saves the object to the specified file.
        void SaveToFile(string bstrFileName);

        // Saves the object to the specified XML file.
        void SaveXML(ref string pbstrFileName);
        // Returns the object contents as an XML string.
        string GetAsXML();
        // Retrieves the object by its name.
        bool GetByKey(string bstrObjectName);

        // Adds the object to the database.
        int Add();

        // Updates the object in the database.
        int Update();
        // Deleted the currently selected object.
        int Remove();
    }
}
