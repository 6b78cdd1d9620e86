/*
 * Sets up the quality control test pool form: it picks the form mode from the document status,
 * fills the samples grid's data table, then sets each grid column's editability, sorting, link
 * arrows, visibility and caption. The mode must be set first, because the sample filling branches
 * on it. In add mode the rows are built in memory from the document's own values. In other modes
 * they are queried from "@CT_PF_OQCT" by pool number. Control then passes to
 * SetControlsQCTestPoolForm.
 */
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.UI.Tools
{
    internal static partial class FormTools
    {
        internal static void SetControlsOnQCTestPoolForm(Form form, IQualityControlTestPool udo)
        {
            // A status of "CL" forces view mode. Otherwise an add-mode form stays in add mode and
            // any other mode becomes OK mode.
            if (udo.U_Status == "CL")
            {
                form.Mode = BoFormMode.fm_VIEW_MODE;
            }
            else if (form.Mode != BoFormMode.fm_ADD_MODE)
            {
                form.Mode = BoFormMode.fm_OK_MODE;
            }

            if (form.Mode == BoFormMode.fm_UPDATE_MODE)
            {
                form.Mode = BoFormMode.fm_OK_MODE;
            }

            // These calls run after the mode is settled, since AddSamplesToMatrixOnQCTestPoolForm
            // checks form.Mode to choose between building and querying the rows.
            AddSamplesToMatrixOnQCTestPoolForm(form);
            ColorTestPropertyGridOnQCTestPoolForm(form);
            SetControlsQCTestPoolForm(form, udo);
        }

        private static void AddSamplesToMatrixOnQCTestPoolForm(Form form)
        {
            // Forms of any other type are left untouched.
            if (form.TypeEx == "CT_PF_QCPool")
            {
                try
                {
                    // Freezing stops redraws while the table is rebuilt. The finally block
                    // unfreezes the form even if a step throws.
                    form.Freeze(true);

                    DataTable dataTable = form.DataSources.DataTables.Item("SamplesDataTable");
                    // A new document object is filled from the form's current fields, so the
                    // values copied below match what the form shows.
                    IQualityControlTestPool udo = UdoFactoryClass.CreateDocument(string.Empty, ObjectTypes.QualityControlTestPool);
                    (udo as CylaLia.ProcessForce.API.Core.UIUDOBean).LoadFromForm(form);

                    IList<string> displayKeys = QualityControlTestPoolFormConst.Controls.SamplesGrid.ColumnList;
                    // For display columns A and B this gives SELECT 0 "#", "A", "B" from
                    // "@CT_PF_OQCT". The constant 0 is replaced by row numbers later.
                    string query = $"SELECT 0 \"#\", \"{string.Join("\", \"", displayKeys)}\" from \"@CT_PF_OQCT\"";

                    if (form.Mode == BoFormMode.fm_ADD_MODE)
                    {
                        // In add mode nothing is queried: the table is cleared and rebuilt with an
                        // integer "#" column and 100-character text columns, then given
                        // U_NumberOfSamples empty rows.
                        dataTable.Clear();
                        dataTable.Columns.Add("#", BoFieldsType.ft_Integer, 11);
                        foreach (string str in displayKeys)
                        {
                            dataTable.Columns.Add(str, BoFieldsType.ft_Text, 100);
                        }
                        dataTable.Rows.Add(udo.U_NumberOfSamples);

                        for (int x = 0; x < dataTable.Columns.Count; x++)
                        {
                            object val = null;
                            // Each listed column gets one value copied into every row. For
                            // example, 3 samples in pool 12 give three rows with U_QcPoolNo 12 and
                            // U_SampleId 0. The "#" column and unlisted columns get null and are
                            // skipped.
                            switch (dataTable.Columns.Item(x).Name)
                            {
                                case "#": val = null; break;
                                case "U_SampleId": val = 0; break;
                                case "U_QcPoolNo": val = udo.U_QcTestPoolNo; break;
                                case "U_TestProtocolNo": val = udo.U_TestProtocolNo; break;
                                case "U_Description": val = udo.U_Description; break;
                                case "Series": val = udo.Series; break;
                                case "U_TestStatus": val = udo.U_TestStatus; break;
                                case "U_InsCode": val = udo.U_InsCode; break;
                            }
                            if (val != null)
                            {
                                for (int i = 0; i < dataTable.Rows.Count; i++)
                                {
                                    dataTable.SetValue(x, i, val);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If the pool number is zero or negative, no query runs and the table
                        // keeps its current contents.
                        if (udo.U_QcTestPoolNo > 0)
                        {
                            query = $"{query} where \"U_QcPoolNo\"={udo.U_QcTestPoolNo}";
                            dataTable.ExecuteQuery(query);
                        }
                    }

                    // Rows are numbered 1 to n in the "#" column, overwriting the queried 0 or the
                    // empty add-mode value.
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        dataTable.SetValue("#", i, i + 1);
                    }
                    var matrix = form.Items.Item("QctTsRMtx").Specific as Grid;
                    SetGridStateSamplesOnQCTestPoolForm(matrix);
                    SetGridColumnTranslationOnQCTestPoolForm(matrix);
                }
                catch (Exception e)
                {
                    // Errors are registered and not rethrown, so the caller continues with the
                    // remaining setup steps.
                    CylaLia.Core.Exceptions.ExceptionHandler.RegisterError(e.Message, true, e);
                }
                finally
                {
                    form.Freeze(false);
                }
            }
        }

        internal static void SetGridStateSamplesOnQCTestPoolForm(Grid grid)
        {
            var exceptColumns = new List<string>();

            // The exception list is empty, so every column becomes read-only and sortable.
            SetAllColumnsEditable(grid, false, exceptColumns);
            SetAllColumnsSortable(grid, true, exceptColumns);

            // Each named column must exist in the grid and be an edit-text column; otherwise Item
            // or the cast in SetColumnLinkedObject fails.
            SetColumnLinkedObject(grid.Columns.Item("U_SampleId"), BoLinkedObject.lf_Items);
            SetColumnLinkedObject(grid.Columns.Item("DocNum"), BoLinkedObject.lf_Items);
            SetColumnLinkedObject(grid.Columns.Item("U_TestProtocolNo"), BoLinkedObject.lf_Items);
            SetColumnLinkedObject(grid.Columns.Item("U_TestStatus"), BoLinkedObject.lf_Items);

            grid.Columns.Item("U_QcTestNo").Visible = false;
        }

        private static void SetColumnLinkedObject(GridColumn gridColumn, BoLinkedObject boLinkedObject)
        {
            EditTextColumn dataColumn = gridColumn as EditTextColumn;
            // LinkedObjectType takes the enum's numeric value as a string.
            dataColumn.LinkedObjectType = ((int)boLinkedObject).ToString();
        }

        private static void SetAllColumnsEditable(Grid dataGrid, bool isEditable, List<string> exceptColumns)
        {
            foreach (GridColumn gridColumn in dataGrid.Columns)
            {
                string columnUid = gridColumn.UniqueID;
                // Columns whose unique ID is in exceptColumns keep their current setting.
                if (!exceptColumns.Contains(columnUid))
                {
                    SetColumnEditable(gridColumn, isEditable);
                }
            }
        }

        private static void SetAllColumnsSortable(Grid dataGrid, bool isSortable, List<string> exceptColumns)
        {
            foreach (GridColumn gridColumn in dataGrid.Columns)
            {
                string columnUid = gridColumn.UniqueID;
                if (!exceptColumns.Contains(columnUid))
                {
                    SetColumnSortable(gridColumn, isSortable);
                }
            }
        }

        internal static void SetGridColumnTranslationOnQCTestPoolForm(Grid grid)
        {
            foreach (GridColumn column in grid.Columns)
            {
                string id = column.UniqueID;

                // Only columns with an entry in the mapping get a caption change.
                if (TryGetValue(id))
                {
                    string translation = Translation.GetTranslatedColumnName(QualityControlTestPoolFormConst.ColumnNameToTranslationMessageMapping[id]);

                    // A result beginning with "Translation" is not applied, so the column keeps
                    // its existing caption.
                    if (!translation.StartsWith("Translation"))
                    {
                        column.TitleObject.Caption = translation;
                    }
                }
            }
        }

        private static bool TryGetValue(string id)
        {
            return QualityControlTestPoolFormConst.ColumnNameToTranslationMessageMapping.ContainsKey(id);
        }

        internal static void SetColumnSortable(GridColumn whsCodeColumn, bool sortable)
        {
            // Sets the header's sort flag on whatever column is passed in.
            whsCodeColumn.TitleObject.Sortable = sortable;
        }
    }
}
