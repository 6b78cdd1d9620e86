/*
 * Fills the inventory and planning tabs of an item-details form in the SAP Business One UI API
 * from the revision picked in its combo boxes. SetInventoryData loads the form into an
 * item-details object and copies the chosen revision's stock settings into user data sources. It
 * then switches between header-level and per-warehouse min, max and required stock by the
 * manage-by-warehouse checkbox, and reloads the warehouse data table with FillDynamiclyGrid passed
 * as the fill delegate. FillDynamiclyGrid reads the static RevisionProp and ItemCodeProp, which
 * SetInventoryData sets just before that reload, so that order must hold. GetRevisionsCodes
 * refills both revision combos, and SetPlannigData copies the planning settings of the revision
 * selected on the planning tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SAPbouiCOM;
using CylaLia.Core.UI.Tools;
using CylaLia.Core.UI.Tools.Converters;
using System.Xml.XPath;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Queries.ItemDetails;
using CylaLia.ProcessForce.API.Queries;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.DI.Database;
namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    internal class ItemDetaisGUITools
    {
        /// <summary>
        /// Static, so one pair of values is shared by every form in the process; FillDynamiclyGrid
        /// only queries stock quantities when both this and ItemCodeProp are non-empty.
        /// </summary>
        static string RevisionProp;
        static string ItemCodeProp;

        /// <summary>
        /// Works on the XML form of the warehouse data table (Row elements holding Cell elements
        /// with ColumnUid and Value). It builds a warehouse code to name lookup from OWHS and loads
        /// the stock quantities for the current item and revision. It then writes the name and five
        /// quantity cells into each row and finally sorts the rows by warehouse code. Any exception
        /// is rethrown to the caller.
        /// </summary>
        internal static void FillDynamiclyGrid(ref XDocument dt)
        {

            try
            {
                // Holds every warehouse code and name from OWHS; Dictionary.Add throws if a code
                // comes back twice.
                var revs = new Dictionary<string, string>();
                var qm = new QueryManager()
                {
                    SimpleTableName = "OWHS"
                };
                qm.SetSimpleResultFields("WhsCode", "WhsName");
                using (var ds = qm.ExecuteSimpleParameters(string.Empty))
                {
                    // The recordset is walked by RecordCount, so MoveNext must follow each read or
                    // the same record would be added again.
                    for (var i = 0; i < ds.RecordCount; i++)
                    {
                        revs.Add(ds.Fields.Item("WhsCode").Value, ds.Fields.Item("WhsName").Value);
                        ds.MoveNext();
                    }
                }
                var quants = new List<ItemWrehouseQuantities>();
                // Without both static values the list stays empty and every row below is written
                // with zeros.
                if (!string.IsNullOrEmpty(ItemCodeProp) && !string.IsNullOrEmpty(RevisionProp))
                {
                    var tmp = new ItemDetailsBaseQuerties();
                    using (var recordset = tmp.GetWarehouseQuantitiesForItem(string.Empty, ItemCodeProp, RevisionProp))
                    {
                        for (var i = 0; i < recordset.RecordCount; i++)
                        {
                            // The constructor takes its arguments in the order code, in stock,
                            // committed, on pick, ordered, available, which differs from the
                            // column order written to the grid below.
                            quants.Add(new ItemWrehouseQuantities(recordset.Fields.Item("WhsCode").Value, recordset.Fields.Item("InStock").Value, recordset.Fields.Item("Commited").Value, recordset.Fields.Item("OnPick").Value, recordset.Fields.Item("Ordered").Value, recordset.Fields.Item("Available").Value));
                            recordset.MoveNext();
                        }
                    }
                }
                foreach (var row in dt.Descendants("Row"))
                {
                    // Zero defaults mean a warehouse with no quantity record still gets 0 in every
                    // quantity cell.
                    double avail = 0, instock = 0, commited = 0, ordered = 0, onpick = 0;
                    // A row without a U_WhsCode cell makes FirstOrDefault return null and throws
                    // here, and that exception is rethrown by the catch below.
                    var whsCode = row.Descendants("Cell").FirstOrDefault(p => p.Element("ColumnUid").Value == "U_WhsCode").Element("Value").Value;
                    // The indexer throws KeyNotFoundException when the row's warehouse code is not
                    // in OWHS.
                    var whsName = revs[whsCode];
                    if (!string.IsNullOrEmpty(whsName))
                    {
                        DataTableDbDataSourceTools.SetCellValue(row, "InvWhsNmDs", whsName);                        
                    }
                    // Codes are matched ignoring case, and only the first match is used if several
                    // records share a code.
                    var wareQuantity = quants.Where(q => q.WhsCode.Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (wareQuantity != null)
                    {
                        instock = wareQuantity.InStock;
                        avail = wareQuantity.Available;
                        ordered = wareQuantity.Ordered;
                        commited = wareQuantity.Commited;
                        onpick = wareQuantity.OnPick;
                    }
                    // Each double is turned into a string through DoubleConverter before it goes
                    // into the cell.
                    DataTableDbDataSourceTools.SetCellValue(row, "OnHandCol", DoubleConverter.Converter.Convert(instock));
                    DataTableDbDataSourceTools.SetCellValue(row, "AvailCol", DoubleConverter.Converter.Convert(avail));
                    DataTableDbDataSourceTools.SetCellValue(row, "OrderCol", DoubleConverter.Converter.Convert(ordered));
                    DataTableDbDataSourceTools.SetCellValue(row, "CommitCol", DoubleConverter.Converter.Convert(commited));
                    DataTableDbDataSourceTools.SetCellValue(row, "ComPorCol", DoubleConverter.Converter.Convert(onpick));
                }
                // Sorting runs after all cells are filled, so each row moves with its computed
                // values.
                SortXDocument(ref dt,"U_WhsCode");
            }
            catch (Exception)
            {

                throw;
            }
         
        }

        /// <summary>
        /// Orders the Row elements by the text of the Value under the cell whose ColumnUid equals
        /// columnName. It uses ordinary string ordering, so a row lacking that cell gets a null key
        /// and sorts first. Any exception is swallowed, so the caller always continues.
        /// </summary>
        private static void SortXDocument(ref XDocument doc,string columnName)
        {
            try
            {
                // ToList materializes the sorted rows before they are removed; a lazy query run
                // after Remove would find no rows left to reorder.
                var elements = doc.Descendants("Row").OrderBy(x => x.XPathSelectElements("Cells/Cell").Where(c => c.Element("ColumnUid").Value == columnName).Elements("Value").FirstOrDefault()?.Value).ToList();
                // With no rows the document is left untouched.
                if (elements.Count > 0)
                {
                    doc.Descendants("Row").Remove();
                    // All sorted rows are appended to the first Rows element found, whatever
                    // parent they had before.
                    var parent = doc.Descendants("Rows").FirstOrDefault();
                    foreach (var sortElement in elements)
                    {
                        parent.Add(sortElement);
                    }
                }
            }
            catch (Exception)
            {

            }          
        }

        /// <summary>
        /// Every form item, column and data source is fetched before the try block so the finally
        /// block can release each COM object. The revision is taken from the inventory revision
        /// combo.
        /// </summary>
        internal static void SetInventoryData(Form form, bool clearInventoryDatatable = true)
        {
            var invRevCode = "inrevcbx";
            var invRevDesc = "inrvnedt";
            var items = form.Items;
            var invRevDescItem = items.Item(invRevDesc);
            var invRevDescEdit = (EditText)invRevDescItem.Specific;
            var revCodeItem = items.Item(invRevCode);
            var revCodeCombo = (ComboBox)revCodeItem.Specific;
            var itemInvWhsMng = items.Item("MibwCbx");
            var mbwCBX = (CheckBox)itemInvWhsMng.Specific;
            var maxStockItem = items.Item("invMaxTxt");
            var minStockItem = items.Item("invMinTxt");
            var reqStockItem = items.Item("invreqPur");
            var whsMtx = items.Item("invWhsMtx");
            var grid = (Grid)whsMtx.Specific;
            var minCol = (EditTextColumn)grid.Columns.Item("U_MinStock");
            // Automatic sum is turned on for each numeric column of the warehouse grid.
            minCol.ColumnSetting.SumType = BoColumnSumType.bst_Auto;
            var reqCol = (EditTextColumn)grid.Columns.Item("U_ReqStock");
            reqCol.ColumnSetting.SumType = BoColumnSumType.bst_Auto;
            var max = (EditTextColumn)grid.Columns.Item("U_MaxStock");
            max.ColumnSetting.SumType = BoColumnSumType.bst_Auto;
            var onHandCol = (EditTextColumn)grid.Columns.Item("OnHandCol");
            onHandCol.ColumnSetting.SumType = BoColumnSumType.bst_Auto;
            var availCol = (EditTextColumn)grid.Columns.Item("AvailCol");
            availCol.ColumnSetting.SumType = BoColumnSumType.bst_Auto;
            var commitCol = (EditTextColumn)grid.Columns.Item("CommitCol");
            commitCol.ColumnSetting.SumType = BoColumnSumType.bst_Auto;
            var orderCol = (EditTextColumn)grid.Columns.Item("OrderCol");
            orderCol.ColumnSetting.SumType = BoColumnSumType.bst_Auto;
            var comPorCol = (EditTextColumn)grid.Columns.Item("ComPorCol");
            comPorCol.ColumnSetting.SumType = BoColumnSumType.bst_Auto;
            var revMtx = items.Item("idtRevMtx");
            var datasourcwes = form.DataSources;
            var dbDataOwnerSources = datasourcwes.DBDataSources;
            var uds = datasourcwes.UserDataSources;
            var reqUds = uds.Item("ReqstoUds");
            var minUds = uds.Item("MinstoUds");
            var maxUds = uds.Item("MaxstoUds");
            var dt = datasourcwes.DataTables.Item("InvDatDT");
            var parentDBDataS = dbDataOwnerSources.Item("@CT_PF_IDT13");
            try
            {

                // Freezing stops redraws during the many updates below; the finally block always
                // unfreezes.
                form.Freeze(true);
                var oitem = ItemDetails.CreateDocument(string.Empty);
                // The clear is optional here, but the rows are cleared again later whatever this
                // flag says.
                if (clearInventoryDatatable)
                    dt.Rows.Clear();
                List<string> columnNames = new List<string> {"U_RevisionCode","U_WhsCode" };
                // Runs before LoadFromForm, so the item object is read from the form after the
                // data table has been copied into the @CT_PF_IDT13 source.
                DataTableDbDataSourceTools.CopyDataTableToDBDataSource(dt, parentDBDataS,columnNames, "U_ParentItemCode");
                (oitem as UIUDOBean).LoadFromForm(form, new[] { "header", "idtRevMtx", "invWhsMtx" });
                // When no revision matches the combo value, rev is null and the next line throws;
                // the empty catch swallows it and the form is only unfrozen and released.
                var rev = oitem.Revisions.Where(r => r.U_Code == revCodeCombo.Value).FirstOrDefault();
                invRevDescEdit.Value = rev.U_Description;
                // The yes/no enum is stored as "Y" or "N" in the user data source.
                uds.Item("MgbWhsUds").Value = rev.U_ManagInvByWhs == YesNoType.Yes ? "Y" : "N";
                reqUds.Value = rev.U_ReqStock.ToString();
                minUds.Value = rev.U_MinStock.ToString();
                maxUds.Value = rev.U_MaxStock.ToString();
                // When the checkbox is ticked, stock limits are kept per warehouse: the header
                // fields are disabled and the three grid columns are shown and editable. When it
                // is clear, the reverse applies.
                var mbwCBXChecked = mbwCBX.Checked;
                maxStockItem.Enabled = !mbwCBXChecked;
                minStockItem.Enabled = !mbwCBXChecked;
                reqStockItem.Enabled = !mbwCBXChecked;
                // The editable attribute is also set through SetAutoManagedAttribute so it follows
                // the same checked state as Enabled.
                maxStockItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, mbwCBXChecked ? BoModeVisualBehavior.mvb_False : BoModeVisualBehavior.mvb_True);
                minStockItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, mbwCBXChecked ? BoModeVisualBehavior.mvb_False : BoModeVisualBehavior.mvb_True);
                reqStockItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, mbwCBXChecked ? BoModeVisualBehavior.mvb_False : BoModeVisualBehavior.mvb_True);
                minCol.Visible = mbwCBXChecked;
                reqCol.Visible = mbwCBXChecked;
                max.Visible = mbwCBXChecked;
                minCol.Editable = mbwCBXChecked;
                reqCol.Editable = mbwCBXChecked;
                max.Editable = mbwCBXChecked;
                var filerstings = new Dictionary<string, string>();
                // The reload is filtered to the selected revision code and the document Code.
                filerstings.Add("U_RevisionCode", oitem.Revisions.Where(r => r.U_Code == revCodeCombo.Value).First().U_Code);
                filerstings.Add("Code", oitem.Code);
                dt.Rows.Clear();
                // These must be set before the copy below, because the FillDynamiclyGrid delegate
                // passed to it reads them.
                RevisionProp = revCodeCombo.Value;
                ItemCodeProp = oitem.U_ItemCode;
                DataTableDbDataSourceTools.CopyDbDataSourceToDataTable(dt, parentDBDataS, filerstings, new DataTableDbDataSourceTools.LoadFillValuesDelegate(ItemDetaisGUITools.FillDynamiclyGrid));
            }
            catch (Exception)
            {
            }
            finally
            {
                // Unfreezing and releasing happen here, so they also run after an error that the
                // empty catch swallowed.
                form.Freeze(false);

                Memory.ReleaseComObject(maxUds);
                Memory.ReleaseComObject(minUds);
                Memory.ReleaseComObject(reqUds);
                Memory.ReleaseComObject(parentDBDataS);
                Memory.ReleaseComObject(dt);
                Memory.ReleaseComObject(uds);
                Memory.ReleaseComObject(dbDataOwnerSources);
                Memory.ReleaseComObject(datasourcwes);
                Memory.ReleaseComObject(revMtx, commitCol, comPorCol, orderCol, availCol, onHandCol,
                max, reqCol,
                minCol, grid, whsMtx);

                Memory.ReleaseComObject(maxStockItem, minStockItem, reqStockItem);

                Memory.ReleaseComObject(mbwCBX);
                Memory.ReleaseComObject(itemInvWhsMng);
                Memory.ReleaseComObject(revCodeCombo);
                Memory.ReleaseComObject(revCodeItem);
                Memory.ReleaseComObject(invRevDescEdit);
                Memory.ReleaseComObject(invRevDescItem);
                Memory.ReleaseComObject(items);
            }
        }
        /// <summary>
        /// Loads the form into an item-details object and copies the planning settings of the
        /// revision chosen in the planning combo into user data sources. Integer fields go through
        /// ToString, while quantity fields go through DoubleConverter.ConvertToUI. Any exception is
        /// swallowed and the form is unfrozen in finally.
        /// </summary>
        internal static void SetPlannigData(Form form)
        {
            var items = form.Items;
            var pldrevs = items.Item("pldevcbx");
            var pldrevisionCombo = (ComboBox)pldrevs.Specific;
            var pldrevd = items.Item("pldvnedt");
            var pldrevdEdit = (EditText)pldrevd.Specific;
            var datasourcesp = form.DataSources;
            var uds = datasourcesp.UserDataSources;
            try
            {
                form.Freeze(true);
                var oitem = ItemDetails.CreateDocument(string.Empty);
                (oitem as UIUDOBean).LoadFromForm(form, new[] { "header", "idtRevMtx", "invWhsMtx" });
                // A revision code with no match leaves rev null, and the exception that follows is
                // swallowed by the empty catch.
                var rev = oitem.Revisions.Where(r => r.U_Code == pldrevisionCombo.Value).FirstOrDefault();
                pldrevdEdit.Value = rev.U_Description;
                uds.Item("PlnMetUds").Value = rev.U_PlanningMethod;
                uds.Item("FrcPrmUds").Value = rev.U_ForcePrimaryDemand == YesNoType.Yes ? "Y" : "N";
                uds.Item("UseIPPUds").Value = rev.U_UseItmPerPurchUnit == YesNoType.Yes ? "Y" : "N";
                uds.Item("IltScpUds").Value = rev.U_ILeadTimeScope;
                uds.Item("PrcMetUds").Value = rev.U_ProcurementMethod;
                uds.Item("CmpWhsUds").Value = rev.U_ComponentWH;
                uds.Item("ordIntUds").Value = rev.U_OrderInterval.ToString();
                uds.Item("OrdMltUds").Value = DoubleConverter.Converter.ConvertToUI(rev.U_OrderMultiple);
                uds.Item("LedTimUds").Value = rev.U_LeadTime.ToString();
                uds.Item("TolDayUds").Value = rev.U_ToleranceDays.ToString();
                uds.Item("ILeadTUds").Value = rev.U_ILeadTime.ToString();
                uds.Item("MinOrdUds").Value = DoubleConverter.Converter.ConvertToUI(rev.U_MinOrderQty);
                uds.Item("MaxOrdUds").Value = DoubleConverter.Converter.ConvertToUI(rev.U_MaxOrderQty);
                uds.Item("ILedTTUds").Value = rev.U_InternalLeadTimeTransfer.ToString();
                var pldWhsComp = items.Item("pldcmwcbx");
                var pldWhsCompL = items.Item("pldcmwlbl");
                // Only procurement method "M" shows the component warehouse combo and its label,
                // pinning both to pane 11; any other value hides them.
                if (rev.U_ProcurementMethod == "M")
                {
                    pldWhsComp.Visible = true;
                    pldWhsCompL.Visible = true;
                    pldWhsComp.FromPane = 11;
                    pldWhsComp.ToPane = 11;
                    pldWhsCompL.FromPane = 11;
                    pldWhsCompL.ToPane = 11;
                }
                else
                {
                    pldWhsComp.Visible = false;
                    pldWhsCompL.Visible = false;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Unfreezes whether or not the try block failed, then releases the COM objects
                // fetched above.
                form.Freeze(false);
                Memory.ReleaseComObject(uds);
                Memory.ReleaseComObject(datasourcesp);
                Memory.ReleaseComObject(pldrevisionCombo);
                Memory.ReleaseComObject(pldrevs);
                Memory.ReleaseComObject(items);
            }
        }
        /// <summary>
        /// Runs only when the item code field has text. It empties both revision combos and fills
        /// each with the code and description of every revision that is not obsolete and has a
        /// code. The default revision is selected in both combos and its description is written to
        /// both description fields.
        /// </summary>
        internal static void GetRevisionsCodes(Form frm, IItemDetails udo)
        {
            var items = frm.Items;
            var idtIt = items.Item("idtItCTbx");
            var idtItCode = (EditText)idtIt.Specific;
            var revCode = items.Item("inrevcbx");
            var revCombo = (ComboBox)revCode.Specific;
            var revPl = items.Item("pldevcbx");
            var revComboPl = (ComboBox)revPl.Specific;
            var decrIn = items.Item("inrvnedt");
            var decrInInv = (EditText)decrIn.Specific;
            var decrPl = items.Item("pldvnedt");
            var decrInPl = (EditText)decrPl.Specific;
            var planningMethod = items.Item("pldplmcbx");
            var invMng = (ComboBox)planningMethod.Specific;

            try
            {
                if (!string.IsNullOrEmpty(idtItCode.Value))
                {
                    // Removes by index from the end so earlier indexes stay valid; with 3 values
                    // it removes 2, then 1, then 0. The count comes from revCombo alone and is
                    // used for both combos.
                    for (int i = revCombo.ValidValues.Count; i > 0; i--)
                    {
                        ((IValidValues)revCombo.ValidValues).Remove(i - 1, BoSearchKey.psk_Index);
                        ((IValidValues)revComboPl.ValidValues).Remove(i - 1, BoSearchKey.psk_Index);
                    }
                    udo.Revisions.SetCurrentLine(0);
                    // Obsolete revisions never appear in either combo.
                    foreach (var revision in udo.Revisions.Where(p=>p.U_Status != RevisionStatus.Obsolete))
                    {
                        if (!string.IsNullOrEmpty(revision.U_Code))
                        {
                            ((IValidValues)revCombo.ValidValues).Add(revision.U_Code, revision.U_Description);
                            ((IValidValues)revComboPl.ValidValues).Add(revision.U_Code, revision.U_Description);
                            // If several revisions are marked default, each one is selected in
                            // turn, so the last one listed stays selected.
                            if (revision.U_Default == YesNoType.Yes)
                            {
                                ((IComboBox)revCombo).Select(revision.U_Code, BoSearchKey.psk_ByValue);
                                ((IComboBox)revComboPl).Select(revision.U_Code, BoSearchKey.psk_ByValue);
                                decrInInv.Value = revision.U_Description;
                                decrInPl.Value = revision.U_Description;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Releases the COM objects in reverse order of retrieval, including when an error
                // was swallowed.
                Memory.ReleaseComObject(decrInPl);
                Memory.ReleaseComObject(decrPl);
                Memory.ReleaseComObject(decrInInv);
                Memory.ReleaseComObject(decrIn);
                Memory.ReleaseComObject(revComboPl);
                Memory.ReleaseComObject(revPl);
                Memory.ReleaseComObject(revCombo);
                Memory.ReleaseComObject(revCode);
                Memory.ReleaseComObject(idtItCode);
                Memory.ReleaseComObject(idtIt);
                Memory.ReleaseComObject(items);
            }
        }
     
        /// <summary>
        /// Holds one warehouse's stock figures from the quantities query; FillDynamiclyGrid matches
        /// it to a grid row by WhsCode.
        /// </summary>
        internal class ItemWrehouseQuantities
        {
            public string WhsCode { get; set; }
            public double InStock { get; set; }
            public double Commited { get; set; }
            public double OnPick { get; set; }
            public double Ordered { get; set; }
            public double Available { get; set; }
            /// <summary>
            /// Parameter order is code, in stock, committed, on pick, ordered, available, and
            /// callers must pass the values in that order.
            /// </summary>
            public ItemWrehouseQuantities(string whsCode, double inStock, double commited, double onPick, double ordered, double available)
            {
                WhsCode = whsCode;
                InStock = inStock;
                Commited = commited;
                OnPick = onPick;
                Ordered = ordered;
                Available = available;
            }
        }
    }
}
