#pragma warning disable 1591

using System;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Cursor-style lines: SetCurrentLine picks the row, Add appends one.
    /// </summary>
    [SAP]
    //  The ICFLLines is the collection of Blind Columns
    public interface ChooseFromList_Lines : IDisposable, IBaseSap
    {
        // Returns the collection size
        int Count { get; }
        // Gets user defined fields of the object.
        UserFields UserFields { get; }
        // Gets or sets the column field number.
        string FieldNo { get; set; }
        // Gets or sets the displayed name.
        string DisplayedName { get; set; }
        /// <summary>
        /// Flags for grouping, visibility and type display on the current column.
        /// </summary>
        BoYesNoEnum GroupBy { get; set; }
        BoYesNoEnum Visible { get; set; }
        BoYesNoEnum ShowType { get; set; }
        /// <summary>
        /// Sort direction of the current column.
        /// </summary>
        SortOrderEnum SortOrder { get; set; }
        // Gets the visual index.
        int VisualIndex { get; set; }
        //Save Line to the Collection
        void Add();
        //Set current LINE_NUM
        void SetCurrentLine(int LineNum);
    }
}
