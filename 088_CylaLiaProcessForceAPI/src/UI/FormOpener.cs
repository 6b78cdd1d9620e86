/*
 * Opens SAP Business One forms from code and loads one record into them. Built-in forms are
 * reached by activating a menu, writing values into search fields of the now active form and
 * clicking a button. Add-on forms are opened through a menu or a form initializer, put into find
 * mode and queried on Code or DocEntry across every DB data source. After the query, matrices are
 * reloaded, a UDO bean from UdoFactoryClass reads the form and finishes it, and then per-type
 * setup runs. Most loaders end the same way: OK mode with a fallback to view mode, the view-only
 * permission check, format search, unfreeze and a "FormDataDataLoaded" event.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Licencing;
using CylaLia.Core.Translations;
using CylaLia.Core.UI;
using CylaLia.Core.UI.Forms;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.AdditionalBatchDetails;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents.Costing;
using CylaLia.ProcessForce.API.Documents.Costing.ResourceCosting;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.InspectionReading;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintainableItem;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Schedule;
using CylaLia.ProcessForce.API.Documents.QualityControl;
using CylaLia.ProcessForce.API.Documents.QualityControl.Test.QualityControlTest2;
using CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTestPool;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol;
using CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate;
using CylaLia.ProcessForce.API.Documents.Resource;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Documents.Other.SupplierScoreCard;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Tools.AppEngine;
using CylaLia.ProcessForce.API.UI.BatchTreacebility;
using CylaLia.ProcessForce.API.UI.Tools;
using SAPbouiCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml.Linq;
using Condition = SAPbouiCOM.Condition;
using QualityControlTools = CylaLia.ProcessForce.API.Documents.QualityControl.QualityControlTools;
using ResourceType = CylaLia.ProcessForce.API.Enumerators.ResourceType;


namespace CylaLia.ProcessForce.API.UI
{
    /// <summary>
    /// Holds only static helpers. HideSelection is the one piece of state shared between calls.
    /// </summary>
    public class FormOpener
    {

        /// <summary>
        /// Set to true only while OpenBinLocContentList or OpenBatchNumberTransactionReport runs.
        /// Their finally blocks reset it, even when they throw. Nothing in this class reads it, so
        /// any reader sits elsewhere and sees true only during those calls.
        /// </summary>
        public static bool HideSelection;

        /// <summary>
        /// Opens the form behind menu "3073" and searches it for ItemCode. The lookup runs only if
        /// the active form then has type 150. Every exception is swallowed, so a failed lookup
        /// leaves whatever form opened, with no message.
        /// </summary>
        public static void OpanItemMasterData(string ItemCode)
        {

            try
            {
                // The next line reads ActiveForm, so this activation is expected to leave the
                // newly opened form active. The type check below guards against a different form
                // being on top.
                ConnectionHolder.Application.Menus.Item("3073").Activate();
                SAPbouiCOM.Form frm = ConnectionHolder.Application.Forms.ActiveForm;

                if (frm.Type == 150)
                {
                    // Menu "1281" is activated only when it is enabled. Only then is the item code
                    // written into field "5" and item "1" clicked.
                    if (ConnectionHolder.Application.Menus.Item("1281").Enabled) ConnectionHolder.Application.Menus.Item("1281").Activate();
                    (frm.Items.Item("5").Specific as SAPbouiCOM.EditText).Value = ItemCode;
                    frm.Items.Item("1").Click();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the form behind menu "1611" and searches it for the bin location. Unlike the item
        /// variant there is no try/catch, so COM errors reach the caller. If the active form is not
        /// type 1470000002, nothing happens after the menu is activated.
        /// </summary>
        public static void OpenBinMasterData(string binLocation)
        {

            ConnectionHolder.Application.Menus.Item("1611").Activate();
            Form frm = ConnectionHolder.Application.Forms.ActiveForm;

            if (frm.Type == 1470000002)
            {
                // Freezing stops the form from repainting while it switches to find mode and
                // receives the search value.
                frm.Freeze(true);

                // Find mode must be set before the value is written. Otherwise the click below
                // would act on the form in its earlier mode.
                frm.Mode = BoFormMode.fm_FIND_MODE;

                var items = frm.Items;
                (items.Item("1470000031").Specific as EditText).Value = binLocation;
                (items.Item("1470000004").Specific as Button).Item.Click();

                frm.Freeze(false);
            }
        }

        /// <summary>
        /// Fills the criteria of the form behind menu "1685" with one item, one batch or serial
        /// number and one bin, and clicks "1470000001". HideSelection stays true for the whole
        /// call.
        /// </summary>
        public static void OpenBinLocContentList(string BinLocation, string ItemCode, string DistNumber)
        {
            try
            {
                HideSelection = true;

                ConnectionHolder.Application.Menus.Item("1685").Activate();
                Form frm = ConnectionHolder.Application.Forms.ActiveForm;

                if (frm.Type == 1470000169)
                {
                    // The form is made invisible before its criteria are set. This method never
                    // makes it visible again.
                    frm.Visible = false;
                    // Each value goes into a pair of fields, so each pair receives the same value
                    // twice. Item code goes to 0009/0011, DistNumber to 0080/0081 and BinLocation
                    // to 0005/0007. The combo "1980000145" is set by value "1", not by index.
                    var items = frm.Items;
                    (items.Item("1470000009").Specific as EditText).Value = ItemCode;
                    (items.Item("1470000011").Specific as EditText).Value = ItemCode;
                    (items.Item("1470000080").Specific as EditText).Value = DistNumber;
                    (items.Item("1470000081").Specific as EditText).Value = DistNumber;
                    (items.Item("1470000005").Specific as EditText).Value = BinLocation;
                    (items.Item("1470000007").Specific as EditText).Value = BinLocation;
                    (items.Item("1980000145").Specific as ComboBox).Select("1", BoSearchKey.psk_ByValue);
                    
                    (items.Item("1470000001").Specific as Button).Item.Click();
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack. The finally block still resets
                // HideSelection before the exception leaves.
                throw;
            }
            finally
            {
                HideSelection = false;
            }
        }

        /// <summary>
        /// Fills the form behind menu "1747" for one item and one batch number and runs it. Field
        /// "3" and field "4" both get ItemCode, and field "19" and field "21" both get DistNumber.
        /// After each write, a popup of type "10010043" may become active.
        /// CloseListOfBatchNubersMasterDataCfl closes it, and a translated warning is shown if that
        /// happened at least once.
        /// </summary>
        public static void OpenBatchNumberTransactionReport(string ItemCode, string DistNumber)
        {
            try
            {
                HideSelection = true;

                // This flag is only ever OR-ed. Once any check returns true, the warning is shown
                // at both warning points below.
                bool wasWarrningOnList = false;
                ConnectionHolder.Application.Menus.Item("1747").Activate();
                Form frm = ConnectionHolder.Application.Forms.ActiveForm;
                

                if (frm.Type == 46)
                {
                    // The form stays frozen and is never unfrozen in this method. It is hidden
                    // below before the final click.
                    frm.Freeze(true);
                    frm.PaneLevel = 2;
                    var items = frm.Items;
                    (items.Item("63").Specific as Button).Item.Click();
                    (items.Item("3").Specific as EditText).Value = "";
                    (items.Item("4").Specific as EditText).Value = "";
                    (items.Item("19").Specific as EditText).Value = "";
                    (items.Item("21").Specific as EditText).Value = "";

                    (items.Item("3").Specific as EditText).Value = ItemCode;
                    (items.Item("4").Specific as EditText).Value = ItemCode;

                    // Writing the batch number can throw. The exception is swallowed so that the
                    // popup check right after it still runs.
                    try
                    {
                        (items.Item("19").Specific as EditText).Value = DistNumber;
                    }
                    catch (Exception) { }
                    // If the write opened a popup of type "10010043", the helper clicks its item
                    // "1" and returns true. If the active form is anything else, it returns false
                    // and the flag keeps its value.
                    wasWarrningOnList |= CloseListOfBatchNubersMasterDataCfl();

                    try
                    {
                        (items.Item("21").Specific as EditText).Value = DistNumber;
                    }
                    catch (Exception) { }
                    wasWarrningOnList |= CloseListOfBatchNubersMasterDataCfl();

                    // The form is hidden before the warning appears on the status bar.
                    frm.Visible = false;
                    if (wasWarrningOnList) ConnectionHolder.Application.StatusBar.SetSystemMessage(Translation.GetTranslatedMessage("CT_PF_TheSameBatchNumbers"), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);

                    // This check runs with no write before it. It only has an effect if a popup of
                    // that type is still the active form.
                    wasWarrningOnList |= CloseListOfBatchNubersMasterDataCfl();

                    // Field "21" receives DistNumber a second time, followed by another popup
                    // check.
                    try
                    {
                        (items.Item("21").Specific as EditText).Value = DistNumber;
                    }
                    catch (Exception) { }
                    wasWarrningOnList |= CloseListOfBatchNubersMasterDataCfl();

                    frm.Visible = false;
                    // Because the flag never resets, a warning shown at the first point is shown
                    // again here. Item "1" is then clicked on the hidden form.
                    if (wasWarrningOnList) ConnectionHolder.Application.StatusBar.SetSystemMessage(Translation.GetTranslatedMessage("CT_PF_TheSameBatchNumbers"), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
                    (items.Item("1").Specific as Button).Item.Click();
                }
            }
            catch (Exception)
            {
                // Rethrown unchanged. The finally block below still lowers HideSelection.
                throw;
            }
            finally
            {
                HideSelection = false;
            }
        }

        /// <summary>
        /// Returns true only when the active form's TypeEx is "10010043" and clicking its item "1"
        /// did not throw. Any exception yields false, because returnValue is set only after the
        /// click. The finally block releases the button, items and form references in every case.
        /// </summary>
        private static bool CloseListOfBatchNubersMasterDataCfl()
        {
            bool returnValue = false;
            SAPbouiCOM.Form frm = null;
            SAPbouiCOM.Items items = null;
            SAPbouiCOM.Item button = null;
            try
            {
                frm = ConnectionHolder.Application.Forms.ActiveForm;

                // TypeEx is compared as a string, while the callers above compare the numeric
                // Type.
                if (frm.TypeEx == "10010043")
                {
                    items = frm.Items;
                    button = frm.Items.Item("1");
                    (button.Specific as SAPbouiCOM.Button).Item.Click();
                    returnValue = true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                Memory.ReleaseComObject(button);
                Memory.ReleaseComObject(items);
                Memory.ReleaseComObject(frm);
            }

            return returnValue;
        }

        /// <summary>
        /// Scans every open form. Each form with TypeEx equal to FormType whose data source
        /// Datasource holds Value in Field, row 0, is re-queried on that key. Its matrices are then
        /// reloaded, and its UDO bean reloads and finishes it. Forms that do not match are only
        /// released.
        /// </summary>
        public static void FindFormAndRefresh(string FormType, string Datasource, string Field, string Value, ObjectTypes udotype)
        {
            Conditions oCons;
            Condition oCon;
            DataSource oDS;
            DBDataSources oDBDs;
            foreach (Form form in ConnectionHolder.Application.Forms)
            {
                // The match compares trimmed values from the first data-source row. For example, a
                // stored "MO1  " matches Value "MO1".
                if (form.TypeEx.Equals(FormType) && form.DataSources.DBDataSources.Item(Datasource).GetValue(Field, 0).Trim().Equals(Value.Trim()))
                {
                    form.Freeze(true);
                    form.Mode = BoFormMode.fm_FIND_MODE;
                    // Only one Conditions object is built per matching form. The same condition
                    // (Field equal to Value) is then run against every DB data source, so all of
                    // them reload for the same key.
                    oCons = new Conditions();
                    oCon = oCons.Add();
                    oCon.Operation = BoConditionOperation.co_EQUAL;
                    oCon.Alias = Field;
                    oCon.CondVal = Value;
                    oDS = form.DataSources;
                    oDBDs = oDS.DBDataSources;
                    for (int i = 0; i < oDBDs.Count; i++)
                    {
                        var dbdatasoure = oDBDs.Item(i);
                        dbdatasoure.Query(oCons);
                        Memory.ReleaseComObject(dbdatasoure);
                    }
                    Memory.ReleaseComObject(oDBDs);
                    Memory.ReleaseComObject(oDS);
                    // Setting OK mode can throw for some form states. View mode is the fallback,
                    // so the form never stays in find mode.
                    try
                    {
                        form.Mode = BoFormMode.fm_OK_MODE;
                    }
                    catch
                    {
                        form.Mode = BoFormMode.fm_VIEW_MODE;
                    }
                    
                    // The bean is created now but only reads the form after the matrices have been
                    // reloaded.
                    IUDOBean udo = UdoFactoryClass.CreateDocument(String.Empty, udotype) as IUDOBean;

                    // LoadFromDataSource copies the freshly queried rows into each matrix. Each
                    // item is released whether or not it is a matrix.
                    foreach (Item item in form.Items)
                    {
                        if (item.Type == BoFormItemTypes.it_MATRIX)
                        {

                            var mat = ((Matrix)(item.Specific));
                            mat.LoadFromDataSource();
                            Memory.ReleaseComObject(mat);
                        }
                        Memory.ReleaseComObject(item);
                    }
                    // Only manufacturing orders reload their linked documents. Failures there are
                    // ignored, so the refresh still finishes.
                    if (udotype == ObjectTypes.ManufacturingOrder)
                    {
                        try
                        {
                            CylaLia.ProcessForce.API.Tools.ManufacturingOrderTools.DocumentsTools.LoadLinkedDocuments(form);
                        }
                        catch (Exception) { }
                    }

                    (udo as UIUDOBean).LoadFromForm(form);
                    (udo as UIUDOBean).LoadToFormAfterLoad(form);

                    // The bean's after-load step may change the mode. The form is put back into OK
                    // mode unless it ended up in view mode, so a read-only form stays read-only.
                    if (form.Mode != BoFormMode.fm_VIEW_MODE)
                        form.Mode = BoFormMode.fm_OK_MODE;

                    form.Freeze(false);

                    Memory.ReleaseComObject(oCon);
                    Memory.ReleaseComObject(oCons);
                }
                // Both releases run for every enumerated form, matching or not.
                Marshal.ReleaseComObject(form);
                Marshal.FinalReleaseComObject(form);

            }
        }

        /// <summary>
        /// An older loader by Code that opens the form only through the menu. It builds no UDO bean
        /// and can skip matrix reload through LoadMatrix. The finally block applies view-only,
        /// format search, unfreeze and the event even if the query throws.
        /// </summary>
        [Obsolete()]
        public static SAPbouiCOM.Form OpenMasterDataForm(string menuUid, string CodeValue, bool LoadMatrix)
        {
            Conditions oCons;
            SAPbouiCOM.Form OForm = null;

            // The licence is checked before any menu is activated.
            PermissionsManager.ValidateLicence(menuUid);
            ConnectionHolder.Application.Menus.Item(menuUid).Activate();
            OForm = ConnectionHolder.Application.Forms.ActiveForm;
            try
            {
                OForm.Freeze(true);
                OForm.Mode = BoFormMode.fm_FIND_MODE;
                oCons = new Conditions();
                Condition oCon = oCons.Add();
                oCon.Operation = BoConditionOperation.co_EQUAL;
                oCon.Alias = "Code";
                oCon.CondVal = CodeValue;
                // Every DB data source is queried with the same Code condition, so header and
                // lines come from one record.
                for (int i = 0; i < OForm.DataSources.DBDataSources.Count; i++)
                {
                    OForm.DataSources.DBDataSources.Item(i).Query(oCons);
                }
                try
                {
                    OForm.Mode = BoFormMode.fm_OK_MODE;
                }
                catch
                {
                    OForm.Mode = BoFormMode.fm_VIEW_MODE;
                }

                if (LoadMatrix)
                {
                    foreach (Item item in OForm.Items)
                    {
                        if (item.Type == BoFormItemTypes.it_MATRIX)
                        {
                            Matrix mat = ((Matrix)(item.Specific));
                            mat.LoadFromDataSource();
                        }
                    }
                }
            }
            finally
            {
                // The view-only rule runs last, so it overrides the OK mode set above for users
                // limited to viewing.
                if (PermissionsManager.IsCurrentlyLoggedUserUIOnlyView(menuUid))
                    OForm.Mode = BoFormMode.fm_VIEW_MODE;
                OForm.EnableFormatSearch();
                OForm.Freeze(false);
                UIEventSender.SendMessage("FormDataDataLoaded", OForm.TypeEx, OForm.UniqueID);

            }

            return OForm;
        }

        /// <summary>
        /// The main loader for records keyed by Code. It gets the form from FormDispatcher's
        /// initializer, or through the menu when no initializer exists. It then queries and sorts
        /// each data source, reloads matrices, builds the UDO bean for type and reads it from the
        /// form. After that it runs setup chosen first by type and then by menuUid. The finally
        /// block always restores the mode, applies view-only rights, unfreezes and raises
        /// "FormDataDataLoaded".
        /// </summary>
        public static SAPbouiCOM.Form OpenMasterDataForm(string menuUid, string CodeValue, ObjectTypes type, bool loadInDisposableWay = false)
        {
            Conditions oCons;
            SAPbouiCOM.Form OForm = null;

            PermissionsManager.ValidateLicence(menuUid);
            // Both branches call Dispatch the same way. loadInDisposableWay only decides between
            // LoadForm(null) and LoadFormDisposable on the initializer. Without an initializer,
            // both fall back to activating the menu.
            if (!loadInDisposableWay)
            {
                IFormInitializer initializer = FormDispatcher.Dispatch(menuUid);
                if (initializer == null)
                {
                    ConnectionHolder.Application.Menus.Item(menuUid).Activate();
                    OForm = ConnectionHolder.Application.Forms.ActiveForm;
                }
                else
                {
                    OForm = initializer.LoadForm(null);
                }
            }
            else
            {
                IFormInitializer initializer = FormDispatcher.Dispatch(menuUid);
                if (initializer == null)
                {
                    ConnectionHolder.Application.Menus.Item(menuUid).Activate();
                    OForm = ConnectionHolder.Application.Forms.ActiveForm;
                }
                else
                {
                    OForm = initializer.LoadFormDisposable();
                }
            }
            try
            {
                OForm.Freeze(true);
                OForm.Mode = BoFormMode.fm_FIND_MODE;
                oCons = new Conditions();
                Condition oCon = oCons.Add();
                oCon.Operation = BoConditionOperation.co_EQUAL;
                oCon.Alias = "Code";
                oCon.CondVal = CodeValue;
                DataSource datasource = OForm.DataSources;
                DBDataSources dbdatasources = datasource.DBDataSources;
                for (int i = 0; i < dbdatasources.Count; i++)
                {
                    var dbdatasoure = dbdatasources.Item(i);
                    try
                    {
                        dbdatasoure.Query(oCons);
                        // After each query, the rows are sorted by U_LineNum, so line matrices
                        // load in line-number order. This happens for every data source, the
                        // header included.
                        dbdatasoure.SortDataSourceRows("U_LineNum");
                    }
                    finally
                    {
                        // The data source is released in finally, so a failed query or sort does
                        // not leak the reference before the exception leaves.
                        Memory.ReleaseComObject(dbdatasoure);
                    }
                }
                Memory.ReleaseComObject(dbdatasources);
                Memory.ReleaseComObject(datasource);
                // OK mode may be refused. View mode is the fallback, and the finally block repeats
                // this step after the per-type setup.
                try
                {
                    OForm.Mode = BoFormMode.fm_OK_MODE;
                }
                catch
                {
                    OForm.Mode = BoFormMode.fm_VIEW_MODE;
                }

                // The matrices are reloaded before the bean reads the form, so everything below
                // works on the freshly queried record.
                foreach (Item item in OForm.Items)
                {
                    if (item.Type == BoFormItemTypes.it_MATRIX)
                    {
                        var mat = ((Matrix)(item.Specific));
                        mat.LoadFromDataSource();
                        Memory.ReleaseComObject(mat);
                    }
                }

                UDOBean udo = UdoFactoryClass.CreateDocument(String.Empty, type) as UDOBean;
                // For ResourcesAccounting only the "header" part is read from the form. Every
                // other type is read in full.
                if (type != ObjectTypes.ResourcesAccounting)
                {
                    (udo as UIUDOBean).LoadFromForm(OForm);
                }
                else
                {
                    (udo as UIUDOBean).LoadFromForm(OForm, new[] { "header" });
                }


                #region Forecast

                if (type == ObjectTypes.Forecast)
                {
                    try
                    {
                        //Refresh Calculated Columns
                        ConnectionHolder.Application.Menus.Item("1304").Activate();
                    }
                    catch (Exception) { }
                }

                #endregion

                #region ItemCosting
                if (type == ObjectTypes.ItemCosting)
                {
                    try
                    {
                        //Refresh Calculated Columns
                        ConnectionHolder.Application.Menus.Item("1304").Activate();
                    }
                    catch (Exception) { }
                }


                #endregion

                #region ResourceCosting
                if (type == ObjectTypes.ResourceCosting)
                {
                    // The costs matrix is locked only when both conditions hold: cost category
                    // "000" and editing not enabled. For example, category "000" with editing
                    // enabled stays editable, and so does any other category.
                    Item costsItem = OForm.Items.Item("RctCstMtx");
                    if ((udo as IResourceCosting).U_CostCategoryCode == "000" && !ResourceCostingGuiTools.IsEditingEnabled(String.Empty))
                    {
                        costsItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, BoModeVisualBehavior.mvb_False);
                        ResourceCostingGuiTools.SetCostsMatrix(OForm, false);
                    }
                    else
                    {
                        costsItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, BoModeVisualBehavior.mvb_True);
                        ResourceCostingGuiTools.SetCostsMatrix(OForm, true);
                    }
                    Memory.ReleaseComObject(costsItem);
                }

                #endregion

                (udo as UIUDOBean).LoadToFormAfterLoad(OForm);
                // For menu "CT_PF_81", the first row of Routings and the RowsHeader column of
                // OprGrd are clicked, but only when at least one routing has a code. Only in that
                // case is U_BindPhantom made editable for phantom items and read-only for others.
                if (menuUid == "CT_PF_81")
                {
                    // Routings with an empty U_RtgCode do not count. If every routing is empty,
                    // this whole block, the phantom column rule included, is skipped.
                    if ((udo as IBillOfMaterial).Routings.Where(p => !string.IsNullOrEmpty(p.U_RtgCode)).Count() > 0)
                    {
                        ((Matrix)(OForm.Items.Item("Routings").Specific)).Columns.Item(0).Cells.Item(1).Click(BoCellClickType.ct_Regular);
                        (OForm.Items.Item("OprGrd").Specific as Grid).Columns.Item("RowsHeader").Click();
                        if (CostingTools.IsPhantom(String.Empty, (udo as IBillOfMaterial).U_ItemCode))
                            (OForm.Items.Item("OprGrd").Specific as Grid).Columns.Item("U_BindPhantom").Editable = true;
                        else
                            (OForm.Items.Item("OprGrd").Specific as Grid).Columns.Item("U_BindPhantom").Editable = false;
                    }
                }
                // For menu "CT_PF_2", a second BillOfMaterial bean is read from the form. The
                // revision combo "13" is rebuilt for the item code in field "7". The bin column
                // cell of each row is locked or unlocked by its issue type. Any failure in this
                // block is swallowed, so the form still finishes loading.
                if (menuUid == "CT_PF_2")
                {
                    try
                    {
                        IBillOfMaterial udorev = UdoFactoryClass.CreateDocument(String.Empty, ObjectTypes.BillOfMaterial) as IBillOfMaterial;
                        (udorev as UIUDOBean).LoadFromForm(OForm);
                        Matrix items = OForm.Items.Item("Items").Specific as Matrix;
                        Columns columns = items.Columns;

                        ComboBox comboBox = OForm.Items.Item("13").Specific as ComboBox;
                        // The combo is emptied before it is refilled, so reopening does not stack
                        // duplicate revisions.
                        ClearComboBox(comboBox);
                        GetRevisions((OForm.Items.Item("7").Specific as EditText).Value, comboBox);

                        // A colRev of 0 means "col_bin" was not found. The colRev > 0 check then
                        // skips the whole cell update.
                        int colRev = 0;
                        for (int i = 0; i < columns.Count; i++)
                        {
                            if (columns.Item(i).UniqueID == "col_bin")
                            {
                                colRev = i;
                                break;
                            }
                        }
                        if (colRev > 0)
                        {
                            // Maps row to column to (property, value) pairs. Rows count from 1 in
                            // udorev.Items order. For example, items with issue types "M" then
                            // another type give {1:{colRev:[("editable",false)]},
                            // 2:{colRev:[("editable",true)]}}.
                            Dictionary<int, Dictionary<int, List<Tuple<string, object>>>> propertiesToSet = new Dictionary<int, Dictionary<int, List<Tuple<string, object>>>>();
                            int rowCounter = 1;
                            foreach (var item in udorev.Items)
                            {
                                // The issue-type comparison ignores case, so "m" also locks the
                                // cell.
                                if (item.U_IssueType.Equals("M", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    Dictionary<int, List<Tuple<string, object>>> singleCellEntry = new Dictionary<int, List<Tuple<string, object>>>();
                                    singleCellEntry.Add(colRev, new List<Tuple<string, object>>() { new Tuple<string, object>("editable", false) });
                                    propertiesToSet.Add(rowCounter, singleCellEntry);
                                }
                                else
                                {
                                    Dictionary<int, List<Tuple<string, object>>> singleCellEntry = new Dictionary<int, List<Tuple<string, object>>>();
                                    singleCellEntry.Add(colRev, new List<Tuple<string, object>>() { new Tuple<string, object>("editable", true) });
                                    propertiesToSet.Add(rowCounter, singleCellEntry);
                                }
                                rowCounter++;
                            }
                            CylaLia.Core.UI.Tools.FormTools.SetPropertiesForMatrixCells(items, propertiesToSet);
                        }
                    }
                    catch { }
                }
                // For menu "CT_PF_85", the quality-control report, complaints, returns and
                // inventory data are loaded for the record's item code and batch number. All four
                // calls use the same pair.
                if (menuUid == "CT_PF_85")
                {
                    IAdditionalBatchDetails additionalBatchDetailsUdo = udo as IAdditionalBatchDetails;
                    AdditionalBatchDetails.LoadQualityControlReport(OForm.DataSources.DataTables, additionalBatchDetailsUdo.U_ItemCode, additionalBatchDetailsUdo.U_DistNumber);
                    AdditionalBatchDetails.LoadComplaintsData(OForm, additionalBatchDetailsUdo.U_ItemCode, additionalBatchDetailsUdo.U_DistNumber);
                    AdditionalBatchDetails.LoadReturnsData(OForm, additionalBatchDetailsUdo.U_ItemCode, additionalBatchDetailsUdo.U_DistNumber);
                    AdditionalBatchDetails.LoadInventoryData(OForm, additionalBatchDetailsUdo.U_ItemCode, additionalBatchDetailsUdo.U_DistNumber);
                }

                if (menuUid == "CT_PF_12")
                {
                    // The generic LoadToFormAfterLoad above has already run. DrawResoruceForm
                    // calls it again after adjusting the subcontracting controls.
                    DrawResoruceForm(udo, OForm);
                }

                if (menuUid == "CT_PF_1")
                {
                    // Revision codes and inventory data are loaded before DrawItemDetailsForm,
                    // which then sets the revision column's editability and the tracing bindings
                    // on top of them.
                    ItemDetaisGUITools.GetRevisionsCodes(OForm, udo as IItemDetails);
                    ItemDetaisGUITools.SetInventoryData(OForm, true);
                    ItemDetaisGUITools.SetPlannigData(OForm);
                    DrawItemDetailsForm(udo as IItemDetails, OForm);
                }
                if (menuUid == "CT_PF_60")
                {
                    FormTools.SetControlsOnQCTestProtocolTemplateForm(OForm, udo as ITestProtocolTemplate);
                }
                // For menu "CT_PF_51", the combos for operation and refers-to are filled from the
                // protocol's item and revision. The named edits, combos and checkboxes are handed
                // to QualityControlTools, which set them enabled or disabled by tab.
                if (menuUid == "CT_PF_51")
                {
                    List<string> freeQtyEditsNames = new List<string>() { "frqIQFTbx", "frqIQTTbx",
                                    "frqRefTCmb", };
                    List<string> freeQtyComboBoxesNames = new List<string>() { "ParFrQPCbx" };
                    List<string> propertiesEditsNames = new List<string>() { "frqNoSTbx", "frqAcNoTbx", "frqReNoTbx", "frqARObCbx" };
                    List<string> transactionControlNames = new List<string>() { "trsBPCTbx", "trsMBPTbx",
                                    "trsOprCmb", "trsMWOOChk", "trsSnBtCbx" };
                    var testProtocol = udo as ITestProtocol;
                    QualityControlTools.SetOperationComboBox(OForm, "trsOprCmb", testProtocol.U_ItemCode, testProtocol.U_RevCode);
                    QualityControlTools.SetRefersToComboBox(OForm, "frqRefTCmb", testProtocol.U_ItemCode, false);
                    QualityControlTools.SetTestAndPoolParametersTabControlsEnabled(OForm, freeQtyEditsNames,
                        freeQtyComboBoxesNames, propertiesEditsNames);
                    QualityControlTools.SetTransactionsTabControlsEnabled(OForm, transactionControlNames);
                    FormTools.SetControlsOnQCTestProtocolForm(OForm, udo as ITestProtocol);
                }
                if (menuUid == "CT_PF_MainItem")
                {
                    var maintainableItemUdo = udo as IMaintainableItem;
                    MaintainableItemTools.SetMeterCharacteristicControls(OForm, maintainableItemUdo);
                    MaintainableItemTools.SetAssignedObjectsControlsAccess(OForm, maintainableItemUdo);
                }
                // For menu "CT_PF_OPMS", control access and the serviced-items matrix access are
                // set from the schedule bean.
                if (menuUid == "CT_PF_OPMS")
                {
                    var scheduleUdo = udo as ISchedule;
                    PMScheduleTools.SetControlsAccess(OForm, scheduleUdo);
                    PMScheduleTools.SetAccessToCelservicedMiMatrix(OForm, scheduleUdo, 0);
                }
                if (menuUid == "CT_PF_TempCheck" || menuUid == "CT_PF_Task")
                {
                    try
                    {
                        //Refresh Calculated Columns
                        ConnectionHolder.Application.Menus.Item("1304").Activate();
                    }
                    catch (Exception) { }
                }

            }
            finally
            {
                // The mode is set again after all per-type setup, since those steps can change it.
                // This also runs when an exception is on its way out, so the form is not left in
                // find mode or frozen.
                try
                {
                    OForm.Mode = BoFormMode.fm_OK_MODE;
                }
                catch
                {
                    OForm.Mode = BoFormMode.fm_VIEW_MODE;
                }

                // The view-only permission is applied last, so it overrides the OK mode just set.
                if (PermissionsManager.IsCurrentlyLoggedUserUIOnlyView(menuUid))
                    OForm.Mode = BoFormMode.fm_VIEW_MODE;
                OForm.EnableFormatSearch();
                OForm.Freeze(false);
                UIEventSender.SendMessage("FormDataDataLoaded", OForm.TypeEx, OForm.UniqueID);
            }

            return OForm;
        }

        /// <summary>
        /// Sets the item-details controls from the bean. "iscDefCol" is editable only when
        /// OITM.EvalSystem for the item is "S". Several fields are disabled for items whose manage
        /// type is "N". Each tracing setting is bound either to a user data source or to the DB
        /// data source, depending on the matching Inherit flag.
        /// </summary>
        private static void DrawItemDetailsForm(IItemDetails udo, Form form)
        {
            if (SqlQueryManager.GetValue(String.Empty, "OITM", "EvalSystem", "ItemCode", udo.U_ItemCode) == "S")
                ((Matrix)form.Items.Item("idtRevMtx").Specific).Columns.Item("iscDefCol").Editable = true;
            else
                ((Matrix)form.Items.Item("idtRevMtx").Specific).Columns.Item("iscDefCol").Editable = false;

            // Clicks the revisions tab after the column rule is set, then restores OK mode unless
            // the form is in view mode.
            form.Items.Item("idtRevTab").Click();

            if (form.Mode != BoFormMode.fm_VIEW_MODE)
            {
                form.Mode = BoFormMode.fm_OK_MODE;
            }

            // "HierCbx" is in this list and also gets its auto-managed editable flag cleared
            // below. Both steps happen only outside view mode.
            string[] disabledFields = { "ExpDateCbx", "ConDateCbx", "ShelfEdt", "InsEdt", "wpexEdt", "wpcoEdt", "HierCbx" };

            // When the manage type is "N", the general Bind call is skipped. BindSerial,
            // BindBatch, BindBatchQueue, BindBatchStatus and BindBatchCreationByMORStatus below
            // still run for every item.
            if (CylaLia.Core.DI.Tools.ItemUtils.GetItemManageType(String.Empty, udo.U_ItemCode) == "N")
            {
                if (form.Mode != BoFormMode.fm_VIEW_MODE)
                {
                    foreach (var field in disabledFields)
                    {
                        form.Items.Item(field).Enabled = false;
                    }
                    form.Items.Item("HierCbx").SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, BoModeVisualBehavior.mvb_False);
                }
            }
            else
            {
                if (form.Mode != BoFormMode.fm_VIEW_MODE)
                {
                    form.Items.Item("HierCbx").SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, BoModeVisualBehavior.mvb_True);
                    form.Items.Item("HierCbx").Enabled = true;
                }

                // With U_Inherit set to Yes, the values come through the user data source (UDS).
                // Otherwise they bind straight to "@CT_PF_OIDT".
                if (udo.U_Inherit == YesNoType.Yes)
                    BatchTreacebilityBindingHelper.Bind(BatchTreacebilityBindingHelper.BindingType.UDS, "@CT_PF_OIDT", form);
                else
                    BatchTreacebilityBindingHelper.Bind(BatchTreacebilityBindingHelper.BindingType.DBDataSource, "@CT_PF_OIDT", form);
            }

            if (udo.U_InheritSerial == YesNoType.Yes)
                BatchTreacebilityBindingHelper.BindSerial(BatchTreacebilityBindingHelper.BindingType.UDS, "@CT_PF_OIDT", form);
            else
                BatchTreacebilityBindingHelper.BindSerial(BatchTreacebilityBindingHelper.BindingType.DBDataSource, "@CT_PF_OIDT", form);

            if (udo.U_InheritBatch == YesNoType.Yes)
                BatchTreacebilityBindingHelper.BindBatch(BatchTreacebilityBindingHelper.BindingType.UDS, "@CT_PF_OIDT", form);
            else
                BatchTreacebilityBindingHelper.BindBatch(BatchTreacebilityBindingHelper.BindingType.DBDataSource, "@CT_PF_OIDT", form);

            if (udo.U_InheritQueue == YesNoType.Yes)
                BatchTreacebilityBindingHelper.BindBatchQueue(BatchTreacebilityBindingHelper.BindingType.UDS, "@CT_PF_OIDT", form);
            else
                BatchTreacebilityBindingHelper.BindBatchQueue(BatchTreacebilityBindingHelper.BindingType.DBDataSource, "@CT_PF_OIDT", form);

            if (udo.U_InheritStatus == YesNoType.Yes)
                BatchTreacebilityBindingHelper.BindBatchStatus(BatchTreacebilityBindingHelper.BindingType.UDS, "@CT_PF_OIDT", form);
            else
                BatchTreacebilityBindingHelper.BindBatchStatus(BatchTreacebilityBindingHelper.BindingType.DBDataSource, "@CT_PF_OIDT", form);

            // Unlike the calls above, this one takes a bool for the choice: true when
            // U_InheritFromItmGrp is Yes.
            BatchTreacebilityBindingHelper.BindBatchCreationByMORStatus(udo.U_InheritFromItmGrp == YesNoType.Yes, "@CT_PF_OIDT", form);
        }

        /// <summary>
        /// Finishes the resource form. Outside view mode, the code and type fields stay editable
        /// only when the resource can be deleted. It then toggles the subcontracting controls
        /// without freezing or changing data, runs the bean's after-load step and rebuilds the
        /// resource account combo.
        /// </summary>
        private static void DrawResoruceForm(UDOBean udo, Form form)
        {

            IResource udoRes = udo as IResource;
            if (form.Mode != BoFormMode.fm_VIEW_MODE)
            {
                if (!(udoRes.CanDelete()))
                {
                    form.Items.Item("rscCodBox").SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, BoModeVisualBehavior.mvb_False);
                    form.Items.Item("RscTpCbx").SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, BoModeVisualBehavior.mvb_False);
                }
                else
                {
                    form.Items.Item("rscCodBox").SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, BoModeVisualBehavior.mvb_True);
                    form.Items.Item("RscTpCbx").SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 1, BoModeVisualBehavior.mvb_True);
                }
            }

            // Both flags are false: the caller already froze the form, and the vendor and item
            // fields must not be cleared while a record loads.
            SetSubcontractingControls(form, (udo as IResource), false, false);
            (udo as UIUDOBean).LoadToFormAfterLoad(form);
            if (form.Mode != BoFormMode.fm_VIEW_MODE)
            {
                form.Mode = BoFormMode.fm_OK_MODE;
                // "cyccap" is enabled only when U_HasCycles is Yes, and only outside view mode.
                form.Items.Item("cyccap").Enabled = ((udoRes.U_HasCycles == YesNoType.Yes) ? true : false);
            }
            // With a single action, Parallel.Invoke runs it and waits for it to finish. The combo
            // is therefore cleared and refilled before this method returns.
            Parallel.Invoke(() =>
            {
                var cmbax = form.Items.Item("RscAcctBox").Specific as ComboBox;
                ClearComboBox(cmbax);
                GetResourceAccounts(cmbax);
            });
        }


        /// <summary>
        /// Runs only for forms of type "CT_PF_Resource". Vendor and item controls are shown for
        /// subcontractor resources, and the "MI" controls for all others. Subcontractors also get
        /// "nbrres" locked and U_ResourceCount forced to 1. When updateData is true and the
        /// resource is not a subcontractor, the vendor and item fields of the bean are blanked and
        /// pushed to the form.
        /// </summary>
        private static void SetSubcontractingControls(Form form, IResource udo, bool freeze = true, bool updateData = true)
        {
            if (form.TypeEx != "CT_PF_Resource")
                return;

            List<string> udfs = new List<string>()
            {
                "VenCodLbl","VenCodLnk","VenCodTbx","VenNamLbl","VenNamTbx","ItmCodLbl","ItmCodLnk","ItmCodTbx","ItmNamLbl","ItmNamTbx"
            };
            List<string> ose = new List<string>()
            {
                "MICodeLbl","MICodeLnk","MICodeTbx","MINameLbl","MINameTbx"
            };
            var items = form.Items;
            // The item variable is reused by both loops below. This first reference is released
            // inside the focus step.
            Item item = items.Item("VenCodLbl");
            try
            {
                if (freeze)
                    form.Freeze(true);
                try
                {
                    // If focus sits on one of the subcontractor controls, it moves to "rscNamBox"
                    // before those controls can be hidden. Errors here are ignored.
                    if (udfs.Contains(form.ActiveItem))
                        form.ActiveItem = "rscNamBox";
                    Memory.ReleaseComObject(item);
                }
                catch { }
                Item resStepsItem = items.Item("nbrres");

                bool subcontractorData = udo.U_RscType == ResourceType.Subcontractor;
                if (subcontractorData)
                {
                    resStepsItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 3, BoModeVisualBehavior.mvb_False);
                    // Only the bean changes here. This method pushes the bean to the form only in
                    // the non-subcontractor branch with updateData true.
                    udo.U_ResourceCount = 1;
                }
                else
                    resStepsItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 3, BoModeVisualBehavior.mvb_True);

                foreach (var udf in udfs)
                {
                    item = items.Item(udf);
                    try
                    {
                        item.Visible = subcontractorData;
                    }
                    finally
                    {
                        Memory.ReleaseComObject(item);
                    }
                }
                // Visibility is the opposite of the loop above, so at any time only one of the two
                // groups is visible.
                foreach (var o in ose)
                {
                    item = items.Item(o);
                    try
                    {
                        item.Visible = !subcontractorData;
                    }
                    finally
                    {
                        Memory.ReleaseComObject(item);
                    }
                }
                if (updateData)
                    if (!subcontractorData)
                    {
                        udo.U_VendorCode = "";
                        udo.DS_VendorName = "";
                        udo.U_ItemCode = "";
                        udo.DS_ItemName = "";

                        (udo as UIUDOBean).LoadToForm(form);
                    }

            }
            catch (Exception ex)
            {
                // The new exception keeps the original message and carries the original as its
                // inner exception.
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                // The form is unfrozen only if this method froze it, which keeps a caller's freeze
                // in place.
                if (freeze)
                    form.Freeze(false);
                Memory.ReleaseComObject(items);
            }
        }

        private static void GetResourceAccounts(ComboBox comboBox)
        {
            try
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_ORAC";
                qm.SetSimpleResultFields("Code", "Name");
                // The using block disposes the recordset even when adding a value throws.
                using (CTRecordset data = qm.ExecuteSimpleParameters(String.Empty))
                {
                    string noPosting = Translation.GetTranslatedMessage("CT_PF_ResourceAccountingNoPosting");
                    comboBox.ValidValues.Add("", noPosting);
                    while (!data.EoF)
                    {
                        string key = data.Fields.Item("Code").Value.ToString();
                        string desc = data.Fields.Item("Name").Value.ToString();
                        comboBox.ValidValues.Add(key, desc);
                        data.MoveNext();
                    }
                }
                comboBox.ExpandType = BoExpandType.et_DescriptionOnly;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Empties the combo by repeatedly removing index 0. The count is read once before the loop
        /// because it shrinks with each removal. For example, with 3 values, index 0 is removed
        /// three times. Checking against the live count would stop after 2.
        /// </summary>
        private static void ClearComboBox(ComboBox comboBox)
        {
            if (comboBox.ValidValues.Count > 0)
            {
                int n = comboBox.ValidValues.Count;
                for (int i = 0; i < n; i++)
                    comboBox.ValidValues.Remove(0, BoSearchKey.psk_Index);
            }
        }

        /// <summary>
        /// Adds each revision for the item as key and description, in the order
        /// GetListOfRevisonsForItem returns them.
        /// </summary>
        private static void GetRevisions(string ItemCode, ComboBox comboBox)
        {
            foreach (var revision in CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetListOfRevisonsForItem(String.Empty, ItemCode))
            { comboBox.ValidValues.Add(revision.Key, revision.Value); }
        }

        /// <summary>
        /// An older loader by DocEntry that always opens the form through the menu. Here find mode
        /// is set before the freeze. With LoadMatrix false, it returns right after the query: the
        /// form stays in find mode, with no permission check, no format search and no event.
        /// </summary>
        [Obsolete()]
        public static SAPbouiCOM.Form OpenDocumentForm(string MenuUID, string docEntry, bool LoadMatrix)
        {
            PermissionsManager.ValidateLicence(MenuUID);
            var menus = ConnectionHolder.Application.Menus;
            var menuItem = menus.Item(MenuUID);
            menuItem.Activate();
            Memory.ReleaseComObject(menuItem);
            Memory.ReleaseComObject(menus);
            SAPbouiCOM.Form OForm = ConnectionHolder.Application.Forms.ActiveForm;
            OForm.Mode = BoFormMode.fm_FIND_MODE;
            OForm.Freeze(true);
            Conditions oCons = new Conditions();
            Condition oCon = oCons.Add();
            oCon.Operation = BoConditionOperation.co_EQUAL;
            oCon.Alias = "DocEntry";
            oCon.CondVal = docEntry;
            DataSource datasource = OForm.DataSources;
            DBDataSources dbdatasources = datasource.DBDataSources;
            // Every DB data source is queried with the same DocEntry condition.
            for (int i = 0; i < dbdatasources.Count; i++)
            {
                var dbdatasoure = dbdatasources.Item(i);
                dbdatasoure.Query(oCons);
                Memory.ReleaseComObject(dbdatasoure);
            }
            Memory.ReleaseComObject(dbdatasources);
            Memory.ReleaseComObject(datasource);
            Memory.ReleaseComObject(oCon);
            Memory.ReleaseComObject(oCons);

            if (!LoadMatrix)
            {
                OForm.Freeze(false);
                return OForm;
            }

            foreach (Item item in OForm.Items)
            {
                if (item.Type == BoFormItemTypes.it_MATRIX)
                {
                    Matrix mat = ((Matrix)(item.Specific));
                    mat.LoadFromDataSource();
                    Memory.ReleaseComObject(mat);
                }
                Memory.ReleaseComObject(item);
            }

            // Here the form is unfrozen before the mode is chosen. A closed manufacturing order
            // goes to view mode, and every other form tries OK mode with view as the fallback.
            OForm.Freeze(false);

            if (OForm.TypeEx == "CT_PF_ManufacOrd")
            {
                if (IsManufacturingOrderClosed(OForm))
                    OForm.Mode = BoFormMode.fm_VIEW_MODE;
                else
                {
                    try
                    {
                        OForm.Mode = BoFormMode.fm_OK_MODE;
                    }
                    catch
                    {
                        OForm.Mode = BoFormMode.fm_VIEW_MODE;
                    }

                }
            }
            else
            {
                try
                {
                    OForm.Mode = BoFormMode.fm_OK_MODE;
                }
                catch
                {
                    OForm.Mode = BoFormMode.fm_VIEW_MODE;
                }

            }
            if (PermissionsManager.IsCurrentlyLoggedUserUIOnlyView(MenuUID))
                OForm.Mode = BoFormMode.fm_VIEW_MODE;
            OForm.EnableFormatSearch();

            UIEventSender.SendMessage("FormDataDataLoaded", OForm.TypeEx, OForm.UniqueID);
            return OForm;
        }
        /// <summary>
        /// Reads only the "header" part into a fresh manufacturing-order bean. Returns true only
        /// when its U_Status is Closed.
        /// </summary>
        private static bool IsManufacturingOrderClosed(Form frm)
        {
            IManufacturingOrder udo = UdoFactoryClass.CreateDocument(String.Empty, ObjectTypes.ManufacturingOrder) as IManufacturingOrder;
            (udo as UIUDOBean).LoadFromForm(frm, new[] { "header" });

            if (udo.U_Status == ManufacturingOrderStatus.Closed)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Opens a form by menu and returns the form that became active. No licence is checked.
        /// </summary>
        public static SAPbouiCOM.Form OpenFormByMenuUID(string MenuUID)
        {
            var frm = ConnectionHolder.Application.Forms.ActiveForm;
            var frmId = frm.UniqueID;
            var menus = ConnectionHolder.Application.Menus;
            var menuItem = menus.Item(MenuUID);
            menuItem.Activate();
            Memory.ReleaseComObject(menuItem);
            Memory.ReleaseComObject(menus);
            Forms forms = ConnectionHolder.Application.Forms;
            frm = forms.ActiveForm;
            // When the active form's TypeEx starts with "-", the open forms are searched for the
            // one whose UDFFormUID equals the active form's UniqueID, and that form is returned
            // instead. If none matches, the "-" form itself is returned.
            if (frm.TypeEx.StartsWith("-"))
            {
                string udfUIDOfDefault = frm.UniqueID;
                for (int i = 0; i < forms.Count; i++)
                {
                    Form newForm = forms.Item(i);
                    if (newForm.UDFFormUID == udfUIDOfDefault)
                    {
                        frm = newForm;
                        break;
                    }
                }
            }
            Memory.ReleaseComObject(forms);
            return frm;
        }

        /// <summary>
        /// Opens a form by menu and loads the record with the given DocEntry. Returns null when no
        /// new form became active. Matrices are found from the form XML rather than by walking
        /// items. For manufacturing orders it also sets status rules, revisions, series, scheduling
        /// fields, relation flags, bin cells, operation lines and linked documents. A few other
        /// types get their own control setup.
        /// </summary>
        public static SAPbouiCOM.Form OpenDocumentForm(string MenuUID, string docEntry, ObjectTypes udoType)
        {
            PermissionsManager.ValidateLicence(MenuUID);
            var frm = ConnectionHolder.Application.Forms.ActiveForm;
            // The UniqueID of the form active before the menu is activated is kept for the null
            // check below.
            var frmId = frm.UniqueID;
            var menus = ConnectionHolder.Application.Menus;
            var menuItem = menus.Item(MenuUID);
            menuItem.Activate();
            Memory.ReleaseComObject(menuItem);
            Memory.ReleaseComObject(menus);
            Forms forms = ConnectionHolder.Application.Forms;
            frm = forms.ActiveForm;
            if (frm.TypeEx.StartsWith("-"))
            {
                string udfUIDOfDefault = frm.UniqueID;
                for (int i = 0; i < forms.Count; i++)
                {
                    Form newForm = forms.Item(i);
                    if (newForm.UDFFormUID == udfUIDOfDefault)
                    {
                        frm = newForm;
                        break;
                    }
                }
            }
            Memory.ReleaseComObject(forms);
            string formOuterXml;
            // When AbstractFormInitializer.translations holds the form type, the Value of its
            // first entry is used as the form XML instead of reading the live form with GetAsXML.
            if (!AbstractFormInitializer.translations.ContainsKey(frm.TypeEx))
            {
                formOuterXml = frm.GetAsXML();
            }
            else
            {
                var view = AbstractFormInitializer.translations[frm.TypeEx].First();
                formOuterXml = view.Value;
            }
            // If the form active after resolving is the one that was active before, nothing new
            // opened and null is returned. Callers must handle this.
            if (frmId == frm.UniqueID)
            {
                return null;
            }

            frm.Freeze(true);
            frm.Mode = BoFormMode.fm_FIND_MODE;
            Conditions oCons = new Conditions();
            Condition oCon = oCons.Add();
            oCon.Operation = BoConditionOperation.co_EQUAL;
            oCon.Alias = "DocEntry";
            oCon.CondVal = docEntry;
            var datasource = frm.DataSources;
            var dbdatasources = datasource.DBDataSources;
            int dbdatasourceCount = dbdatasources.Count;
            for (int i = 0; i < dbdatasourceCount; i++)
            {
                var dbdatasoure = dbdatasources.Item(i);
                dbdatasoure.Query(oCons);
                Memory.ReleaseComObject(dbdatasoure);
            }
            Memory.ReleaseComObject(dbdatasources);
            Memory.ReleaseComObject(datasource);
            Memory.ReleaseComObject(oCon);
            Memory.ReleaseComObject(oCons);
            IUDOBean udo = UdoFactoryClass.CreateDocument(String.Empty, udoType) as IUDOBean;
            // Matrices are the XML items whose type attribute is "127". Each one found is cast to
            // Matrix below. Items without a type attribute are skipped.
            var items = XDocument.Parse(formOuterXml).Descendants("item")
                        .Where(p => p.Attribute("type") != null && p.Attribute("type").Value == "127")
                        .Select(p => p.Attribute("uid"));
            var formItems = frm.Items;
            foreach (XAttribute item in items)
            {
                // The explicit string conversion of the XAttribute yields the uid text.
                string uid = (string)item;
                var matrixItem = formItems.Item(uid);

                var mat = ((Matrix)(matrixItem.Specific));
                mat.LoadFromDataSource();
                Memory.ReleaseComObject(mat);

                Memory.ReleaseComObject(matrixItem);
            }

            (udo as UIUDOBean).LoadFromForm(frm);
            (udo as UIUDOBean).LoadToFormAfterLoad(frm);

            // OK mode is attempted only when the bean's after-load step did not leave the form in
            // view mode.
            if (frm.Mode != BoFormMode.fm_VIEW_MODE)
            {
                try
                {
                    frm.Mode = BoFormMode.fm_OK_MODE;
                }
                catch (Exception)
                {
                    frm.Mode = BoFormMode.fm_VIEW_MODE;
                }
            }

            if (udoType == ObjectTypes.ManufacturingOrder)
            {
                var manufacturingOrder = udo as IManufacturingOrder;
                Matrix itemsMatrix = frm.Items.Item("Items").Specific as Matrix;
                Columns columns = itemsMatrix.Columns;
                try
                {
                    // For manufacturing orders, OK mode is tried again here regardless of the
                    // current mode, with view as the fallback.
                    frm.Mode = BoFormMode.fm_OK_MODE;
                }
                catch (Exception)
                {
                    frm.Mode = BoFormMode.fm_VIEW_MODE;
                }
                ManufacturingOrderStatus status = manufacturingOrder.U_Status;
                // Status-based control setup and revision enabling run only for users who do not
                // have read-only permission on "CT_PF_OMOR". Read-only users skip both.
                if (!CylaLia.Core.DI.Queries.Query.Queries.HasReadOnlyPerrmissionForForm(String.Empty, ConnectionHolder.Company.UserSignature, "CT_PF_OMOR"))
                {
                    ManufacturingOrder.UISetFormByStatus(frm, status, true);
                    (udo as IUIManufacturingOrder).EnableDisableRevisions(frm, status, true);
                }
                ManufacturingOrder.UIRefreshRevisionCombobox(frm);
                ((ComboBox)frm.Items.Item("Series").Specific).ValidValues.LoadSeries("CT_PF_ManufacOrd", BoSeriesMode.sf_View);
                UserDataSources userDataSources = frm.DataSources.UserDataSources;
                // "Resch" is reset to "N" each time an order loads.
                userDataSources.Item("Resch").Value = "N";
                MorSchecdulingEdit(frm, manufacturingOrder);
                // Becomes "Y" when any "@CT_PF_OMAR" row names this DocEntry as child or as
                // parent. For example, with no row either way, both lookups are empty and the
                // value is "N".
                userDataSources.Item("morRelDS").Value =
                    string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(String.Empty, "@CT_PF_OMAR", "Code", "U_ChildDocEntry", manufacturingOrder.DocEntry))
                    && string.IsNullOrEmpty(QueryManager.ExecuteSimpleQuery<string>(String.Empty, "@CT_PF_OMAR", "Code", "U_ParentDocEntry", manufacturingOrder.DocEntry))
                    ? "N" : "Y";
                UserDataSource parentUDS = userDataSources.Item("parentUDS");
                // The parent order's document number is stored as decimal text, for example 57
                // becomes "57".
                int parentMorDocNum = QueryManager.ExecuteSimpleQuery<int>(String.Empty, "@CT_PF_OMOR", "U_ParentMorDocNum", "DocEntry", manufacturingOrder.DocEntry);
                parentUDS.Value = parentMorDocNum.ToString();

                // Same bin-column rule as for menu "CT_PF_2": rows with issue type "M" get a
                // locked "col_bin" cell, all others an editable one. Rows count from 1 in
                // manufacturingOrder.Items order.
                int colRev = 0;
                for (int i = 0; i < columns.Count; i++)
                {
                    if (columns.Item(i).UniqueID == "col_bin")
                    {
                        colRev = i;
                        break;
                    }
                }
                if (colRev > 0)
                {
                    Dictionary<int, Dictionary<int, List<Tuple<string, object>>>> propertiesToSet = new Dictionary<int, Dictionary<int, List<Tuple<string, object>>>>();
                    int rowCounter = 1;
                    foreach (var line in manufacturingOrder.Items)
                    {
                        if (line.U_IssueType.Equals("M", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Dictionary<int, List<Tuple<string, object>>> singleCellEntry = new Dictionary<int, List<Tuple<string, object>>>();
                            singleCellEntry.Add(colRev, new List<Tuple<string, object>>() { new Tuple<string, object>("editable", false) });
                            propertiesToSet.Add(rowCounter, singleCellEntry);
                        }
                        else
                        {
                            Dictionary<int, List<Tuple<string, object>>> singleCellEntry = new Dictionary<int, List<Tuple<string, object>>>();
                            singleCellEntry.Add(colRev, new List<Tuple<string, object>>() { new Tuple<string, object>("editable", true) });
                            propertiesToSet.Add(rowCounter, singleCellEntry);
                        }
                        rowCounter++;
                    }
                    CylaLia.Core.UI.Tools.FormTools.SetPropertiesForMatrixCells(itemsMatrix, propertiesToSet);
                }
                (udo as ManufacturingOrder).MakeOperationLinesDisable(frm);
                // Linked-document errors are swallowed, so the form still unfreezes and raises the
                // event.
                try
                {
                    CylaLia.ProcessForce.API.Tools.ManufacturingOrderTools.DocumentsTools.LoadLinkedDocuments(frm);
                }
                catch (Exception) { }
            }
            else if (udoType == ObjectTypes.QualityControlTest2)
            {
                FormTools.SetControlsOnQCTestForm(frm, udo as IQualityControlTest2);
            }
            else if (udoType == ObjectTypes.QualityControlTestPool)
            {
                FormTools.SetControlsOnQCTestPoolForm(frm, udo as IQualityControlTestPool);
            }
            else if (udoType == ObjectTypes.MeterReading)
            {
                MeterReading.UISetFormControls(frm, udo as IMeterReading);
            }
            else if (udoType == ObjectTypes.InspectionReading)
            {
                InspectionReading.UISetFormControls(frm, udo as IInspectionReading);
            }

            // The view-only check comes after all type-specific setup, so it overrides any mode
            // set above.
            if (PermissionsManager.IsCurrentlyLoggedUserUIOnlyView(MenuUID))
                frm.Mode = BoFormMode.fm_VIEW_MODE;
            frm.EnableFormatSearch();
            frm.Freeze(false);
            UIEventSender.SendMessage("FormDataDataLoaded", frm.TypeEx, frm.UniqueID);

            return frm;
        }

        /// <summary>
        /// Makes exactly one date/time pair editable. With U_SchedulingMtd 0, start date and time
        /// are locked (mode mask 3) and due date and time are editable (mask 7). Any other value
        /// swaps the roles.
        /// </summary>
        private static void MorSchecdulingEdit(Form frm, IManufacturingOrder udo)
        {
            var items = frm.Items;
            Item startDateItem = items.Item("23");
            Item startTimeItem = items.Item("23_t");
            Item dueDateItem = items.Item("24");
            Item dueTimeItem = items.Item("24_t");
            if (udo.U_SchedulingMtd == 0)
            {
                startDateItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 3, BoModeVisualBehavior.mvb_False);
                startTimeItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 3, BoModeVisualBehavior.mvb_False);
                dueDateItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 7, BoModeVisualBehavior.mvb_True);
                dueTimeItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 7, BoModeVisualBehavior.mvb_True);
                return;
            }
            dueDateItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 3, BoModeVisualBehavior.mvb_False);
            dueTimeItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 3, BoModeVisualBehavior.mvb_False);
            startDateItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 7, BoModeVisualBehavior.mvb_True);
            startTimeItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, 7, BoModeVisualBehavior.mvb_True);
        }

        /// <summary>
        /// Loads the record with the given DocEntry into an already open form. There is no licence
        /// check and no null return. Matrices are found from the form XML, manufacturing orders get
        /// their own after-load step, revision enabling and linked documents, and view-only rights
        /// are checked by form type and UniqueID.
        /// </summary>
        public static SAPbouiCOM.Form OpenDocumentForm(Form frm, string docEntry, ObjectTypes udoType)
        {
            frm.Freeze(true);
            frm.Mode = BoFormMode.fm_FIND_MODE;
            string formOuterXml;
            // The XML is taken from AbstractFormInitializer.translations when it has the form
            // type, and otherwise from the live form, which is already in find mode at this point.
            if (!AbstractFormInitializer.translations.ContainsKey(frm.TypeEx))
            {
                formOuterXml = frm.GetAsXML();
            }
            else
            {
                var view = AbstractFormInitializer.translations[frm.TypeEx].First();
                formOuterXml = view.Value;
            }
            Conditions oCons = new Conditions();
            Condition oCon = oCons.Add();
            oCon.Operation = BoConditionOperation.co_EQUAL;
            oCon.Alias = "DocEntry";
            oCon.CondVal = docEntry;
            var datasource = frm.DataSources;
            var dbdatasources = datasource.DBDataSources;
            int dbdatasourceCount = dbdatasources.Count;
            for (int i = 0; i < dbdatasourceCount; i++)
            {
                var dbdatasoure = dbdatasources.Item(i);
                dbdatasoure.Query(oCons);
                Memory.ReleaseComObject(dbdatasoure);
            }
            Memory.ReleaseComObject(dbdatasources);
            Memory.ReleaseComObject(datasource);
            Memory.ReleaseComObject(oCon);
            Memory.ReleaseComObject(oCons);
            try
            {
                frm.Mode = BoFormMode.fm_OK_MODE;
            }
            catch
            {
                frm.Mode = BoFormMode.fm_VIEW_MODE;
            }
            IUDOBean udo = UdoFactoryClass.CreateDocument(String.Empty, udoType) as IUDOBean;
            // The null-conditional check skips items without a type attribute. Items with type
            // "127" are loaded as matrices.
            var items = XDocument.Parse(formOuterXml).Descendants("item")
                        .Where(p => p.Attribute("type")?.Value == "127")
                        .Select(p => p.Attribute("uid"));
            var formItems = frm.Items;
            foreach (XAttribute item in items)
            {
                string uid = (string)item;
                var matrixItem = formItems.Item(uid);

                var mat = ((Matrix)(matrixItem.Specific));
                mat.LoadFromDataSource();
                Memory.ReleaseComObject(mat);

                Memory.ReleaseComObject(matrixItem);
            }

            (udo as UIUDOBean).LoadFromForm(frm);
            // Manufacturing orders use the after-load step through IUIManufacturingOrder and then
            // enable or disable revisions for the order's U_Status.
            if (udoType == ObjectTypes.ManufacturingOrder)
            {
                (udo as IUIManufacturingOrder).LoadToFormAfterLoad(frm);
                (udo as IUIManufacturingOrder).EnableDisableRevisions(frm, (udo as IManufacturingOrder).U_Status, true);
                try
                {
                    CylaLia.ProcessForce.API.Tools.ManufacturingOrderTools.DocumentsTools.LoadLinkedDocuments(frm);
                }
                catch (Exception) { }
            }
            else
            {
                (udo as UIUDOBean).LoadToFormAfterLoad(frm);
            }


            try
            {
                frm.Mode = BoFormMode.fm_OK_MODE;
            }
            catch
            {
                frm.Mode = BoFormMode.fm_VIEW_MODE;
            }

            // Unlike the menu-based loaders, the view-only rule is looked up by form type and
            // UniqueID.
            PermissionsManager.CheckFormPermisionToOnlyView(frm.TypeEx, frm.UniqueID);
            frm.EnableFormatSearch();
            frm.Freeze(false);
            UIEventSender.SendMessage("FormDataDataLoaded", frm.TypeEx, frm.UniqueID);

            return frm;
        }

        /// <summary>
        /// An older Code-based loader for an already open form. Among the per-type steps, it
        /// handles only ResourceCosting, with the same lock rule as the main loader: category "000"
        /// and editing not enabled.
        /// </summary>
        [Obsolete()]
        public static SAPbouiCOM.Form OpenMasterDataForm(Form frm, string code, ObjectTypes udoType)
        {
            frm.Freeze(true);
            frm.Mode = BoFormMode.fm_FIND_MODE;
            Conditions oCons = new Conditions();
            Condition oCon = oCons.Add();
            oCon.Operation = BoConditionOperation.co_EQUAL;
            oCon.Alias = "Code";
            oCon.CondVal = code;
            // The DBDataSources collection is fetched again on every iteration. Each data source
            // is queried and released.
            for (int i = 0; i < frm.DataSources.DBDataSources.Count; i++)
            {
                var dbdatasoure = frm.DataSources.DBDataSources.Item(i);
                dbdatasoure.Query(oCons);
                Memory.ReleaseComObject(dbdatasoure);
            }
            try
            {
                frm.Mode = BoFormMode.fm_OK_MODE;
            }
            catch
            {
                frm.Mode = BoFormMode.fm_VIEW_MODE;
            }

            IUDOBean udo = UdoFactoryClass.CreateDocument(String.Empty, udoType) as IUDOBean;
            foreach (Item item in frm.Items)
            {
                if (item.Type == BoFormItemTypes.it_MATRIX)
                {
                    Matrix mat = ((Matrix)(item.Specific));
                    mat.LoadFromDataSource();
                    Memory.ReleaseComObject(mat);
                }
                Memory.ReleaseComObject(item);
            }
            (udo as UIUDOBean).LoadFromForm(frm);

            #region ResourceCosting
            if (udoType == ObjectTypes.ResourceCosting)
            {
                Item costsItem = frm.Items.Item("RctCstMtx");
                if ((udo as IResourceCosting).U_CostCategoryCode == "000" && !ResourceCostingGuiTools.IsEditingEnabled(String.Empty))
                {
                    costsItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, BoModeVisualBehavior.mvb_False);
                    ResourceCostingGuiTools.SetCostsMatrix(frm, false);
                }
                else
                {
                    costsItem.SetAutoManagedAttribute(BoAutoManagedAttr.ama_Editable, -1, BoModeVisualBehavior.mvb_True);
                    ResourceCostingGuiTools.SetCostsMatrix(frm, true);
                }
                Memory.ReleaseComObject(costsItem);
            }

            #endregion

            (udo as UIUDOBean).LoadToFormAfterLoad(frm);

            try
            {
                frm.Mode = BoFormMode.fm_OK_MODE;
            }
            catch
            {
                frm.Mode = BoFormMode.fm_VIEW_MODE;
            }

            PermissionsManager.CheckFormPermisionToOnlyView(frm.TypeEx, frm.UniqueID);
            frm.EnableFormatSearch();
            frm.Freeze(false);
            UIEventSender.SendMessage("FormDataDataLoaded", frm.TypeEx, frm.UniqueID);

            return frm;
        }

        /// <summary>
        /// Translates the item code into its item-details Code and opens menu "CT_PF_1" on that
        /// record.
        /// </summary>
        public static void OpenItemDetails(string itemCode)
        {
            OpenMasterDataForm("CT_PF_1", CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetItemDetailCode(String.Empty, itemCode), ObjectTypes.ItemDetails);
        }

        public static void OpenBillOfMaterialsTechnology(string itemCode, string revision)
        {
            // The BOM code is looked up from item code and revision, and opened under menu
            // "CT_PF_81".
            OpenMasterDataForm("CT_PF_81", CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetBomCode(String.Empty, itemCode, revision), ObjectTypes.BillOfMaterial);
        }


        /// <summary>
        /// Resolves the scorecard record from the business partner code. The opened form is
        /// discarded here and returned by the next method.
        /// </summary>
        public static void OpenSupplierScoreCard(string bpcode)
        {
            OpenMasterDataForm("CT_PF_SSC", SupplierScoreCardTools.GetMasterDataCodeBasedOnBPCode(String.Empty, bpcode), ObjectTypes.SupplierScoreCard);
        }
        public static Form OpenSupplierScoreCardReturnForm(string bpcode)
        {
            return OpenMasterDataForm("CT_PF_SSC", SupplierScoreCardTools.GetMasterDataCodeBasedOnBPCode(String.Empty, bpcode), ObjectTypes.SupplierScoreCard);
        }


        /// <summary>
        /// Opens the BOM form when a BOM code exists and either OADM.DriDownBOM is not "Y" (in any
        /// case) or forceOpenBOM is true. Otherwise it opens item master data. For example, with
        /// DriDownBOM "Y" and forceOpenBOM false, item master data opens even when a BOM exists.
        /// </summary>
        public static void OpenBillOfMaterials(string itemCode, string revision, bool forceOpenBOM = false)
        {
            if ((!QueryManager.ExecuteSimpleQuery<String>(string.Empty, "OADM", "DriDownBOM").Equals("Y", StringComparison.InvariantCultureIgnoreCase) ||
                forceOpenBOM) && !string.IsNullOrEmpty(CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetBomCode(string.Empty, itemCode, revision)))
            {
                // The BOM code is looked up a second time here with the same arguments as in the
                // condition.
                OpenMasterDataForm("CT_PF_2", CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetBomCode(String.Empty, itemCode, revision), ObjectTypes.BillOfMaterial);
            }
            else
                OpanItemMasterData(itemCode);
        }

        /// <summary>
        /// Returns true only for matrix, edit and combo box items. Every other item type gives
        /// false.
        /// </summary>
        private static bool ItemIsEditable(Item item)
        {
            bool isEditable = true;
            switch (item.Type)
            {
                case BoFormItemTypes.it_MATRIX:
                case BoFormItemTypes.it_EDIT:
                case BoFormItemTypes.it_COMBO_BOX:
                    break;
                default:
                    isEditable = false;
                    break;
            }
            return isEditable;
        }

        /// <summary>
        /// Same steps as OpanItemMasterData for menu "3590", form type 60100 and field "33". The
        /// employee ID is written as decimal text, and every exception is swallowed.
        /// </summary>
        public static void OpenEmployeeMasterData(int employeeID)
        {

            try
            {
                ConnectionHolder.Application.Menus.Item("3590").Activate();
                SAPbouiCOM.Form frm = ConnectionHolder.Application.Forms.ActiveForm;

                if (frm.Type == 60100)
                {
                    if (ConnectionHolder.Application.Menus.Item("1281").Enabled) ConnectionHolder.Application.Menus.Item("1281").Activate();
                    (frm.Items.Item("33").Specific as SAPbouiCOM.EditText).Value = employeeID.ToString();
                    frm.Items.Item("1").Click();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes the plugin form UID and parameters, null by default, straight to
        /// AppEngineManagerUI.OpenForm.
        /// </summary>
        public static void OpenAppEnginePluginForm(string pluginFormUID, Dictionary<string, string> parameters = null)
        {
            AppEngineManagerUI.OpenForm(pluginFormUID, parameters);
        }
    }
}
