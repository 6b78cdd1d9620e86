/*
 * Builds the lists of input and output components that can be assigned to a routing operation of a
 * bill of materials, and marks already linked lines in the form's matrices. The GetInItems,
 * GetOutItems and GetItems methods turn the Items, Scraps and CoProducts collections into rows
 * tagged IT, SC or CP. They keep only lines with an item code and sort each group by U_Sequence.
 * The overloads that take a routing and operation also drop lines already linked in
 * RoutingsOperationInputOutput, and LoadInOutItems serializes those tables into the form's data
 * tables behind two grids. EnableDisableItemCodeANDItemName reads the same link rows to lock two
 * columns of linked lines in four matrices.
 */
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Queries;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.BillOfMaterials
{
    internal partial class BillOfMaterial : ExtendedUDO, IBillOfMaterial, IUIBillOfMaterial
    {
        /// <summary>
        /// Sets the columns with UniqueID col_1 and col_2 read-only on every matrix row whose
        /// component line is referenced by a routing link, and editable on all other rows. Every
        /// row is therefore reset, not only the linked ones. Each component type is handled in its
        /// own matrix: Items, Phantoms, Scraps and CoProducts.
        /// </summary>
        private void EnableDisableItemCodeANDItemName(SAPbouiCOM.Form frm)
        {
            var start = DateTime.Now;

            // A link row counts as a selection only when U_BaseLine is non-zero. The pair of type
            // and base line identifies which line of which collection it points to.
            IEnumerable<ComponentLineKey<CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType, int>> rowsWithSelection = this.RoutingsOperationInputOutput.Where(p => p.U_BaseLine != 0).Select(p => new ComponentLineKey<CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType, int>(p.U_ItemType, p.U_BaseLine));
            // Base line numbers per component type: its for items, scs for scraps, phs for
            // phantoms, cps for coproducts.
            var its = new List<int>();
            var scs = new List<int>();
            var phs = new List<int>();
            var cps = new List<int>();
            foreach (var r in rowsWithSelection)
            {
                // Link types other than the four cases are ignored, so they lock nothing.
                switch (r.U_ItemType)
                {
                    case CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Item:
                        its.Add(r.U_BaseLine);
                        break;

                    case CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Scrap:
                        scs.Add(r.U_BaseLine);
                        break;

                    case CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Phantom:
                        phs.Add(r.U_BaseLine);
                        break;

                    case CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Cooproduct:
                        cps.Add(r.U_BaseLine);
                        break;
                }
            }

            // Each matrix is updated in its own branch. The branches only read the lists filled
            // above, which are complete before Invoke starts, and Invoke returns only after all
            // four branches finish.
            System.Threading.Tasks.Parallel.Invoke(
                () =>
                {
                    // Matches component lines by U_LineNum against the linked base lines, then
                    // converts CurrentPos to a one-based matrix row. For example, a linked line at
                    // CurrentPos 2 becomes row 3.
                    int[] filteredItems = Items.Where(p => its.Contains(p.U_LineNum)).Select(p => (p as BillOfMaterialItems).CurrentPos + 1).ToArray();
                    List<int> col1 = new List<int>();
                    var matrix = frm.Items.Item("Items").Specific as SAPbouiCOM.Matrix;
                    var searchFilter = new string[] { "col_1", "col_2" };
                    var matrixColumns = matrix.Columns;
                    // Column indices are collected in the matrix's own order, so col1[0] is
                    // whichever of col_1 and col_2 comes first. Both columns must exist, otherwise
                    // col1[1] throws ArgumentOutOfRangeException in the row loop.
                    for (int i_col = 0, tot = matrixColumns.Count; i_col < tot; i_col++)
                    {
                        if (searchFilter.Contains(matrixColumns.Item(i_col).UniqueID))
                        {
                            col1.Add(i_col);
                        }
                    }
                    // Rows run from 1 to RowCount inclusive. Example: if the item at CurrentPos 0
                    // is linked, row 1 becomes read-only in both columns while rows 2 to RowCount
                    // stay editable.
                    for (int row = 1; row < matrix.RowCount + 1; row++)
                    {
                        bool editableValue = !filteredItems.Contains(row);
                        matrix.CommonSetting.SetCellEditable(row, col1[0], editableValue);
                        matrix.CommonSetting.SetCellEditable(row, col1[1], editableValue);
                    }
                    col1.Clear();
                },
                () =>
                {
                    // Same steps as the items branch, applied to the Phantoms matrix with the
                    // phantom base lines.
                    int[] filteredItems = Phantoms.Where(p => phs.Contains(p.U_LineNum)).Select(p => (p as BillOfMaterialPhantoms).CurrentPos + 1).ToArray();
                    var matrix = frm.Items.Item("Phantoms").Specific as SAPbouiCOM.Matrix;
                    var searchFilter = new string[] { "col_1", "col_2" };
                    List<int> col1 = new List<int>();
                    var matrixColumns = matrix.Columns;
                    for (int i_col = 0, tot = matrixColumns.Count; i_col < tot; i_col++)
                    {
                        if (searchFilter.Contains(matrixColumns.Item(i_col).UniqueID))
                        {
                            col1.Add(i_col);
                        }
                    }
                    for (int row = 1; row < matrix.RowCount + 1; row++)
                    {
                        bool editableValue = !filteredItems.Contains(row);
                        matrix.CommonSetting.SetCellEditable(row, col1[0], editableValue);
                        matrix.CommonSetting.SetCellEditable(row, col1[1], editableValue);
                    }
                },
                () =>
                {
                    // Same steps, applied to the Scraps matrix with the scrap base lines.
                    int[] filteredItems = Scraps.Where(p => scs.Contains(p.U_LineNum)).Select(p => (p as BillOfMaterialScraps).CurrentPos + 1).ToArray();
                    List<int> col1 = new List<int>();
                    var matrix = frm.Items.Item("Scraps").Specific as SAPbouiCOM.Matrix;
                    var searchFilter = new string[] { "col_1", "col_2" };
                    var matrixColumns = matrix.Columns;
                    for (int i_col = 0, tot = matrixColumns.Count; i_col < tot; i_col++)
                    {
                        if (searchFilter.Contains(matrixColumns.Item(i_col).UniqueID))
                        {
                            col1.Add(i_col);
                        }
                    }
                    for (int row = 1; row < matrix.RowCount + 1; row++)
                    {
                        bool editableValue = !filteredItems.Contains(row);
                        matrix.CommonSetting.SetCellEditable(row, col1[0], editableValue);
                        matrix.CommonSetting.SetCellEditable(row, col1[1], editableValue);
                    }
                },
                () =>
                {
                    // Same steps, applied to the CoProducts matrix with the coproduct base lines.
                    int[] filteredItems = CoProducts.Where(p => cps.Contains(p.U_LineNum)).Select(p => (p as BillOfMaterialCoProducts).CurrentPos + 1).ToArray();
                    List<int> col1 = new List<int>();
                    var matrix = frm.Items.Item("CoProducts").Specific as SAPbouiCOM.Matrix;
                    var searchFilter = new string[] { "col_1", "col_2" };
                    var matrixColumns = matrix.Columns;
                    for (int i_col = 0, tot = matrixColumns.Count; i_col < tot; i_col++)
                    {
                        if (searchFilter.Contains(matrixColumns.Item(i_col).UniqueID))
                        {
                            col1.Add(i_col);
                        }
                    }
                    for (int row = 1; row < matrix.RowCount + 1; row++)
                    {
                        bool editableValue = !filteredItems.Contains(row);
                        matrix.CommonSetting.SetCellEditable(row, col1[0], editableValue);
                        matrix.CommonSetting.SetCellEditable(row, col1[1], editableValue);
                    }
                }
            );

            TimeSpan slapsed = DateTime.Now - start;
        }

        /// <summary>
        /// Fills the form's input and output grids for the chosen routing and operation, building
        /// both tables before loading either. dxs_DataOnly loads rows only and keeps the column
        /// layout the form's data tables OBInptDT and OBOutDT already have. CollapseLevel 1 groups
        /// the grid rows by their first column.
        /// </summary>
        void IUIBillOfMaterial.LoadInOutItems(SAPbouiCOM.Form frm, string rtgcode, int rtgOprCode)
        {
            // Input candidates are item lines and output candidates are scraps and coproducts,
            // each without the lines already linked to this routing operation.
            var dtIn = GetInItems(rtgcode, rtgOprCode);
            var dtOut = GetOutItems(rtgcode, rtgOprCode);
            var items = frm.DataSources.DataTables.Item("OBInptDT");
            var scrpr = frm.DataSources.DataTables.Item("OBOutDT");
            var inputItemsAsXMLForBindings = dtIn.Toxml();
            var outItemsAsXMLForBindings = dtOut.Toxml();
            items.LoadSerializedXML(SAPbouiCOM.BoDataTableXmlSelect.dxs_DataOnly, inputItemsAsXMLForBindings);
            scrpr.LoadSerializedXML(SAPbouiCOM.BoDataTableXmlSelect.dxs_DataOnly, outItemsAsXMLForBindings);
            (frm.Items.Item("OBInptGrd").Specific as SAPbouiCOM.Grid).CollapseLevel = 1;
            (frm.Items.Item("OBOutGrd").Specific as SAPbouiCOM.Grid).CollapseLevel = 1;
        }

        /// <summary>
        /// Output rows for all scraps and coproducts with an item code, without any routing
        /// filtering.
        /// </summary>
        private UI.Tools.DataTables.DataTable GetOutItems()
        {
            IEnumerable<UI.Tools.DataTables.DataTableRow> scr = null;
            IEnumerable<UI.Tools.DataTables.DataTableRow> copr = null;
            // The branches only assign deferred LINQ queries. The filtering and row creation
            // actually run on the calling thread when ToArray enumerates them below.
            System.Threading.Tasks.Parallel.Invoke(() =>
            {
                // Only the last OrderBy decides the order, so scraps come out sorted by U_Sequence
                // after lines with an empty item code are dropped.
                scr =
                    Scraps
                        .OrderBy(p => p.U_Sequence)
                        .Where(p => !string.IsNullOrEmpty(p.U_ItemCode))
                        .OrderBy(p => p.U_Sequence)
                        .Select(
                            p =>
                                new UI.Tools.DataTables.DataTableRow("SC", p.U_ItemCode, p.U_Description,
                                    p.U_Sequence, p.U_LineNum));
            },
                () =>
                {
                    copr =
                        CoProducts
                            .Where(p => !string.IsNullOrEmpty(p.U_ItemCode))
                            .OrderBy(p => p.U_Sequence)
                            .Select(p =>
                                new UI.Tools.DataTables.DataTableRow("CP", p.U_ItemCode, p.U_Description,
                                    p.U_Sequence, p.U_LineNum));
                }
            );
            // Coproduct rows come first, then scrap rows. Union also drops any row that
            // DataTableRow's equality treats as equal to an earlier one.
            UI.Tools.DataTables.DataTable dt = new CylaLia.ProcessForce.API.UI.Tools.DataTables.DataTable(CylaLia.ProcessForce.API.UI.Tools.DataTables.PredefinedDataTableType.InOutDatadaTable, "") { Rows = copr.Union(scr).ToArray() };
            return dt;
        }

        /// <summary>
        /// Input rows for every item line with an item code, tagged IT and ordered by U_Sequence,
        /// with no routing filtering.
        /// </summary>
        private UI.Tools.DataTables.DataTable GetInItems()
        {
            IEnumerable<UI.Tools.DataTables.DataTableRow> items = null;
            items =
                Items
                    .Where(p => !string.IsNullOrEmpty(p.U_ItemCode))
                    .OrderBy(p => p.U_Sequence)
                    .Select(
                        p =>
                            new UI.Tools.DataTables.DataTableRow("IT", p.U_ItemCode, p.U_Description, p.U_Sequence,
                                p.U_LineNum));
            UI.Tools.DataTables.DataTable dt = new CylaLia.ProcessForce.API.UI.Tools.DataTables.DataTable(CylaLia.ProcessForce.API.UI.Tools.DataTables.PredefinedDataTableType.InOutDatadaTable, "") { Rows = items.ToArray() };
            return dt;
        }

        /// <summary>
        /// Combines inputs and outputs into one table. Items come first, then coproducts, then
        /// scraps, each group sorted by U_Sequence, with duplicates removed by Union.
        /// </summary>
        private UI.Tools.DataTables.DataTable GetItems()
        {
            IEnumerable<UI.Tools.DataTables.DataTableRow> items = null, scr = null, copr = null;

            System.Threading.Tasks.Parallel.Invoke(() =>
          {
              items =
                            Items
                                .Where(p => !string.IsNullOrEmpty(p.U_ItemCode))
                                .OrderBy(p => p.U_Sequence)
                                .Select(
                                    p =>
                                        new UI.Tools.DataTables.DataTableRow("IT", p.U_ItemCode, p.U_Description, p.U_Sequence,
                                            p.U_LineNum));
          },
                () =>
                {
                    scr =
                           Scraps
                               .OrderBy(p => p.U_Sequence)
                               .Where(p => !string.IsNullOrEmpty(p.U_ItemCode))
                               .OrderBy(p => p.U_Sequence)
                               .Select(
                                   p =>
                                       new UI.Tools.DataTables.DataTableRow("SC", p.U_ItemCode, p.U_Description,
                                           p.U_Sequence, p.U_LineNum));
                },
                () =>
                {
                    copr =
                            CoProducts
                                .Where(p => !string.IsNullOrEmpty(p.U_ItemCode))
                                .OrderBy(p => p.U_Sequence)
                                .Select(p =>
                                    new UI.Tools.DataTables.DataTableRow("CP", p.U_ItemCode, p.U_Description,
                                        p.U_Sequence, p.U_LineNum));
                }
            );
            UI.Tools.DataTables.DataTable dt = new CylaLia.ProcessForce.API.UI.Tools.DataTables.DataTable(CylaLia.ProcessForce.API.UI.Tools.DataTables.PredefinedDataTableType.InOutDatadaTable, "") { Rows = items.Union(copr).Union(scr).ToArray() };

            return dt;
        }

        /// <summary>
        /// Output candidates for a routing operation: scrap and coproduct lines that have an item
        /// code and are not yet linked.
        /// </summary>
        private UI.Tools.DataTables.DataTable GetOutItems(string selectedrouting, int rtgOprCode)
        {
            IEnumerable<string> itemsAlreadySelectedForThisOperation = new List<string>();
            // With a routing given and rtgOprCode other than -1, only links of that operation
            // count. Otherwise every non-zero base line link whose routing code equals
            // selectedrouting counts, whatever its operation.
            if (!string.IsNullOrEmpty(selectedrouting) && rtgOprCode != -1)
            {
                itemsAlreadySelectedForThisOperation = this.RoutingsOperationInputOutput.Where(x => x.U_BaseLine != 0 && !string.IsNullOrEmpty(x.U_RtgCode) && x.U_RtgCode == selectedrouting && x.U_RtgOprCode == rtgOprCode).Select(q => (string.Format("{0}{1}", q.U_ItemType, q.U_BaseLine.ToString())));
            }
            else
            {
                itemsAlreadySelectedForThisOperation = this.RoutingsOperationInputOutput.Where(p => p.U_BaseLine != 0 && p.U_RtgCode == selectedrouting).Select(p => (p.U_ItemType + p.U_BaseLine.ToString()));
            }
            IEnumerable<UI.Tools.DataTables.DataTableRow> scr = null;
            IEnumerable<UI.Tools.DataTables.DataTableRow> copr = null;
            System.Threading.Tasks.Parallel.Invoke(() =>
            {
                // The key set is a deferred query, so each Contains call evaluates it against
                // RoutingsOperationInputOutput. Scrap lines whose key is found are left out.
                scr =
                Scraps
                    .Where(x => !string.IsNullOrEmpty(x.U_ItemCode) && !itemsAlreadySelectedForThisOperation.Contains((string.Format("{0}{1}", CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Scrap.ToString(), x.U_LineNum.ToString()))))
                    .OrderBy(q => q.U_Sequence)
                    .Select(
                        z =>
                            new UI.Tools.DataTables.DataTableRow("SC", z.U_ItemCode, z.U_Description,
                                z.U_Sequence, z.U_LineNum));
            },
                () =>
                {
                    // Coproduct lines are matched against keys built from the Cooproduct type name
                    // and U_LineNum.
                    copr =
                          CoProducts
                              .Where(x => !string.IsNullOrEmpty(x.U_ItemCode) && !itemsAlreadySelectedForThisOperation.Contains((string.Format("{0}{1}", CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Cooproduct.ToString(), x.U_LineNum.ToString()))))
                              .OrderBy(q => q.U_Sequence)
                              .Select(z =>
                                  new UI.Tools.DataTables.DataTableRow("CP", z.U_ItemCode, z.U_Description,
                                      z.U_Sequence, z.U_LineNum));
                }
            );

            // Coproducts come before scraps, as in the routing-independent overload.
            UI.Tools.DataTables.DataTable dt = new CylaLia.ProcessForce.API.UI.Tools.DataTables.DataTable(CylaLia.ProcessForce.API.UI.Tools.DataTables.PredefinedDataTableType.InOutDatadaTable, "") { Rows = copr.Union(scr).ToArray() };

            return dt;
        }

        /// <summary>
        /// Input candidates for a routing operation: item lines that have an item code and are not
        /// yet linked.
        /// </summary>
        private UI.Tools.DataTables.DataTable GetInItems(string selectedrouting, int rtgOprCode)
        {
            IEnumerable<string> itemsAlreadySelectedForThisOperation = new List<string>();
            // && binds tighter than ||, so a link counts in either of two cases. The first is a
            // phantom on the selected routing, in any operation and with any base line. The second
            // is a non-zero base line link on the selected routing and operation. Example for
            // routing R1, operation 10: a phantom link on operation 20 of R1 counts, but an item
            // link on operation 20 does not.
            if (!string.IsNullOrEmpty(selectedrouting) && rtgOprCode != -1)
            {
                itemsAlreadySelectedForThisOperation = this.RoutingsOperationInputOutput.Where(x => IsPhantom(x.U_ItemCode) && !string.IsNullOrEmpty(x.U_RtgCode) && x.U_RtgCode == selectedrouting || x.U_BaseLine != 0 && !string.IsNullOrEmpty(x.U_RtgCode) && x.U_RtgCode == selectedrouting && x.U_RtgOprCode == rtgOprCode).Select(q => (string.Format("{0}{1}", q.U_ItemType, q.U_BaseLine.ToString())));
            }
            else
            {
                // Without an operation, links of the routing count if they have a non-zero base
                // line or are phantoms, using the same key format.
                itemsAlreadySelectedForThisOperation = this.RoutingsOperationInputOutput.Where(p => p.U_BaseLine != 0 && p.U_RtgCode == selectedrouting || IsPhantom(p.U_ItemCode) && p.U_RtgCode == selectedrouting).Select(p => (p.U_ItemType + p.U_BaseLine.ToString()));
            }
            // An item line is excluded when "Item" followed by its U_LineNum, such as "Item3", is
            // among the collected keys.
            IEnumerable<UI.Tools.DataTables.DataTableRow> items = items =
                Items
                    .Where(x => !string.IsNullOrEmpty(x.U_ItemCode) && !itemsAlreadySelectedForThisOperation.Contains((string.Format("{0}{1}", CylaLia.ProcessForce.API.Enumerators.ManufacturingComponentType.Item.ToString(), x.U_LineNum.ToString()))))
                    .OrderBy(q => q.U_Sequence)
                    .Select(
                        z =>
                            new UI.Tools.DataTables.DataTableRow("IT", z.U_ItemCode, z.U_Description, z.U_Sequence,
                                z.U_LineNum));
            UI.Tools.DataTables.DataTable dt = new CylaLia.ProcessForce.API.UI.Tools.DataTables.DataTable(CylaLia.ProcessForce.API.UI.Tools.DataTables.PredefinedDataTableType.InOutDatadaTable, "") { Rows = items.ToArray() };
            return dt;
        }
    }
}
