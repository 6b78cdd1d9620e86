/*
 * Keeps data-selector state in static fields shared across the whole process: the current form
 * UID, row-keyed field values, and a map of selector event arguments keyed by string. Dispose
 * resets the form UID and empties the shared values, but leaves Representations as it was.
 * DataSelectotEventArgs carries the context of one selector request. Its two parameterised
 * constructors give it a fresh, empty Values list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.Core.UI.Tools.DataSelector
{
    public class DataSelectorHolder
    {
        public static string FormUid {
            get { return formUid; }
            set { formUid = value; }
        }
        static string formUid = string.Empty;
        /// <summary>
        /// Keys are row numbers, kept in ascending order by SortedList, and each row maps field
        /// names to dynamic values.
        /// </summary>
        public static SortedList<int, Dictionary<string, dynamic>> Values
        { // Row - fields equivalences
            get { return values; }
            set { values = value; }
        }
        static SortedList<int, Dictionary<string, dynamic>> values = new SortedList<int, Dictionary<string, dynamic>>();

        /// <summary>
        /// Dispose does not touch this map, so its entries outlive a reset.
        /// </summary>
        public static Dictionary<string, DataSelectotEventArgs> Representations = new Dictionary<string, DataSelectotEventArgs>();

        [Log]
        public static void Dispose()
        {
            formUid = string.Empty;
            // The list is emptied in place, not replaced, so any caller still holding the Values
            // reference sees it empty too.
            values.Clear();
        }
    }
    public class DataSelectotEventArgs
    {
        public bool Modal { get; set; }
        public string ItemUID { get; set; }
        public int Row { get; set; }
        public string MasterFormUID { get; set; }
        public string MasterFormTypeEx { get; set; }
        public string ColumnUID { get; set; }
        public string Type { get; set; }
        public string SelectoruUID { get; set; }
        public int rowsCount { get; set; }
        public SortedList<int, Dictionary<string, dynamic>> Values { get; set; }
        /// <summary>
        /// rowsCount is set by none of the constructors and stays 0 until assigned.
        /// </summary>
        public DataSelectotEventArgs(string ColUID_param, string FormUID_param, int Row_param, string TypeOfCFL_param, string UniqueID_param, string SelectoruUID_param, bool Modal_param, string FormTypeEx_param, string ItemUID_param)
        {
            this.ColumnUID = ColUID_param;
            this.MasterFormUID = FormUID_param;
            this.Row = Row_param;
            this.Type = TypeOfCFL_param;
            this.SelectoruUID = SelectoruUID_param;
            this.Values = new SortedList<int, Dictionary<string, dynamic>>();
            this.Modal = Modal_param;
            this.MasterFormTypeEx = FormTypeEx_param;
            this.ItemUID = ItemUID_param;
        }

        /// <summary>
        /// Unlike the longer overload, UniqueID_param fills SelectoruUID here, and ItemUID stays
        /// null.
        /// </summary>
        public DataSelectotEventArgs(string Coluid_param, string MasterFormUID_param, int RowNo_param, string Type_param, string UniqueID_param, bool Modal_param, string MasterTypeEx_param)
        {
            this.ColumnUID = Coluid_param;
            this.MasterFormUID = MasterFormUID_param;
            this.Row = RowNo_param;
            this.Type = Type_param;
            this.SelectoruUID = UniqueID_param;
            this.Values = new SortedList<int, Dictionary<string, dynamic>>();
            this.Modal = Modal_param;
            this.MasterFormTypeEx = MasterTypeEx_param;
        }

        /// <summary>
        /// Values stays null here, so it must be assigned before rows are added.
        /// </summary>
        public DataSelectotEventArgs()
        {
        }
    }
}
