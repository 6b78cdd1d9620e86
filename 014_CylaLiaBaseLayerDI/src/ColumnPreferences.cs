#pragma warning disable 1591
using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// FormID, ItemNumber and Column together identify the item or column a setting applies to.
    /// </summary>
    [SAP]
    //The ColumnPreferences are part of the UserPreferencesService and describe a column setting between Get and Set.
    public interface ColumnPreferences : IDisposable, IBaseSap
    {
        /// <summary>
        /// Sets or gets the underlying db object name of a form, or the value 'FORM.
        /// UDO_FORM_&lt;code&gt; for a user-defined object.
        /// </summary>
        string FormID { get; set; }
        /// <summary>
        /// Sets or gets the underlying item on the form.
        /// </summary>
        string ItemNumber { get; set; }
        /// <summary>
        /// Sets or gets the ID of the column, or an empty string to address the item
        /// itself.
        /// </summary>
        string Column { get; set; }
        /// <summary>
        /// Sets or gets the width of the column or item on the expanded mode.
        /// </summary>
        int Width { get; set; }
        /// <summary>
        /// Sets or gets whether an item or column is visible on the form.
        /// </summary>
        BoYesNoEnum VisibleInForm { get; set; }
        /// <summary>
        /// Sets or gets the placement of the item to a tab. Use 0 for default tab and
        /// -1 for the 'all tab mode.
        /// </summary>
        int TabsLayout { get; set; }
        /// <summary>
        /// Sets or gets whether the item or column is editable or not on the form.
        /// </summary>
        BoYesNoEnum EditableInForm { get; set; }
        /// <summary>
        /// Sets or gets whether the item or column is visible on expanded mode.
        /// </summary>
        BoYesNoEnum VisibleInExpanded { get; set; }
        /// <summary>
        /// Sets or gets the position of the column or item on the expanded mode.
        /// </summary>
        int ExpandedIndex { get; set; }
        /// <summary>
        /// Sets or gets whether the item or column is editable or not on the expanded
        /// mode.
        /// </summary>
        BoYesNoEnum EditableInExpanded { get; set; }
        /// <summary>
        /// Sets or gets the user the preferences belong to.
        /// </summary>
        int User { get; set; }

        //Creates an XML file according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        void ToXMLFile(string bstrFileName);
        //Creates an XML string according to the XSD data schema for the object, which contains the values of the name attributes of the properties and methods.
        string ToXMLString();
        //Returns the XSD data schema of the object.
        string GetXMLSchema();
        //Sets the object contents according to the XML file from which the data is loaded and according to the XSD data schema.
        void FromXMLFile(string bstrFileName);
        //Sets the object contents according to the XML string which contains the data and according to the XSD data schema.
        void FromXMLString(string bstrXML);
    }
}
