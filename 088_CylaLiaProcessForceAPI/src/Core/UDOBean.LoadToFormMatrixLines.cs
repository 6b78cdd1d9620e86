/*
 * Pushes a bean's child lines into a SAP Business One form. LoadToFormBodyNewMethodology saves the
 * header fields and user data sources first. It then decides, for each child collection, whether
 * it is shown in a matrix or only in a DB data source, and hands it to the matching loader.
 * LoadToFormWithDuplicate marks every field as changed and resets the recorded rows before
 * loading. The two LoadToFormMatrixLines overloads run one algorithm: delete matrix rows whose
 * beans are gone, add rows for unrecorded beans, write each new line, flush, then rebuild
 * RowManager.OriginalRows as the row-to-bean map the next load compares against.
 */
using CylaLia.Core.UI.Disposable.Controls;
using CylaLia.Core.UI.Disposable.DataSources;
using CylaLia.ProcessForce.API.Core.Structures;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Core
{
    internal abstract partial class UDOBean : IUDOBean
    {
        /// <summary>
        /// Requires DIMode to be false. Header values are saved before any child is touched, and
        /// RemovedLines is cleared only after every child collection has been loaded.
        /// </summary>
        protected void LoadToFormBodyNewMethodology(Form frm, bool RemoveEmptyRows)
        {
            // Beans must set values into form fields before asking for them to be LoadedToForm!
            if (DIMode)
            {
                throw new UDOException("Load From Form was Not called before Load To Form", UdoTableName);
            }

            FieldDictionary.SaveValues();

            // One wrapper over the form's user data sources serves both the header save and each
            // matrix load, including the row number source.
            UDSDataHolder userdatasources = new UDSDataHolder(frm.DataSources.UserDataSources);
            FieldDictionary.SaveUDSValues(userdatasources);
            var items = frm.Items;

            foreach (var item in Childs)
            {
                Matrix matrix = null;
                bool IsMatrix = false;
                try
                {
                    // With a MatrixInformation entry for this form type, only the listed keys are
                    // matrices, taken from the child's DataManager. Without one, the child key is
                    // used as a form item id. An exception before IsMatrix is set is swallowed, so
                    // that child falls back to LoadToDbDataSourceLines.
                    if (MatrixInformation != null && MatrixInformation.ContainsKey(frm.TypeEx))
                    {
                        if (MatrixInformation[frm.TypeEx].Contains(item.Key))
                        {
                            matrix = item.Value.FieldDictionary.DataManager.GetExtendedObject() as Matrix;
                            IsMatrix = true;
                        }
                        else
                        {
                            IsMatrix = false;
                        }
                    }
                    else
                    {
                        matrix = items.Item(item.Key).Specific;
                        IsMatrix = true;
                    }
                }
                catch
                {
                }

                if (IsMatrix)
                {
                    // matrix is the SAPbouiCOM type here, so this binds to the non-disposable
                    // overload.
                    this.LoadToFormMatrixLines(RemoveEmptyRows, userdatasources, item, matrix);
                }
                else
                {
                    LoadToDbDataSourceLines(RemoveEmptyRows, item);
                }

                // The master line number is cleared after each child, whichever path loaded it.
                item.Value.MasterBean.ClearMasterLineNum();
            }
            RemovedLines.Clear();
        }

        public void LoadToFormWithDuplicate(Form frm)
        {
            FieldDictionary.SetAllFieldsAsChanged();
            foreach (var item in this.Childs)
            {
                // OriginalRows is reduced to one entry, key 0, pointing at the collection object
                // rather than at one of its lines. Row reconciliation then finds the lines
                // unrecorded and inserts and writes them as new.
                item.Value.RowManager.OriginalRows.Clear();
                item.Value.RowManager.OriginalRows.Add(0, item.Value);
                foreach (ChildBeans ch in item.Value.Childs)
                {
                    ch.FieldDictionary.SetAllFieldsAsChanged();
                }
            }
            this.LoadToFormAfterLoad(frm);
        }

        /// <summary>
        /// Uses the disposable wrappers. It saves field values before user data source values and
        /// sets the row number through ValueEx.
        /// </summary>
        private void LoadToFormMatrixLines(bool RemoveEmptyRows, DisposableUDSDataHolder userdatasources, KeyValuePair<string, ChildBeans> item, DisposableMatrix matrix)
        {
            bool DELETEROWS = RemoveEmptyRows;

            DisposableUserDataSource rownumUDS = null;
            // The row number source is looked up only when a matrix exists and the collection
            // names one.
            if (matrix != null && !string.IsNullOrEmpty(item.Value.RowNumUDS))
            {
                rownumUDS = userdatasources.Item(item.Value.RowNumUDS);
            }

            (item.Value.FieldDictionary.DataManager.DBDataSource as DisposableDbDataSource).Clear();

            RowManager Rows = item.Value.RowManager;
            var childs = item.Value.Childs;

            // With RemoveEmptyRows, lines still flagged NewRow are left out of childs. They get no
            // row insertion or RowIndex in the loop below but are still written by the NewRow
            // loop.
            if (DELETEROWS)
            {
                childs = item.Value.Childs.Where(p => ((ChildBeans)p).FieldDictionary.DataManager.NewRow == false).ToList();
                foreach (ChildBeans ch in item.Value.Childs.Where(p => ((ChildBeans)p).FieldDictionary.DataManager.NewRow == true))
                {
                    ch.FieldDictionary.DataManager.NewRow = true;
                }
            }

            // Rows recorded at the last load whose bean is no longer in childs are deleted,
            // highest first, so earlier deletions don't shift rows still to go. Matrix rows are
            // 1-based, hence OriginalLine + 1. Example: dropping recorded rows 0 and 2 deletes row
            // 3, then row 1.
            foreach (var OriginalLine in Rows.OriginalRows.Where(p => childs.Contains(p.Value) == false).Select(p => p.Key).ToArray().OrderByDescending(p => p))
            {
                // Indexes beyond the current row count are skipped.
                if (matrix.RowCount >= (OriginalLine + 1))
                {
                    matrix.DeleteRow(OriginalLine + 1);
                }
            }
            // Each kept line gets its list position as RowIndex. A line absent from OriginalRows
            // gets one matrix row via AddRow(1, i) and is flagged NewRow, so the write loop fills
            // it.
            for (int i = 0; i < childs.Count; i++)
            {
                if (Rows.OriginalRows.Values.Contains(childs[i]) == false)
                {
                    matrix.AddRow(1, i);
                    (childs[i] as ChildBeans).FieldDictionary.DataManager.NewRow = true;
                }

                (childs[i] as ChildBeans).FieldDictionary.DataManager.RowIndex = i;
            }

            if (DELETEROWS)
            {
                var NEWROWS = item.Value.Childs.Where(p => ((ChildBeans)p).FieldDictionary.DataManager.NewRow == true).Select(p => ((ChildBeans)p).FieldDictionary.DataManager.RowIndex)
                    .ToArray();
            }

            // Fields with a RelatedHeaderPropertyName get the header's value in the collection's
            // own FieldDictionary, not per line.
            var updateHeaderFieldInfo = item.Value.FieldDictionary.GetFieldInformations
                 .Where(p => p.RelatedHeaderPropertyName != "");

            if (updateHeaderFieldInfo.Any())
            {
                foreach (var fi in updateHeaderFieldInfo)
                {
                    item.Value.FieldDictionary[fi.DatabasePropertyName].Value = FieldDictionary[fi.RelatedHeaderPropertyName].Value;
                }
            }

            // Only NewRow lines are written into the matrix; other rows keep their current
            // content.
            foreach (ChildBeans ch in item.Value.Childs.Where(p => ((ChildBeans)p).FieldDictionary.DataManager.NewRow))
            {
                // If the matrix holds exactly RowIndex rows, its 1-based row RowIndex + 1 doesn't
                // exist yet, so one is added. Example: RowIndex 4 with RowCount 4 adds row 5
                // before it is read.
                if (matrix != null && matrix != null &&
                    matrix.RowCount == ch.FieldDictionary.DataManager.RowIndex)
                {
                    matrix.AddRow(1, ch.FieldDictionary.DataManager.RowIndex);
                }

                // GetLineData fills the bound data sources from the row. SaveValues then runs with
                // RowIndex set to 0, and the real index is restored so SetLineData and the
                // OriginalRows rebuild still see it.
                matrix.GetLineData(ch.FieldDictionary.DataManager.RowIndex + 1);
                int tmp_index = ch.FieldDictionary.DataManager.RowIndex;
                ch.FieldDictionary.DataManager.RowIndex = 0;
                ch.FieldDictionary.SaveValues();
                ch.FieldDictionary.DataManager.RowIndex = tmp_index;

                ch.FieldDictionary.SaveUDSValues(userdatasources);

                if (rownumUDS != null)
                {
                    // The row number source gets the 1-based position as text, e.g. RowIndex 2
                    // gives "3", before SetLineData writes the row.
                    rownumUDS.ValueEx = Convert.ToString(ch.FieldDictionary.DataManager.RowIndex + 1);
                }

                matrix.SetLineData(ch.FieldDictionary.DataManager.RowIndex + 1);
            }

            if (matrix != null)
            {
                // Copies the matrix rows into the DB data source cleared at the start.
                matrix.FlushToDataSource();
            }

            // Each flushed record index maps to the line whose RowIndex matches, or to null when
            // none does.
            item.Value.RowManager.OriginalRows.Clear();
            for (int i = 0; i < (item.Value.FieldDictionary.DataManager.DBDataSource as DisposableDbDataSource).Size; i++)
            {
                item.Value.RowManager.OriginalRows.Add(i, item.Value.Childs.FirstOrDefault(p => (p as ChildBeans).FieldDictionary.DataManager.RowIndex == i) as ChildBeans);
            }

            // With RemoveEmptyRows and an empty matrix, record 0 left in the DB data source is
            // removed.
            if (DELETEROWS && matrix.RowCount == 0)
            {
                (item.Value.FieldDictionary.DataManager.DBDataSource as DisposableDbDataSource).RemoveRecord(0);
            }
        }

        /// <summary>
        /// Works on the plain SAPbouiCOM Matrix and UserDataSource. Unlike the disposable overload,
        /// it saves user data source values before field values and sets the row number through
        /// Value.
        /// </summary>
        private void LoadToFormMatrixLines(bool RemoveEmptyRows, UDSDataHolder userdatasources, KeyValuePair<string, ChildBeans> item, Matrix matrix)
        {
            bool DELETEROWS = RemoveEmptyRows;

            SAPbouiCOM.UserDataSource rownumUDS = null;
            if (matrix != null && !string.IsNullOrEmpty(item.Value.RowNumUDS))
            {
                rownumUDS = userdatasources.Item(item.Value.RowNumUDS);
            }

            (item.Value.FieldDictionary.DataManager.DBDataSource as DBDataSource).Clear();

            RowManager Rows = item.Value.RowManager;
            var childs = item.Value.Childs;

            if (DELETEROWS)
            {
                childs = item.Value.Childs.Where(p => ((ChildBeans)p).FieldDictionary.DataManager.NewRow == false).ToList();
                foreach (ChildBeans ch in item.Value.Childs.Where(p => ((ChildBeans)p).FieldDictionary.DataManager.NewRow == true))
                {
                    ch.FieldDictionary.DataManager.NewRow = true;
                }
            }

            // Same bottom-up deletion as the disposable overload, guarded by the current row
            // count.
            foreach (var OriginalLine in Rows.OriginalRows.Where(p => childs.Contains(p.Value) == false).Select(p => p.Key).ToArray().OrderByDescending(p => p))
            {
                if (matrix.RowCount >= (OriginalLine + 1))
                {
                    matrix.DeleteRow(OriginalLine + 1);
                }
            }
            // Positions become RowIndex; unrecorded lines gain a row and the NewRow flag.
            for (int i = 0; i < childs.Count; i++)
            {
                if (Rows.OriginalRows.Values.Contains(childs[i]) == false)
                {
                    matrix.AddRow(1, i);
                    (childs[i] as ChildBeans).FieldDictionary.DataManager.NewRow = true;
                }

                (childs[i] as ChildBeans).FieldDictionary.DataManager.RowIndex = i;
            }

            if (DELETEROWS)
            {
                var NEWROWS = item.Value.Childs.Where(p => ((ChildBeans)p).FieldDictionary.DataManager.NewRow == true).Select(p => ((ChildBeans)p).FieldDictionary.DataManager.RowIndex)
                    .ToArray();
            }

            var updateHeaderFieldInfo = item.Value.FieldDictionary.GetFieldInformations
                 .Where(p => p.RelatedHeaderPropertyName != "");

            if (updateHeaderFieldInfo.Any())
            {
                foreach (var fi in updateHeaderFieldInfo)
                {
                    item.Value.FieldDictionary[fi.DatabasePropertyName].Value = FieldDictionary[fi.RelatedHeaderPropertyName].Value;
                }
            }

            foreach (ChildBeans ch in item.Value.Childs.Where(p => ((ChildBeans)p).FieldDictionary.DataManager.NewRow))
            {
                // Adds the missing last row when the matrix is one short of RowIndex + 1.
                if (matrix != null && matrix != null &&
                    matrix.RowCount == ch.FieldDictionary.DataManager.RowIndex)
                {
                    matrix.AddRow(1, ch.FieldDictionary.DataManager.RowIndex);
                }

                matrix.GetLineData(ch.FieldDictionary.DataManager.RowIndex + 1);
                // User data source values are saved while the row's buffers are loaded, before
                // SaveValues runs at index 0.
                ch.FieldDictionary.SaveUDSValues(userdatasources);

                int tmp_index = ch.FieldDictionary.DataManager.RowIndex;
                ch.FieldDictionary.DataManager.RowIndex = 0;
                ch.FieldDictionary.SaveValues();
                ch.FieldDictionary.DataManager.RowIndex = tmp_index;

                if (rownumUDS != null)
                {
                    // Sets the 1-based position, e.g. "1" for RowIndex 0, before SetLineData.
                    rownumUDS.Value = Convert.ToString(ch.FieldDictionary.DataManager.RowIndex + 1);
                }

                matrix.SetLineData(ch.FieldDictionary.DataManager.RowIndex + 1);
            }

            if (matrix != null)
            {
                matrix.FlushToDataSource();
            }

            item.Value.RowManager.OriginalRows.Clear();
            // Rebuilds the row-to-bean map from the flushed record count, null where no line has
            // that index.
            for (int i = 0; i < (item.Value.FieldDictionary.DataManager.DBDataSource as DBDataSource).Size; i++)
            {
                item.Value.RowManager.OriginalRows.Add(i, item.Value.Childs.FirstOrDefault(p => (p as ChildBeans).FieldDictionary.DataManager.RowIndex == i) as ChildBeans);
            }

            if (DELETEROWS && matrix.RowCount == 0)
            {
                (item.Value.FieldDictionary.DataManager.DBDataSource as DBDataSource).RemoveRecord(0);
            }
        }
    }
}
