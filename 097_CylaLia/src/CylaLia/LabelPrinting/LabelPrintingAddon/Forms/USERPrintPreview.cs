/*
 * Drives a SAP Business One print-preview form with the fixed UID "frmCustomPrint": it loads the
 * form from an XML batch file under a type-specific form type, fills its grid from an SQL query,
 * and reads back the rows the user ticked, the chosen printer and the copy count. Methods that
 * read or change the form look it up again by UID and hand their COM references to
 * Memory.ReleaseComObject in a finally block. The call order is CloseFormWhenOpen, LoadForm,
 * FillHeaderData and FillData, then the getters. GetRequestsToPrint turns each ticked row into
 * RequestRealFields plus extra key/value parameters. lastCreatedFormTypeEx is the only
 * form-related state kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Threading.Tasks;
using CylaLia.LabelPrinting.LabelPrintingAddon.Data;
using CylaLia.LabelPrinting.LabelPrintingAddon.Tools;
using SAPbouiCOM;
using Ninject;
using CylaLia.LabelPrinting.LabelPrintingAddon.Forms.Custom.PrintPreview;
using CylaLia.LabelPrinting.WebApiClient;
using System.Xml;
using CylaLia.LabelPrinting.WebApiData;

namespace CylaLia.LabelPrinting.LabelPrintingAddon.Forms
{
    class USERPrintPreview
    {
        /// <summary>
        /// oForm, oItem and oGrid are scratch references that each method overwrites. They keep
        /// whatever the last call stored, and most finally blocks pass them to
        /// Memory.ReleaseComObject.
        /// </summary>
        private IKernel kernel;
        private Form oForm;
        private Item oItem;
        private Grid oGrid;

        private string UDFFormUID;
        private const string FormCustomPrintUID = "frmCustomPrint";
        /// <summary>
        /// Name of the data table that FillData fills and binds to the grid; column 0 of it is the
        /// tick-box column.
        /// </summary>
        private const string DataTableName = "Dat7";
        /// <summary>
        /// Value of the printer combo entry that SetRetrievefromlinePrinter selects; FillHeaderData
        /// treats this entry as one of the listed printers.
        /// </summary>
        private const string RetrieveFromLine = "--Retrieve from line";
        private List<RequestFields> requestFields;

        private List<List<DictionaryKeyValue>> additionalParameters;

        private FormOpenData formOpenData;
        public FormOpenData FormOpenData
        {
            get
            {
                return formOpenData;
            }

            set
            {
                formOpenData = value;
            }
        }
        public List<RequestFields> RequestFields
        {
            get
            {
                return requestFields;
            }
        }

        /// <summary>
        /// Created in GetRequestsToPrint, moved forward by ProgressBarForward and stopped by
        /// ReleaseBar.
        /// </summary>
        private SAPbouiCOM.ProgressBar oProgBar = null;

        /// <summary>
        /// Exceptions are swallowed so that a progress bar that is null or already at its maximum
        /// never stops the data collection.
        /// </summary>
        private void ProgressBarForward()
        {
            try
            {
                oProgBar.Value = oProgBar.Value + 1;
            }
            catch (Exception)
            {

            }
        }
        private void ReleaseBar()
        {
            try
            {
                oProgBar.Stop();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Pobiera indeksy które należy wydrukować (szukać Y)
        /// </summary>
        private List<int> GetIndexesToPrint()
        {
            // For example, five rows with "Y" only in rows 1 and 3 give [1, 3]; an empty table
            // gives an empty list.
            var indxs = new List<int>();

            DataTable oDataTable = null;

            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);

                oDataTable = oForm.DataSources.DataTables.Item(DataTableName);

                for (int i = 0; i < oDataTable.Rows.Count; i++)
                {
                    if (oDataTable.Columns.Item(0).Cells.Item(i).Value == "Y")
                    {
                        indxs.Add(i);
                    }
                }
            }
            finally
            {
                Memory.ReleaseComObject(oDataTable, oItem, oForm);
            }

            return indxs;
        }

        /// <summary>
        /// Returns true at the first row whose column 2 is not "Printer". It returns false when
        /// every row says "Printer" or the table is empty.
        /// </summary>
        public bool HasNonDefaultPrint()
        {
            DataTable oDataTable = null;

            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);

                oDataTable = oForm.DataSources.DataTables.Item(DataTableName);

                for (int i = 0; i < oDataTable.Rows.Count; i++)
                {
                    if (oDataTable.Columns.Item(2).Cells.Item(i).Value != "Printer")
                    {
                        return true;
                    }
                }
            }
            finally
            {
                Memory.ReleaseComObject(oDataTable, oItem, oForm);
            }

            return false;
        }

        /// <summary>
        /// Builds one request from one data-table row. columnNames holds grid captions taken from
        /// column 1 onward, so each name maps to the data-table column at its list position plus
        /// one.
        /// </summary>
        private Tuple<RequestRealFields, List<DictionaryKeyValue>> GetRequestWithAdditionalFields(DataColumns dataColumns, int row, List<string> columnNames)
        {
            RequestRealFields requestRealFields = new RequestRealFields();
            List<DictionaryKeyValue> additionalParameter = new List<DictionaryKeyValue>();

            // The counter is raised before it is used, so the first caption reads column 1 and
            // column 0, the tick box, is skipped.
            var columnNameCounter = 0; //0 - Check Box = 'Y'

            foreach (var columnName in columnNames)
            {
                columnNameCounter = columnNameCounter + 1;
                // Captions that name a RequestRealFields property are written through its indexer.
                // All other captions become an additional parameter.
                if (requestRealFields.IsProperty(columnName))
                {
                    // Weight and Quantity are cast to decimal. If the read or the cast fails, the
                    // property keeps its default and the row is still returned.
                    if (columnName.Equals("Weight", StringComparison.InvariantCultureIgnoreCase) || columnName.Equals("Quantity", StringComparison.InvariantCultureIgnoreCase))
                    {
                        try
                        {
                            requestRealFields[columnName] = (decimal)dataColumns.Item(columnNameCounter).Cells.Item(row).Value;
                        }
                        catch (Exception)
                        {
                        }
                        continue;
                    }
                    else
                    {
                        try
                        {
                            requestRealFields[columnName] = dataColumns.Item(columnNameCounter).Cells.Item(row).Value;
                        }
                        catch (Exception)
                        {
                        }
                        continue;
                    }
                }
                else
                {
                    // The value is sent as a string, and its type name comes from
                    // GlobalSettings.GetTypeNameByDynamic so the receiver can interpret it.
                    var valueStr = Convert.ToString(dataColumns.Item(columnNameCounter).Cells.Item(row).Value);
                    var tableType = kernel.Get<GlobalSettings>().GetTypeNameByDynamic(dataColumns.Item(columnNameCounter).Cells.Item(row).Value);
                    additionalParameter.Add(new DictionaryKeyValue() { ParameterKey = columnName, ParameterValue = valueStr, ParameterType = tableType });
                }
            }

            return new Tuple<RequestRealFields, List<DictionaryKeyValue>>(requestRealFields, additionalParameter);
        }

        /// <summary>
        /// Needs oForm to be set already; GetRequestsToPrint fetches it first. The captions must
        /// follow the data-table column order, because GetRequestWithAdditionalFields uses the list
        /// position as the column index.
        /// </summary>
        private List<string> GetColumnNames()
        {
            var columnNames = new List<string>();

            string sMatrix = "GrdPr";
            oItem = oForm.Items.Item(sMatrix);
            oGrid = (Grid)oItem.Specific;
            for (var Index = 1; Index < oGrid.Columns.Count; Index++)
            {
                columnNames.Add(oGrid.Columns.Item(Index).TitleObject.Caption);
            }

            return columnNames;
        }

        /// <summary>
        /// Returns one tuple per ticked row, in grid order. Failures are logged instead of thrown.
        /// </summary>
        public List<Tuple<RequestRealFields, List<DictionaryKeyValue>>> GetRequestsToPrint()
        {
            List<string> columnNames;
            List<Tuple<RequestRealFields, List<DictionaryKeyValue>>> requests = new List<Tuple<RequestRealFields, List<DictionaryKeyValue>>>();
            DataTable dt = null;
            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);

                dt = oForm.DataSources.DataTables.Item(DataTableName);

                columnNames = GetColumnNames();

                var indexes = new List<int>();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Columns.Item(0).Cells.Item(i).Value == "Y")
                    {
                        indexes.Add(i);
                    }
                }

                // One task per ticked row. Filling the array through i2 keeps the results in the
                // same order as indexes.
                var tasks = new Task<Tuple<RequestRealFields, List<DictionaryKeyValue>>>[indexes.Count];

                // The maximum is the ticked count plus two: one step per task started, one after
                // WaitAll and one after collecting. For example, 3 ticked rows give a maximum of 5
                // and exactly five steps.
                oProgBar = kernel.Get<GlobalSettings>().SBO_Application.StatusBar.CreateProgressBar("Colecting information ", indexes.Count + 2, false);
                var i2 = 0;

                foreach (var i in indexes)
                {
                    // Each foreach iteration captures its own i, so every task reads its own row
                    // from dt.Columns on a worker thread.
                    tasks[i2++] = Task.Run(() =>
                    {
                        return GetRequestWithAdditionalFields(dt.Columns, i, columnNames);
                    });

                    ProgressBarForward();
                }

                // If any task throws, WaitAll raises an AggregateException before the results loop
                // runs. The catch block then logs it and an empty list is returned.
                Task.WaitAll(tasks);

                ProgressBarForward();

                foreach (var t in tasks)
                {
                    requests.Add(t.Result);
                }

                ProgressBarForward();
            }
            catch (Exception exc)
            {
                kernel.Get<GlobalSettings>().logger.Error(exc.Message);
            }
            finally
            {
                // COM references are released before the progress bar is stopped. The bar stops on
                // both success and failure.
                Memory.ReleaseComObject(dt, oItem, oForm);
                ReleaseBar();
            }
            return requests;
        }


        /// <summary>
        /// Counts every row, ticked or not. Unlike the other getters, it lets the exception
        /// propagate if the form is not open.
        /// </summary>
        public int GetAllRequestsCount()
        {
            DataTable oDataTable = null;

            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);
                oDataTable = oForm.DataSources.DataTables.Item(DataTableName);

                return oDataTable.Rows.Count;

            }
            finally
            {
                Memory.ReleaseComObject(oDataTable, oForm);
            }
        }

        /// <summary>
        /// The form is frozen while every tick box is set to "Y", so the grid redraws once at the
        /// end.
        /// </summary>
        public void SelectAllRecords()
        {
            DataTable oDataTable = null;

            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);

                oForm.Freeze(true);

                oDataTable = oForm.DataSources.DataTables.Item(DataTableName);

                for (int i = 0; i < oDataTable.Rows.Count; i++)
                {
                    oDataTable.Columns.Item(0).Cells.Item(i).Value = "Y";
                }
            }
            finally
            {
                oForm.Freeze(false);
                Memory.ReleaseComObject(oDataTable, oItem, oForm);
            }
        }

        /// <summary>
        /// Forms.Item throws when no form with this UID is open, and the catch turns that into
        /// false.
        /// </summary>
        public bool FormExists()
        {
            var res = false;

            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);
                res = oForm != null;
            }
            catch
            {
            }
            finally
            {
                Memory.ReleaseComObject(oForm);
            }

            return res;
        }
        public bool FormClose()
        {

            var res = false;
            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);
                oForm.Close();
            }
            catch
            {
            }
            finally
            {
                Memory.ReleaseComObject(oForm);
            }

            return res;
        }

        /// <summary>
        /// Returns (Left, Top) for CloseFormWhenOpen to pass on, or null when the form cannot be
        /// fetched.
        /// </summary>
        public Tuple<int, int> FormPosition()
        {
            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);
                return new Tuple<int, int>(oForm.Left, oForm.Top);
            }
            catch
            {

            }
            finally
            {
                Memory.ReleaseComObject(oForm);
            }
            return null;
        }

        /// <summary>
        /// Runs the SQL into the form's first data table and shows it in the grid bound to Dat7.
        /// The query's first column must hold "Y"/"N" values, because it becomes the tick-box
        /// column. Returns true or throws.
        /// </summary>
        public bool FillData(string typeEx, string sql)
        {
            DataTable oDataTable = null;

            try
            {
                string sMatrix = "GrdPr";

                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);

                oForm.Freeze(true);

                // The data table is created only when the form has none, so repeated calls reuse
                // the same table.
                if (oForm.DataSources.DataTables.Count == 0)
                {
                    oForm.DataSources.DataTables.Add(DataTableName);
                }
                oForm.DataSources.DataTables.Item(0).ExecuteQuery(sql);

                oItem = oForm.Items.Item(sMatrix);
                oGrid = (Grid)oItem.Specific;
                oGrid.DataTable = oForm.DataSources.DataTables.Item(DataTableName);

                // Every column except column 0 is locked, so the tick box is the only thing the
                // user can change.
                for (var Index = 1; Index < oGrid.Columns.Count; Index++)
                {
                    oGrid.Columns.Item(Index).Editable = false;

                }
                oGrid.Columns.Item(0).Type = BoGridColumnType.gct_CheckBox;

                oItem = oForm.Items.Item(sMatrix);
                oGrid = (Grid)oItem.Specific;
                oGrid.RowHeaders.TitleObject.Caption = "#";
                oGrid.RowHeaders.Width = 5;
                oGrid.AutoResizeColumns();
                oForm.Visible = true;

            }
            finally
            {
                oForm.Freeze(false);
                Memory.ReleaseComObject(oDataTable, oItem, oGrid, oForm);
            }
            return true;
        }

        /// <summary>
        /// Stays empty until FillHeaderData first runs, so CloseFormWhenOpen never closes a form
        /// this instance has not set up.
        /// </summary>
        private string lastCreatedFormTypeEx = string.Empty;

        /// <summary>
        /// additionalParameters and requestFields start as empty lists, and formOpenData starts as
        /// a new FormOpenData.
        /// </summary>
        public USERPrintPreview(IKernel kernel)
        {
            this.kernel = kernel;
            this.formOpenData = new FormOpenData();
            this.requestFields = new List<RequestFields>();
            this.additionalParameters = new List<List<DictionaryKeyValue>>();
        }

        /// <summary>
        /// Returns the combo's Value, which is the key of the selected printer entry.
        /// </summary>
        public string GetSelectedPrinter()
        {
            Items items = null;
            ComboBox combo = null;
            string result = string.Empty;
            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);
                items = oForm.Items;
                oItem = items.Item("Pcombo");
                combo = (ComboBox)oItem.Specific;
                result = combo.Value;
            }
            finally
            {
                Memory.ReleaseComObject(combo, oItem, oGrid, oForm);
            }

            return result;

        }

        /// <summary>
        /// An empty field gives 0. TryParse also leaves 0 when the text is not a number, so "3"
        /// gives 3 and "abc" gives 0.
        /// </summary>
        public int GetSelectedNumberOfCopies()
        {
            Items items = null;
            EditText text = null;
            string result = string.Empty;
            try
            {
                oForm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);
                items = oForm.Items;
                oItem = items.Item("NoCText");
                text = (EditText)oItem.Specific;
                result = text.Value;
            }
            finally
            {
                Memory.ReleaseComObject(text, oItem, oGrid, oForm);
            }
            if (string.IsNullOrEmpty(result))
                return 0;

            int copies;
            int.TryParse(result, out copies);
            return copies;
        }

        /// <summary>
        /// Every occurrence of the placeholder form type in the XML gets typeEx appended; typeEx
        /// "140" gives "CT_LP_PrnLabPr140". LoadBatchActions then creates the form from that XML.
        /// </summary>
        public void LoadForm(ref string FileName, string typeEx)
        {
            var doc = new XmlDocument();
            doc.Load(FileName);

            string sXmlString = doc.InnerXml.ToString();
            sXmlString = sXmlString.Replace("CT_LP_PrnLabPrType", "CT_LP_PrnLabPr" + typeEx);

            kernel.Get<GlobalSettings>().SBO_Application.LoadBatchActions(ref sXmlString);
        }

        /// <summary>
        /// Closes the open form only if it was last filled for a different typeEx. It then returns
        /// the old position so that FillHeaderData can reopen the form in the same place. In every
        /// other case it returns null.
        /// </summary>
        public object CloseFormWhenOpen(string typeEx)
        {
            if (FormExists() && lastCreatedFormTypeEx != string.Empty && lastCreatedFormTypeEx != typeEx)
            {
                var position = FormPosition();
                FormClose();
                return position;
            }
            return null;
        }
        /// <summary>
        /// Sets the title and optional position, clears the copies field, enables form settings for
        /// the grid, records typeEx and fills the printer combo. Errors are logged and rethrown;
        /// success returns true.
        /// </summary>
        public bool FillHeaderData(string typeEx, dynamic existingPosition)
        {
            bool Results = false;
            StaticText oStaticText = null;
            Button oButton = null;
            ComboBox comboBox = null;
            EditText copiesEditText = null;
            Items items = null;
            Form frm = null;

            string sMatrix = "GrdPr";

            try
            {
                frm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);
                items = frm.Items;

                frm.Freeze(true);
                frm.Title = loc.Strings.Print_labels_preview;
                if (existingPosition != null)
                {
                    // The cast requires a Tuple<int, int>, which is what FormPosition returns
                    // through CloseFormWhenOpen.
                    var position = (Tuple<int, int>)existingPosition;
                    frm.Left = position.Item1;
                    frm.Top = position.Item2;
                }

                oItem = items.Item("NoCText");
                copiesEditText = (EditText)oItem.Specific;
                copiesEditText.Value = "";

                oItem = items.Item(sMatrix);
                oGrid = (Grid)oItem.Specific;

                frm.Settings.MatrixUID = sMatrix;
                frm.Settings.Enabled = true;

                // typeEx is recorded before the printer list loads, so CloseFormWhenOpen compares
                // against it even if a later step throws.
                lastCreatedFormTypeEx = typeEx;

                oItem = items.Item("Pcombo");
                comboBox = (ComboBox)oItem.Specific;

                // Each licensed printer's key and value become the combo entry's value and
                // description.
                var printers = kernel.Get<PrintingWebClient>().GetAllLicencedPrinters();
                foreach (var printer in printers)
                {
                    comboBox.ValidValues.Add(printer.Key, printer.Value);
                }

                // Auto-selection happens only when the list has exactly two entries and nothing is
                // selected yet. It then picks the entry at index 1 by its key, and a failed
                // selection is ignored.
                var numberOfPrinters = printers.Count == 2; // 2= ONE printer + 1 (--retrieve from line--)
                var firstPrinterOrDefaultIndex = 1;
                if (numberOfPrinters && comboBox.Selected == null)
                {
                    var printerKeyToSelect = printers.ElementAt(firstPrinterOrDefaultIndex).Key;
                    try
                    {
                        comboBox.SelectExclusive(printerKeyToSelect, BoSearchKey.psk_ByValue);
                    }
                    catch (Exception)
                    {
                    }
                }

            }
            catch (Exception exc)
            {
                kernel.Get<GlobalSettings>().logger.Error(exc.Message);
                throw;
            }
            finally
            {
                frm.Freeze(false);
                Memory.ReleaseComObject(oStaticText, oButton, copiesEditText, comboBox, oItem, oGrid, frm);
            }


            Results = true;

            return Results;
        }

        /// <summary>
        /// Selects the "--Retrieve from line" entry by value and silently ignores the case where
        /// the entry is missing. Any other error is logged and rethrown.
        /// </summary>
        public void SetRetrievefromlinePrinter()
        {
            ComboBox comboBox = null;
            Form frm = null;
            Items items = null;
            try
            {
                frm = kernel.Get<GlobalSettings>().SBO_Application.Forms.Item(FormCustomPrintUID);
                items = frm.Items;

                frm.Freeze(true);

                oItem = items.Item("Pcombo");
                comboBox = (ComboBox)oItem.Specific;

                try
                {
                    comboBox.SelectExclusive(RetrieveFromLine, BoSearchKey.psk_ByValue);
                }
                catch (Exception)
                {
                }

            }
            catch (Exception exc)
            {
                kernel.Get<GlobalSettings>().logger.Error(exc.Message);
                throw;
            }
            finally
            {
                frm.Freeze(false);
                Memory.ReleaseComObject(comboBox, oItem, oGrid, frm);
            }
        }
    }
}
