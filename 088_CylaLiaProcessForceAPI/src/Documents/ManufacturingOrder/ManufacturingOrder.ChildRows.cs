/*
 * Keeps a manufacturing order's child rows in step with its matrices and form. It adds missing
 * property rows for routing operation resources, and turns a matrix UID plus a 1-based matrix row
 * into a row insert or delete on the matching child collection. It also locks key operation
 * columns on the form for operations that have started. MakeOperationLinesDisable treats matrix
 * row n as RoutingOperations line n-1, so both must list operations in the same order.
 */
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Linq;
    using CylaLia.Core.DI;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Tools.MRP;
    using CylaLia.ProcessForce.Scheduling.Task;
    using SAPbobsCOM;
    using SAPbouiCOM;
    using PostSharp.Patterns.Diagnostics;
    using CylaLia.Core.DI.Attributes;

    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        #region Matrix

        /// <summary>
        /// For each resource with an operation code, checks whether a property row already matches
        /// it. A property row with an operation code matches on that code; one without matches on
        /// routing operation code and resource code, with U_OprCode null. Each unmatched resource
        /// gets a new row, and RscPrpLoaded is then set to "Y".
        /// </summary>
        internal void AddEmptyRowsToResourceProperty()
        {
            var q = from p in RoutingOperationResources
                    where !string.IsNullOrEmpty(p.U_OprCode)
                    select new { U_RtgOprCode = p.U_RtgOprCode, U_RtgOprRscCode = p.U_RtgOprRscCode, U_OprCode = p.U_OprCode };
            foreach (var item in q)
            {
                if (RoutingOperationResourceProperties.Where(p => string.IsNullOrEmpty(p.U_OprCode) ? (p.U_RtgOprCode == item.U_RtgOprCode && p.U_RtOpRscCode == item.U_RtgOprRscCode && p.U_OprCode == null) : p.U_OprCode == item.U_OprCode).Count() == 0)
                {
                    // The cursor moves to the last line so the values below go at the end. A new
                    // line is added first only when the last line already holds a routing
                    // operation or resource code; a last line with both codes at zero is reused as
                    // is.
                    RoutingOperationResourceProperties.SetCurrentLine(RoutingOperationResourceProperties.Count - 1);

                    if (RoutingOperationResourceProperties.U_RtgOprCode != 0 || RoutingOperationResourceProperties.U_RtOpRscCode != 0)
                    {
                        RoutingOperationResourceProperties.Add();
                    }

                    RoutingOperationResourceProperties.U_RtgOprCode = item.U_RtgOprCode;
                    RoutingOperationResourceProperties.U_RtOpRscCode = item.U_RtgOprRscCode;
                    RoutingOperationResourceProperties.U_OprCode = item.U_OprCode;
                    RoutingOperationResourceProperties.Add();
                }
            }
            RscPrpLoaded = "Y";
        }

        #region public string GetChildName(string matrixUID)

        /// <summary>
        /// Returns the UID unchanged for the five known matrices and null for any other, so callers
        /// can tell whether a matrix maps to a child table.
        /// </summary>
        public string GetChildName(string matrixUID)
        {
            switch (matrixUID)
            {
                case "Items":
                    return "Items";

                case "CoProducts":
                    return "CoProducts";

                case "Scraps":
                    return "Scraps";

                case "Phantoms":
                    return "Phantoms";

                case "SalesOrd":
                    return "SalesOrd";

                default:
                    return null;
            }
        }

        #endregion public string GetChildName(string matrixUID)

        #region public void AddRowInChild(string matrixUID, int row)

        /// <summary>
        /// The matrix row is 1-based and the child position 0-based, so row 3 inserts at position
        /// 2. "SalesOrd" and unknown UIDs change nothing.
        /// </summary>
        public void AddRowInChild(string matrixUID, int row)
        {
            switch (matrixUID)
            {
                case "Items":
                    Items.AddRowAtPos(row - 1);
                    break;

                case "CoProducts":
                    Coproducts.AddRowAtPos(row - 1);
                    break;

                case "Scraps":
                    Scraps.AddRowAtPos(row - 1);
                    break;

                case "Phantoms":
                    Phantoms.AddRowAtPos(row - 1);
                    break;

                default:
                    break;
            }
        }

        #endregion public void AddRowInChild(string matrixUID, int row)

        #region public void DeleteRowInChild(string matrixUID, int row)

        /// <summary>
        /// Uses the same 1-based to 0-based shift as AddRowInChild, so row 1 deletes position 0.
        /// Unknown UIDs are ignored.
        /// </summary>
        public void DeleteRowInChild(string matrixUID, int row)
        {
            switch (matrixUID)
            {
                case "Items":
                    Items.DelRowAtPos(row - 1);
                    break;

                case "CoProducts":
                    Coproducts.DelRowAtPos(row - 1);
                    break;

                case "Scraps":
                    Scraps.DelRowAtPos(row - 1);
                    break;

                case "Phantoms":
                    Phantoms.DelRowAtPos(row - 1);
                    break;

                default:
                    break;
            }
        }

        #endregion public void DeleteRowInChild(string matrixUID, int row)

        #endregion Matrix

        #region UserForm related methods

        internal void MakeOperationLinesDisable(SAPbouiCOM.Form frm)
        {
            var matrix = (frm.Items.Item("Operation").Specific as SAPbouiCOM.Matrix);

            var notEditableOperationRow = new List<int>();
            // Gathers the 0-based indices of operations whose status is anything other than
            // NotStarted; these rows become read-only.
            for (int i = 0; i < RoutingOperations.Count; i++)
            {
                RoutingOperations.SetCurrentLine(i);
                if (RoutingOperations.U_Status != PFOperationStatus.NotStarted)
                {
                    notEditableOperationRow.Add(i);
                }
            }

            string[] someArray = { "U_OprCode", "OperName", "OvlCode", "Sequence", "OvlValue", "OvlID" }; //proper columns

            var somelist = new List<int>();
            var columnsCount = matrix.Columns.Count;
            var bs = Stopwatch.StartNew();

            // Column UIDs are read from the matrix's XML metadata in column order, so list index i
            // names column i when matching against someArray.
            List<string> colUIDs = System.Xml.Linq.XDocument.Parse(matrix.SerializeAsXML(BoMatrixXmlSelect.mxs_MetaData))
                                     .Descendants("ColumnsInfo").First()
                                     .Descendants("UniqueID").Select(p => p.Value).ToList();
            for (int i = 0; i < columnsCount; i++)
            {
                var colUID = colUIDs[i];

                if (someArray.Contains(colUID))

                {
                    somelist.Add(i);
                }
            }

            int rows = matrix.RowCount;
            var commSetting = matrix.CommonSetting;
            // SetCellEditable takes a 1-based row, so matrix row iter+1 pairs with operation index
            // iter. Only the listed columns are touched, and they stay editable only for
            // operations not yet started.
            for (int iter = 0; iter < rows; iter++)
            {
                foreach (int col in somelist)
                    commSetting.SetCellEditable(iter + 1, col, !notEditableOperationRow.Contains(iter));
            }
        }

        #endregion UserForm related methods
    }
}
