/*
 * Static helpers for SAP Business One UI forms reached through the SAPbouiCOM interop. They cover
 * edit-text focus, scaling positions and items to the client font height, per-mode editable rules,
 * filling combo valid values from a table query, reading and writing user data sources, loading
 * document series, clicking items and matrix cells, row selection and per-cell matrix properties.
 * Most methods walk a COM chain such as form.Items to Item to Specific, or form.DataSources to a
 * named source, and release each object they obtain with Marshal.ReleaseComObject or
 * Memory.ReleaseComObject. Font scaling reads FontHeight from the Application held by
 * ConnectionHolder.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using SAPbouiCOM;
using System.Xml.Linq;
using CylaLia.Core.DI;

namespace CylaLia.Core.UI.Tools
{
    public static class FormTools
    {
        /// <summary>
        /// Looks up the item by UID and activates it as an EditText. If the item is not an
        /// EditText, the as cast yields null and setting Active throws, which reaches the caller.
        /// The COM objects are released from innermost to outermost.
        /// </summary>
        public static void SetFocusOnEditTextItem(Form form, string itemIndex)
        {
            var items = form.Items;
            try
            {
                Item item = items.Item(itemIndex);
                EditText editText = item.Specific as EditText;
                editText.Active = true;
                System.Runtime.InteropServices.Marshal.ReleaseComObject(editText);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(items);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Scales a position linearly by FontHeight / baseFontSize and truncates the result. For
        /// example, with FontHeight 12 and base 10 the coefficient is 1.2, so a position of 100
        /// becomes 120.
        /// </summary>
        public static int UpdateByFontSize(int position, int baseFontSize = 10)
        {
            float fontSize, coefficient;
            int fontSizedPosition = default(int);

            try
            {
                fontSize = Connection.ConnectionHolder.Application.FontHeight;
                coefficient = fontSize / (float)baseFontSize;
                fontSizedPosition = (int)((float)position * coefficient);
            }
            catch
            {
                throw;
            }
            return fontSizedPosition;
        }

        /// <summary>
        /// Works like UpdateByFontSize but replaces the linear ratio with fixed coefficients for
        /// font heights 10, 11, 12 and 14. Any other height keeps fontSize / baseFontSize. For
        /// example, a position of 100 at height 12 gives 100 * 1.196 = 119.6, truncated to 119,
        /// while at height 13 it gives 130.
        /// </summary>
        public static int UpdateFormByFontSize(int position, int baseFontSize = 10)
        {
            int fontSize;
            float coefficient;
            int fontSizedPosition = default(int);
            try
            {
                fontSize = Connection.ConnectionHolder.Application.FontHeight;
                coefficient = (float)fontSize / (float)baseFontSize;

                switch (fontSize) //to return exact same value as by manual setting
                {
                    case 10:
                        coefficient = 1;
                        break;
                    case 11:
                        coefficient = 1.05f;
                        break;
                    case 12:
                        coefficient = 1.196f;
                        break;
                    case 14:
                        coefficient = 1.361f;
                        break;
                }

                fontSizedPosition = (int)((float)position * coefficient);
            }
            catch
            {
                throw;
            }
            return fontSizedPosition;
        }

        /// <summary>
        /// Repositions every item in arrItems relative to orgItem. Top and Height are copied from
        /// orgItem, while Left and Width are scaled by sizeDiff. When releaseComObjects is true,
        /// every item and orgItem are released, so the caller must not touch them afterwards.
        /// </summary>
        public static void UpdateFontSize(Item[] arrItems, Item orgItem, bool releaseComObjects = true, int baseFontSize = 10)
        {
            SAPbobsCOM.CompanyService oCmpSrv = Connection.ConnectionHolder.Company.GetCompanyService();
            float fontSize = Connection.ConnectionHolder.Application.FontHeight;
            Application app = Connection.ConnectionHolder.Application;


            float coefficient = (float)fontSize / (float)baseFontSize;
            float diff = fontSize - baseFontSize;
            // sizeDiff grows by half of the coefficient's excess over 1. At FontHeight 12 with
            // base 10, coefficient is 1.2, diff is 2 and sizeDiff is 1.1. A Left of 100 becomes
            // 100 * 1.1 + 100 * (1 / 20) = 115, and a Width of 80 becomes 88.
            float sizeDiff = ((coefficient - 1f) / 2f) + 1;

            foreach (Item item in arrItems)
            {
                item.Top = orgItem.Top;

                item.Left = (int)(item.Left * sizeDiff + item.Left * ((diff - 1) / 20));

                item.Height = (int)orgItem.Height;
                item.Width = (int)(item.Width * sizeDiff);
                if (releaseComObjects) System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
            }
            if (releaseComObjects) System.Runtime.InteropServices.Marshal.ReleaseComObject(orgItem);
        }


        /// <summary>
        /// Turns the four nullable flags into a form-mode bitmask: 1 is Ok, 2 is Add, 4 is Find and
        /// 8 is View. Modes passed as true go into rigthShift, which marks the item editable. Modes
        /// passed as false stay in leftShift, which marks it non-editable. Modes passed as null are
        /// cleared from both masks, so their setting is left untouched.
        /// </summary>
        public static void SetAutoManagedAttributeToAll(bool? afm_Ok, bool? afm_Add, bool? afm_Find, bool? afm_View, System.Collections.IEnumerable items)
        {
            int rigthShift = 0, leftShift;

            if (afm_Ok != null && afm_Ok == true) rigthShift = rigthShift | 1;
            if (afm_Add != null && afm_Add == true) rigthShift = rigthShift | 2;
            if (afm_Find != null && afm_Find == true) rigthShift = rigthShift | 4;
            if (afm_View != null && afm_View == true) rigthShift = rigthShift | 8;

            // The complement also keeps every bit above 8 set. For example, Ok=true, Add=false and
            // Find, View null gives rigthShift 1, and leftShift has bit 2 plus all bits from 16
            // upward.
            leftShift = ~rigthShift;
            if (afm_Ok == null) leftShift = leftShift & ~1;
            if (afm_Add == null) leftShift = leftShift & ~2;
            if (afm_Find == null) leftShift = leftShift & ~4;
            if (afm_View == null) leftShift = leftShift & ~8;

            foreach (Item item in items)
            {
                // Folders and the items with UIDs "1" and "2" are never changed. Every item that
                // is processed is released inside this loop.
                if (item.Type == BoFormItemTypes.it_FOLDER || item.UniqueID == "1" || item.UniqueID == "2") continue;
                item.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, rigthShift, BoModeVisualBehavior.mvb_True);
                item.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, leftShift, BoModeVisualBehavior.mvb_False);
                System.Runtime.InteropServices.Marshal.ReleaseComObject(item);
            }
        }



        /// <summary>
        /// Resolves each UID to an Item and releases the Items collection. It then hands the list
        /// to SetAutoManagedAttributeToAll, which applies the masks and releases each collected
        /// Item. An unknown UID throws before any attribute is changed.
        /// </summary>
        public static void SetAutoManagedAttributeToItems(bool? afm_Ok, bool? afm_Add, bool? afm_Find, bool? afm_View, System.Collections.Generic.IEnumerable<string> items, Form form)
        {
            List<Item> itemsList;
            Items BaseItems;
            try
            {
                itemsList = new List<Item>();
                BaseItems = form.Items;
                foreach (string item in items)
                    itemsList.Add(BaseItems.Item(item));
                System.Runtime.InteropServices.Marshal.ReleaseComObject(BaseItems);
                SetAutoManagedAttributeToAll(afm_Ok, afm_Add, afm_Find, afm_View, itemsList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Wraps the single ValidValues in a one-element array so it goes through the list overload
        /// below.
        /// </summary>
        public static void FillValidValuesFromTable(SAPbouiCOM.IValidValues validValues, string table, string valueCol, string descCol, bool addEmptyVal = false)
        {
            try
            {
                FillValidValuesFromTable(new SAPbouiCOM.IValidValues[] { validValues }, table, valueCol, descCol, addEmptyVal);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Gives every list in validValuesList identical content. First each list is cleared, then
        /// an optional empty value and description is added at the top, then one pair is added for
        /// every row of the table. The query runs once, and each row is added to all lists before
        /// the recordset advances, so the row order matches across the lists.
        /// </summary>
        public static void FillValidValuesFromTable(System.Collections.IEnumerable validValuesList, string table, string valueCol, string descCol, bool addEmptyVal = false)
        {
            try
            {
                foreach (ValidValues validValues in validValuesList)
                {
                    int valCnt = validValues.Count;
                    // Entries are removed from the highest index down, so the index of each entry
                    // still to be removed stays valid after the previous removal.
                    for (int i = valCnt; i > 0; i--)
                        validValues.Remove(i - 1, BoSearchKey.psk_Index);
                }

                if (addEmptyVal)
                {
                    foreach (ValidValues validValues in validValuesList)
                        validValues.Add("", "");
                }

                QueryManager qm = new QueryManager();
                // Each name has its embedded double quotes doubled and is then wrapped in quotes.
                // For example, a"b becomes "a""b", which keeps it a single quoted identifier. The
                // fields are still read back by their unquoted names.
                string quotedValueCol = QuoteIdentifier(valueCol);
                string quotedDescCol = QuoteIdentifier(descCol);
                string quotedTable = QuoteIdentifier(table);
                qm.CommandText = $@"SELECT ""{quotedValueCol}"", ""{quotedDescCol}"" FROM ""{quotedTable}""";
                // The using block disposes the recordset even if adding a value throws.
                using (CTRecordset rset = qm.Execute(""))
                {
                    while (!rset.EoF)
                    {
                        foreach (ValidValues validValues in validValuesList)
                            validValues.Add(rset.Fields.Item(valueCol).Value, rset.Fields.Item(descCol).Value);
                        rset.MoveNext();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Escapes a name for use inside a double-quoted SQL identifier. A null input returns null.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return name?.Replace("\"", "\"\"");
        }


        /// <summary>
        /// Returns ValueEx of the named user data source, or null if any step fails, for example
        /// when the name does not exist. The finally block releases the COM objects on both paths.
        /// </summary>
        public static string GetUDSValue(Form form, string udsName)
        {
            DataSource DS = null;
            UserDataSources UDSs = null;
            UserDataSource UDS = null;


            try
            {
                DS = form.DataSources;
                UDSs = DS.UserDataSources;
                UDS = UDSs.Item(udsName);
                return UDS.ValueEx;
            }
            catch
            {
                return null;
            }
            finally
            {
                Memory.ReleaseComObject(UDS);
                Memory.ReleaseComObject(UDSs);
                Memory.ReleaseComObject(DS);
            }
        }

        /// <summary>
        /// Unlike GetUDSValue, a failed lookup or assignment propagates to the caller. The objects
        /// are still released in finally.
        /// </summary>
        public static void SetUDSValue(Form form, string udsName, string newVal)
        {
            DataSource DS = null;
            UserDataSources UDSs = null;
            UserDataSource UDS = null;
            try
            {
                DS = form.DataSources;
                UDSs = DS.UserDataSources;
                UDS = UDSs.Item(udsName);
                UDS.ValueEx = newVal;
            }
            catch
            {
                throw;
            }
            finally
            {
                Memory.ReleaseComObject(UDS);
                Memory.ReleaseComObject(UDSs);
                Memory.ReleaseComObject(DS);
            }
        }

        /// <summary>
        /// The returned UserDataSource is not released here, so the caller owns it and must release
        /// it. Only the collections are released. Any failure returns null.
        /// </summary>
        public static UserDataSource GetUDS(Form form, string udsName)
        {
            DataSource DS = null;
            UserDataSources UDSs = null;
            UserDataSource UDS = null;


            try
            {
                DS = form.DataSources;
                UDSs = DS.UserDataSources;
                UDS = UDSs.Item(udsName);
                return UDS;
            }
            catch
            {
                return null;
            }
            finally
            {
                Memory.ReleaseComObject(UDSs);
                Memory.ReleaseComObject(DS);
            }
        }

        /// <summary>
        /// Loads the add-mode series for objectType into the named combo box. It then writes the
        /// default series and its next DocNum, obtained for the company selected by token, into row
        /// 0 of the form's DB data source. An empty objectType falls back to form.TypeEx.
        /// </summary>
        public static void SetSeriesForDocuments(Form form, string SeriesCmb, string table, string objectType = "", string token = "")
        {
            Items frmItems = null;
            Item frmCMBItem = null;
            ComboBox frmCombo = null;
            DataSource frmDS = null;
            DBDataSources frmDBDS = null;
            DBDataSource frmDBDSDT = null;
            ValidValues frmValidValues = null;

            int defSeries = 0;
            int docNum;

            try
            {
                if (objectType == "") objectType = form.TypeEx;
                // User tables are addressed with an '@' prefix, so "ABC" becomes "@ABC" while
                // "@ABC" is left as is. An empty table string throws on table[0].
                if (table[0] != '@') table = "@" + table;
                frmItems = form.Items;
                frmCMBItem = frmItems.Item(SeriesCmb);
                frmCombo = frmCMBItem.Specific as ComboBox;
                frmValidValues = frmCombo.ValidValues;

                frmDS = form.DataSources;
                frmDBDS = frmDS.DBDataSources;
                frmDBDSDT = frmDBDS.Item(table);
                docNum = 0;

                frmValidValues.LoadSeries(objectType, BoSeriesMode.sf_Add);
                defSeries = CylaLia.Core.DI.Tools.DocumentsHelper.GetDefaultSeriesForDocument(ConnectionHolder.GetCompany(token)/*Company*/, objectType /*DocType*/, out docNum);

                frmDBDSDT.SetValue("Series", 0, defSeries.ToString());
                frmDBDSDT.SetValue("DocNum", 0, docNum.ToString());
                Memory.ReleaseComObject(frmDBDSDT, frmDBDS, frmDS, frmValidValues, frmCombo, frmCMBItem, frmItems);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sets ExpandType on each named combo box. The combo and its item are released every
        /// iteration, before the next UID is looked up.
        /// </summary>
        public static void ChangeComboBoxesExpandType(Form form, BoExpandType expandType, params string[] comboBoxesNames)
        {
            Items items = null;
            Item item = null;
            ComboBox combo = null;

            try
            {
                items = form.Items;
                foreach (string itemUID in comboBoxesNames)
                {
                    item = items.Item(itemUID);
                    combo = item.Specific as ComboBox;
                    combo.ExpandType = expandType;
                    Memory.ReleaseComObject(combo, item);
                }
                Memory.ReleaseComObject(items);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up the item by UID, clicks it and then releases both COM objects.
        /// </summary>
        public static void ClickOnItem(Form form, string itemName)
        {
            Items items = null;
            Item item = null;
            try
            {
                items = form.Items;
                item = items.Item(itemName);
                item.Click();
                Memory.ReleaseComObject(item, items);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Two row values have a special meaning. A row of -1 targets the row equal to the column's
        /// cell count, and -2 targets the row returned by GetNextSelectedRow. Any other value is
        /// passed to Cells.Item unchanged.
        /// </summary>
        public static void ClickOnCell(Form form, string matrixName, string colName, int row, BoCellClickType clickType = BoCellClickType.ct_Regular)
        {
            Items items = null;
            Item item = null;
            Matrix matrix = null;
            Columns cols = null;
            Column col = null;
            Cells cells = null;
            Cell cell = null;
            try
            {
                items = form.Items;
                item = items.Item(matrixName);
                matrix = item.Specific as Matrix;
                cols = matrix.Columns;
                col = cols.Item(colName);
                cells = col.Cells;
                if (row == -1) row = cells.Count;
                else if (row == -2) row = matrix.GetNextSelectedRow();
                cell = cells.Item(row);
                cell.Click(clickType);
                Memory.ReleaseComObject(cell, cells, col, cols, matrix, item, items);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Parses the named user data source as a TimeSpan. An empty value yields a zero span and
        /// returns true. An unparsable value yields a zero span and returns false. For example,
        /// "01:30:00" yields 1 hour 30 minutes and true. A failed lookup of the data source throws.
        /// </summary>
        public static bool GetUDSDuration(Form form, out TimeSpan ts, string udsName)
        {
            DataSource DS = null;
            UserDataSources UDSs = null;
            UserDataSource UDS = null;
            try
            {
                DS = form.DataSources;
                UDSs = DS.UserDataSources;
                UDS = UDSs.Item(udsName);
                bool parsed;
                try
                {
                    if (UDS.ValueEx == "") ts = new TimeSpan(); //a workaround, for when in UDS there is nothing
                    else ts = TimeSpan.Parse(UDS.ValueEx);
                    parsed = true;
                }
                catch
                {
                    ts = new TimeSpan();
                    parsed = false;
                }
                finally
                {
                    // This finally block sits inside the outer try, so the objects are released
                    // whether or not parsing succeeds.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(UDS);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(UDSs);
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(DS);
                }
                return parsed;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Calls SelectRow with multiselect off, so the given row replaces any current selection.
        /// </summary>
        public static void SetSelectedRowSingle(Form form, string matrixName, int row)
        {
            Matrix mtx = null;
            Items items = null;
            Item item = null;
            try
            {
                items = form.Items;
                item = items.Item(matrixName);
                mtx = item.Specific as Matrix;
                mtx.SelectRow(row, true, false);
                Memory.ReleaseComObject(mtx, item, items);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns GetNextSelectedRow from its default start, which is the first selected row.
        /// </summary>
        public static int GetSelectedRowSingle(Form form, string matrixName)
        {
            Matrix mtx = null;
            Items items = null;
            Item item = null;
            try
            {
                items = form.Items;
                item = items.Item(matrixName);
                mtx = item.Specific as Matrix;
                int result = mtx.GetNextSelectedRow();
                Memory.ReleaseComObject(mtx, item, items);
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Converts rowSettings into a CommonSetting XML document and applies it in one
        /// UpdateFromXML call. The dictionary is keyed by row, then by column, and holds a list of
        /// attribute names and values. A null matrix does nothing.
        /// </summary>
        public static void SetPropertiesForMatrixCells(Matrix mtx, Dictionary<int, Dictionary<int, List<Tuple<string, object>>>> rowSettings)
        {
            if (mtx != null)
            {
                var commonSetting = mtx.CommonSetting;
                try
                {
                    XElement element = new XElement("CommonSetting");
                    XElement rows = new XElement("Rows");
                    element.Add(rows);
                    foreach(var rowItem in rowSettings)
                    {
                        foreach(var cellItem in rowItem.Value)
                        {
                            foreach(var propItem in cellItem.Value)
                            {
                                // A separate Row element is emitted for each property. For
                                // example, {3: {2: [("FontColor", 255)]}} gives <Row
                                // rowNum="3"><Cells><Cell colNum="2"
                                // FontColor="255"/></Cells></Row>, and two properties on one cell
                                // give two Row elements with the same rowNum. Each property name
                                // must be a valid XML name, or XAttribute throws.
                                XElement row = new XElement("Row",new XAttribute("rowNum", rowItem.Key));
                                XElement cells = new XElement("Cells");
                                XElement cell = new XElement("Cell", new XAttribute("colNum", cellItem.Key), new XAttribute(propItem.Item1, propItem.Item2));
                                cells.Add(cell);
                                row.Add(cells);
                                rows.Add(row);
                            }
                        }
                    }
                   
                    commonSetting.UpdateFromXML(element.ToString());
                }
                finally
                {
                    // CommonSetting is released even when building or applying the XML throws.
                    Core.DI.Tools.Memory.ReleaseComObject(commonSetting);
                }
            }
        }
    }
}
