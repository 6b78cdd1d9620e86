/*
 * Helpers for SAP Business One forms that apply auto-managed mode flags to named items, attach a
 * choose-from-list to a control, and sort a matrix or grid column. Each method fetches COM objects
 * through the form's Items collection and releases what it obtained, mostly by passing them to
 * Memory.ReleaseComObject in a finally block. SortMatriOrGrid keeps its sort direction in the
 * caller's ref argument, so the caller must hold that value between calls to get alternating
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using PostSharp.Patterns.Diagnostics;
using SAPbouiCOM;

// ReSharper disable LoopCanBeConvertedToQuery

namespace CylaLia.ProcessForce.API.UI.Tools
{
    using CylaLia.Core.DI.Tools;

    internal static partial class FormTools
    {
        [Log(AttributeExclude = false)]
        internal static void SetAutoManagedAttributeToItems(
            bool? afm_Ok,
            bool? afm_Add,
            bool? afm_Find,
            bool? afm_View,
            IEnumerable<string> items,
            Form form)
        {
            // Each id is resolved to an Item while the Items collection is still live. The Item
            // objects themselves are not released here; they are handed on to
            // SetAutoManagedAttributeToAll.
            List<Item> itemList = new List<Item>();
            Items originalItems = form.Items;

            foreach (string item in items)
            {
                itemList.Add(originalItems.Item(item));
            }

            // Only the collection wrapper is released, after every lookup has finished.
            Marshal.ReleaseComObject(originalItems);
            SetAutoManagedAttributeToAll(afm_Ok, afm_Add, afm_Find, afm_View, itemList);
        }

        /// <summary>
        ///     Pozwala aktywować CFLki, gdy dostępny jest DataSource oraz PropertyName
        /// </summary>
        /// <param name="itemId">Id pola</param>
        /// <param name="cflId">Id cfla</param>
        /// <param name="cflAlias">Alias kolumny dla CFLa</param>
        /// <param name="form">Formularz</param>
        [Log(AttributeExclude = false)]
        internal static void ActivateCflFix(string itemId, string cflId, string cflAlias, Form form)
        {
            Items items = form.Items;
            Item item = items.Item(itemId);
            var editText = item.Specific as EditText;

            // When the item is not an EditText, the cast yields null and nothing is assigned.
            if (editText != null)
            {
                try
                {
                    editText.ChooseFromListUID = cflId;
                    editText.ChooseFromListAlias = cflAlias;
                }
                finally { Memory.ReleaseComObject(editText, item, items); }
            }
        }

        /// <summary>
        ///     Pozwala aktywować CFLki, gdy dostępny jest DataSource oraz PropertyName
        /// </summary>
        /// <param name="itemId">Id pola</param>
        /// <param name="cflId">Id cfal</param>
        /// <param name="cflAlias">Alias kolumny dla CFLa</param>
        [Log(AttributeExclude = false)]
        internal static void ActivateCflFix(Items items, List<string> enabledCflControls, string itemId, string cflId, string cflAlias)
        {
            // Ids missing from enabledCflControls are skipped silently.
            if (enabledCflControls.Contains(itemId))
            {
                // The dynamic call lets any control exposing ChooseFromListUID and
                // ChooseFromListAlias be configured. A control without those properties fails at
                // runtime rather than at compile time. The Item from the lookup is not kept, so
                // only the specific object is released.
                dynamic specific = items.Item(itemId).Specific;
                try
                {
                    specific.ChooseFromListUID = cflId;
                    specific.ChooseFromListAlias = cflAlias;
                }
                finally
                {
                    Memory.ReleaseComObject(specific);
                }
            }
        }

        [Log(AttributeExclude = false)]
        internal static void SortMatriOrGrid(
            Form form,
            string gridUid,
            string columnUid,
            List<string> supportedColumnUids,
            ref BoGridSortType boGridSortType)
        {
            // Unsupported columns do nothing, and boGridSortType stays unchanged.
            if (supportedColumnUids.Contains(columnUid))
            {
                Items items = form.Items;
                Item item = items.Item(gridUid);

                // Every COM reference starts as null, so the finally block can release whichever
                // ones were obtained. The references for the control type not in use stay null.
                Matrix matrix = null;
                Columns columns = null;
                Column column = null;

                Grid grid = null;
                GridColumns gridColumns = null;
                GridColumn gridColumn = null;

                ColumnTitle columnTitle = null;

                try
                {
                    // Items that are neither a grid nor a matrix skip sorting, but item and items
                    // are still released.
                    if (item.Type == BoFormItemTypes.it_GRID || item.Type == BoFormItemTypes.it_MATRIX)
                    {
                        switch (item.Type)
                        {
                            case BoFormItemTypes.it_MATRIX:
                                matrix = item.Specific as Matrix;
                                columns = matrix.Columns;
                                column = columns.Item(columnUid);
                                columnTitle = column.TitleObject;
                                break;
                            case BoFormItemTypes.it_GRID:
                                grid = item.Specific as Grid;
                                gridColumns = grid.Columns;
                                gridColumn = gridColumns.Item(columnUid);
                                columnTitle = gridColumn.TitleObject;
                                break;
                        }

                        // The column is made sortable each time before it is sorted in the
                        // requested direction.
                        columnTitle.Sortable = true;
                        columnTitle.Sort(boGridSortType);
                        // The direction flips for the next call. For example, passing
                        // gst_Ascending sorts ascending and returns gst_Descending, and the next
                        // call then sorts descending. Any value other than ascending maps to
                        // ascending.
                        boGridSortType =
                            boGridSortType == BoGridSortType.gst_Ascending
                                ? BoGridSortType.gst_Descending
                                : BoGridSortType.gst_Ascending;
                    }
                }
                finally
                {
                    // References are released from the innermost object, the title, out to the
                    // form's Items collection.
                    Memory.ReleaseComObject(
                        columnTitle,
                        gridColumn,
                        gridColumns,
                        grid,
                        column,
                        columns,
                        matrix,
                        item,
                        items);
                }
            }
        }
    }
}
