/*
 * Moves Operation data onto an SAP Business One form and back, and adds helpers for matrix
 * columns, resource checks and code validation. BeforeLoadToForm adds blank resource-property
 * rows. LoadToForm runs the base load, makes the machine code editable and rebuilds the resCbx
 * combo from OperationResources unless the shared withoutComboboxes flag is set.
 * LoadToFormWithoutComboBoxes raises that flag only for its own call. Several helpers walk
 * OperationResources or OperationResourceProperties by moving their current line, so they change
 * which line is current.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class Operation : UDOBean, IOperation, IUIOperation
    {
        #region UI
        private void SetCycCapColumnEditableOnStart(Form form)
        {
            var mtx = (Matrix)form.Items.Item("Resources").Specific;
            var col = mtx.Columns.Item("HCycCol");
            // Rows run from 1 up to RowCount minus one. For each row, the HCycCol checkbox decides
            // whether the cycles-capacity cell is editable.
            for (int i = 1; i < mtx.RowCount; i++)
            {
                var hasCycCapChecked = ((CheckBox)col.Cells.Item(i).Specific).Checked;
                var cycCapColPos = GetCyclesCapacityColumnNumber(mtx);
                var rowid = i;
                // The 1-based position minus one is used as the column id. If CycCapCol is third,
                // the position is 3 and colid is 2.
                var colid = --cycCapColPos;
                if (hasCycCapChecked)
                {
                    mtx.CommonSetting.SetCellEditable(rowid, colid, true);
                }
                else if (!hasCycCapChecked)
                {
                    mtx.CommonSetting.SetCellEditable(rowid, colid, false);
                }
            }
        }

        /// <summary>
        /// Returns the 1-based position of CycCapCol, or -1 when no column has that id.
        /// </summary>
        private int GetCyclesCapacityColumnNumber(Matrix matrix)
        {
            var n = 0;
            foreach (Column column in matrix.Columns)
            {
                n++;
                if (column.UniqueID.Equals("CycCapCol"))
                {
                    return n;
                }
            }
            return -1;
        }

        /// <summary>
        /// Collects the 0-based index of every column whose UniqueID is in columnUID, in column
        /// order. An empty array gives an empty list.
        /// </summary>
        private List<int> GetMatrixColumnNumber(Matrix mtx, string[] columnUID)
        {
            var indexes = new List<int>();
            for (var i = 0; i < mtx.Columns.Count; i++)
            {
                var column = mtx.Columns.Item(i);
                if (columnUID.Contains(column.UniqueID))
                {
                    indexes.Add(i);
                }
            }

            return indexes;
        }

        /// <summary>
        /// Returns the 0-based index of the first matching column. Returns 0 when there is no
        /// match, which is the same value as a match on the first column.
        /// </summary>
        private int GetMatrixColumnNumber(Matrix mtx, string columnUID)
        {
            for (var i = 0; i < mtx.Columns.Count; i++)
            {
                var column = mtx.Columns.Item(i);
                if (columnUID == column.UniqueID)
                {
                    return i;
                }
            }
            return 0;
        }
        public override void LoadToForm(Form frm)
        {
            base.LoadToForm(frm);
            MakeMachineCodeEditable(frm);

            if (withoutComboboxes == false)
            {
                var cbo = ((ComboBox)frm.Items.Item("resCbx").Specific);
                // Removes index 0 until the list is empty, so each load starts from an empty
                // combo.
                while (cbo.ValidValues.Count > 0)
                {
                    cbo.ValidValues.Remove(0, BoSearchKey.psk_Index);
                }

                for (int i = 0; i < OperationResources.Count; i++)
                {
                    OperationResources.SetCurrentLine(i);
                    // Rows whose resource id is 0 are skipped. The entry value is the id, and the
                    // description is name and id joined by a dash, for example "Press-5".
                    if (OperationResources.U_OprRscCode != 0)
                    {
                        cbo.ValidValues.Add(OperationResources.U_OprRscCode.ToString(),
                            OperationResources.ResName + "-" + OperationResources.U_OprRscCode);
                    }
                }

                // Adds a "0" entry with an empty description after the resource entries.
                cbo.ValidValues.Add("0", "");

                var dt = frm.DataSources.DataTables.Item("PerRes");
            }
        }

        public override void BeforeLoadToForm(Form frm)
        {
            AddEmptyRowToResourceProperties();
        }


        public override void LoadFromForm(Form frm)
        {
            base.LoadFromForm(frm);
        }
        /// <summary>
        /// creates an empty row in ResourceProperties for each resource in OperationResources that has none yet
        /// </summary>
        private void AddEmptyRowToResourceProperties()
        {
            // For each resource with a code, the step runs only when no property row for its id
            // already has an empty property code. So repeated calls add no second blank row.
            foreach (var item in OperationResources.Where(p => !string.IsNullOrEmpty(p.U_RscCode))
                .Select(p => new { p.U_RscCode, p.U_OprRscCode }))
            {
                if (OperationResourceProperties.Where(p => p.U_OprRscCode == item.U_OprRscCode && string.IsNullOrEmpty(p.U_PrpCode))
                        .Select(p => 1).Count() == 0)
                {
                    OperationResourceProperties.SetCurrentLine(OperationResourceProperties.Count - 1);
                    // If the last line already has a property code, Add is called before the
                    // resource id is written.
                    if (!string.IsNullOrEmpty(OperationResourceProperties.U_PrpCode))
                    {
                        OperationResourceProperties.Add();
                    }

                    OperationResourceProperties.U_OprRscCode = item.U_OprRscCode;
                    OperationResourceProperties.Add();
                }
            }
        }
        public void LoadToFormWithoutComboBoxes(Form frm)
        {
            try
            {
                withoutComboboxes = true;
                LoadToForm(frm);
            }
            finally
            {
                withoutComboboxes = false;
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// Returns at the first resource row with a code, leaving that row current. With no such
        /// row, the last row is current.
        /// </summary>
        private bool DoesOperationHasAtLeastOneResource()
        {
            for (int i = 0; i < OperationResources.Count; i++)
            {
                OperationResources.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(OperationResources.U_RscCode))
                {
                    return true;
                }
            }

            return false;
        }

        private bool CheckCodeAgainstSpecificCharacters(string code)
        {
            // Returns true when the code holds any listed character, for example "A*1". A null
            // code throws.
            var index = code.IndexOfAny(new[] { '*', '{', '}', '!', '^', '=', '<', '>', '?', '|', '%' });

            return index == -1 ? false : true;
        }
        private void RemoveResourceProperty(string ResCode, int ResID)
        {
            // An id of -1 means there is nothing to remove.
            if (ResID == -1) return;
            List<int> ListOfRowsToDelete = OperationResourceProperties.Where(p => p.U_OprRscCode == ResID && !string.IsNullOrEmpty(p.U_PrpCode)).Select(p => (p as ChildBeans).CurrentPos).ToList();
            // Rows are deleted from the highest position down, for example 5 then 2. Deleting a
            // lower row first would shift the higher positions still waiting to be deleted.
            ListOfRowsToDelete.Sort();
            ListOfRowsToDelete.Reverse();
            foreach (var row in ListOfRowsToDelete)
            {
                OperationResourceProperties.DelRowAtPos(row);
            }
        }
        private void RemoveResourcePropertiesThatNotContainsResource(List<int> Good_list)
        {
            var lista = OperationResourceProperties.Where(p => !string.IsNullOrEmpty(p.U_PrpCode)).Select(p => p.U_OprRscCode).ToList();

        }
        #endregion

    }
}
