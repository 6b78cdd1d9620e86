using CylaLia.LabelPrinting.LabelPrintingAddon.Handlers;
using CylaLia.LabelPrinting.WebApiClient;
using CylaLia.LabelPrinting.WebApiData;
using Ninject;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CylaLia.LabelPrinting.LabelPrintingAddon.Data;
using CylaLia.LabelPrinting.LabelPrintingAddon.Exceptions;
using CylaLia.LabelPrinting.LabelPrintingAddon.Forms;
using SAPbouiCOM;
using CylaLia.LabelPrinting.LabelPrintingAddon.Forms.Custom.PrintPreview;
using CylaLia.LabelPrinting.LabelPrintingAddon.Tools;

namespace CylaLia.LabelPrinting.LabelPrintingAddon
{
    public class Main
    {
        /// <summary>
        /// Kernel that resolves every service in this class; it is created in SetNinject and must
        /// exist before any other member runs, because all handlers resolve their collaborators
        /// through it.
        /// </summary>
        private StandardKernel SK;
        private const int EmployeeFormID = 60100;
        private const int UserSettingsFormID = 153;
        private const string PrintMenuId = "CT_LP_PrintId";
        private const string PrintMenuCustomId = "CT_LP_PrintCustomId";
        private const string FormCustomPrintUID = "frmCustomPrint";
        private const string BtnPrint = "btnPrint";
        private const string BtnCancel = "btnCancel";
        private const string BtnSelectAll = "btnSelectA";
        private const string PrintMenuCaption = "Print Labels";
        /// <summary>
        /// Item ID of the status combo on a document form that GetFormTypeEx reads to decide
        /// whether the form shows a draft.
        /// </summary>
        private const string ITEM_CODE_STATUS = "81";
        /// <summary>
        /// Appended to the form type string when the open document is a draft, so drafts are looked
        /// up under their own type key.
        /// </summary>
        private const string DRAFT_POSTFIX = "_DRAFT";
        /// <summary>
        /// Form type strings compared in the form-data update handler; an update on one of these
        /// forms, or on "60100", reloads the user's default printer.
        /// </summary>
        private const string UsersDefaultUID = "153";
        private const string UsersSetupUID = "20700";
        private SAPDocumentHandler sapDocHandler;
        /// <summary>
        /// True only while the blocking MessageBox call in the menu handler is open; the item
        /// handler uses it to tell the printer-choice box apart from other forms of type "0".
        /// </summary>
        private bool popup_open;
        /// <summary>
        /// Printer key read from the injected combo when the message box closes; used by the "Print
        /// Labels" menu path and by the preview query.
        /// </summary>
        private string selected_printer;
        private int numberOfCopies;

        /// <summary>
        /// Connects to the client named by the first command-line argument, reads the user's settings and
        /// triggers from the company, adds the print menus and registers the event handlers.
        /// </summary>
        public Main()
        {
            // The kernel must exist before SetApplication, because SetApplication stores the UI
            // application on the GlobalSettings singleton, and that singleton must hold the
            // application before the status bar text and SetInfo use it.
            SetNinject();
            SetApplication();
            var settings = SK.Get<GlobalSettings>();
            settings.SBO_Application.StatusBar.SetText(loc.Strings.Initialization_start, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
            settings.SetInfo();
            sapDocHandler = SK.Get<SAPDocumentHandler>();
            InitializeUI();
            // Handlers are attached only after the menus exist, so menu and activation events for
            // the new entries always find them in place.
            settings.SBO_Application.AppEvent += SBO_Application_AppEvent;
            settings.SBO_Application.ItemEvent += SBO_Application_ItemClickEvent;
            settings.SBO_Application.MenuEvent += SBO_Application_MenuEvent;
            settings.SBO_Application.FormDataEvent += SBO_Application_FormDataEvent;
            settings.SBO_Application.StatusBar.SetText(loc.Strings.Initialization_complete, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
        }

        /// <summary>
        /// Singleton scope makes every SK.Get call return the same instance, which is what lets
        /// state such as USERPrintPreview.FormOpenData and the settings survive from one event to
        /// the next.
        /// </summary>
        private void SetNinject()
        {
            SK = new StandardKernel();

            SK.Bind<GlobalSettings>().ToSelf().InSingletonScope();
            SK.Bind<SAPEmployeeForm>().ToSelf().InSingletonScope();
            SK.Bind<USERPrintPreview>().ToSelf().InSingletonScope();
            SK.Bind<SAPDocumentHandler>().ToSelf().InSingletonScope();

            SK.Bind<PrintingWebClient>().To<PrintingWebClient>().InSingletonScope();
        }

        /// <summary>
        /// Connects to the running client with the connection string from the first command-line
        /// argument, then stores the UI application object on the settings singleton for all
        /// handlers to share.
        /// </summary>
        private void SetApplication()
        {
            SAPbouiCOM.SboGuiApi SboGuiApi = null;
            string sConnectionString = null;

            SboGuiApi = new SAPbouiCOM.SboGuiApi();

            try
            {
                // GetValue(1) throws when no argument was passed, which sends control to the
                // fallback string below.
                sConnectionString = Convert.ToString(System.Environment.GetCommandLineArgs().GetValue(1));
            }
            catch
            {
                sConnectionString = "0030002C0030002C00530041005000420044005F00440061007400650076002C0050004C006F006D0056004900490056";
            }
            SboGuiApi.Connect(sConnectionString);

            SK.Get<GlobalSettings>().SBO_Application = SboGuiApi.GetApplication();

        }
        /// <summary>
        /// Adds the preview entry and the "Print Labels" entry, each at position 5 under the menu
        /// with ID "512"; the Exists check skips an entry whose ID is already registered, because
        /// AddEx would otherwise fail on the duplicate ID.
        /// </summary>
        private void InitializeUI()
        {
            Menus menus = null;
            MenuCreationParams oCreationPackage = null;

            try
            {
                oCreationPackage = SK.Get<GlobalSettings>().SBO_Application.CreateObject(BoCreatableObjectType.cot_MenuCreationParams) as MenuCreationParams;
                oCreationPackage.Position = 5;
                oCreationPackage.UniqueID = PrintMenuCustomId;
                oCreationPackage.String = loc.Strings.Print_labels_preview;
                oCreationPackage.Enabled = true;

                SK.Get<GlobalSettings>().SBO_Application.Menus.Item("512");
                Menus mnus = SK.Get<GlobalSettings>().SBO_Application.Menus.Item("512").SubMenus;

                if (!mnus.Exists(oCreationPackage.UniqueID))
                {
                    mnus.AddEx(oCreationPackage);
                }

                // A new creation object is needed for the second entry, since the first one has
                // already been used to add the preview entry.
                oCreationPackage = SK.Get<GlobalSettings>().SBO_Application.CreateObject(BoCreatableObjectType.cot_MenuCreationParams) as MenuCreationParams;
                oCreationPackage.Position = 5;
                oCreationPackage.UniqueID = PrintMenuId;
                oCreationPackage.String = PrintMenuCaption;
                oCreationPackage.Enabled = true;

                SK.Get<GlobalSettings>().SBO_Application.Menus.Item("512");
                mnus = SK.Get<GlobalSettings>().SBO_Application.Menus.Item("512").SubMenus;

                if (!mnus.Exists(oCreationPackage.UniqueID))
                {
                    mnus.AddEx(oCreationPackage);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the constructor goes on and the event handlers are
                // still registered even when the menus could not be added.
                SK.Get<GlobalSettings>().logger.Error(ex.Message);
            }
            finally
            {
                Memory.ReleaseComObject(oCreationPackage, menus);
            }
        }

        /// <summary>
        /// Shutdown, server termination and company change all take the same path: the settings
        /// singleton is disposed and Application.Exit is called.
        /// </summary>
        private void SBO_Application_AppEvent(BoAppEventTypes EventType)
        {
            switch (EventType)
            {
                case SAPbouiCOM.BoAppEventTypes.aet_ShutDown:
                case SAPbouiCOM.BoAppEventTypes.aet_ServerTerminition:
                    {
                        SK.Get<GlobalSettings>().Dispose();
                        System.Windows.Forms.Application.Exit();
                        break;
                    }
                case SAPbouiCOM.BoAppEventTypes.aet_CompanyChanged:
                    {
                        SK.Get<GlobalSettings>().Dispose();
                        System.Windows.Forms.Application.Exit();

                        break;
                    }
            }
        }
        /// <summary>
        /// Dispatches item events for the custom print preview form, for menu enabling on
        /// activation, for the employee and user settings forms and for the printer-choice message
        /// box. BubbleEvent stays true except when OK is clicked in that box with no printer
        /// chosen. The outer catch logs every exception, so errors rethrown by inner blocks end up
        /// logged instead of reaching the caller.
        /// </summary>
        private void SBO_Application_ItemClickEvent(string FormUID, ref SAPbouiCOM.ItemEvent itemEvent, out bool BubbleEvent)
        {
            BubbleEvent = true;

            try
            {
                // Only after-action clicks on the preview form are handled, so the click has
                // already been processed by the client before the preview is changed.
                if (
                        FormUID == FormCustomPrintUID &&
                        !itemEvent.BeforeAction &&
                        itemEvent.EventType == BoEventTypes.et_CLICK &&
                        itemEvent.ItemUID == BtnSelectAll
                        )
                {
                    SK.Get<USERPrintPreview>().SelectAllRecords();
                }
                if (
                     FormUID == FormCustomPrintUID &&
                     !itemEvent.BeforeAction &&
                     itemEvent.EventType == BoEventTypes.et_CLICK &&
                     itemEvent.ItemUID == BtnCancel
                     )
                {
                    SK.Get<USERPrintPreview>().FormClose();
                }

                if (
                    FormUID == FormCustomPrintUID &&
                    !itemEvent.BeforeAction &&
                    itemEvent.EventType == BoEventTypes.et_CLICK
                    )
                {
                    if (itemEvent.ItemUID == BtnPrint)
                    {
                        try
                        {
                            var printer = SK.Get<USERPrintPreview>().GetSelectedPrinter();
                            var numberOfCopies = SK.Get<USERPrintPreview>().GetSelectedNumberOfCopies();

                            // An empty printer ends the click silently, with no status message and
                            // no request sent.
                            if (printer == string.Empty || printer == "")
                            {
                                return;
                            }

                            var reqestsToPrint =
                                SK.Get<USERPrintPreview>().GetRequestsToPrint();

                            var allRequestsCount =
                               SK.Get<USERPrintPreview>().GetAllRequestsCount();


                            // Worked example: 3 of 10 rows ticked with 2 copies sends the 3
                            // requests, then formats the success text with 3 and 10 and appends
                            // the copies note with 2; with 1 copy no copies note is added.
                            if (reqestsToPrint.Count > 0)
                            {
                                SK.Get<SAPDocumentHandler>().HandleAddCustomUpdatePrintRequest(reqestsToPrint, printer, numberOfCopies);
                                string copies = "";
                                if (numberOfCopies > 1)
                                    copies = " " + loc.Strings.No_of_copies + ": " + numberOfCopies.ToString() + ".";

                                SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                                    string.Format(loc.Strings.Print_request_successfully_queuedNr+ copies, reqestsToPrint.Count, allRequestsCount),
                                BoMessageTime.bmt_Short,
                                BoStatusBarMessageType.smt_Success);
                            }
                            else
                            {
                                SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                                    string.Format(loc.Strings.No_record_was_selected, allRequestsCount),
                                BoMessageTime.bmt_Short,
                                BoStatusBarMessageType.smt_Warning);
                            }
                        }
                        catch (Exception ex)
                        {
                            SK.Get<GlobalSettings>().logger.Error("Error durring sending request.", ex);
                            SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                                                           loc.Strings.At_least_one_request_couldnt_be_queued,
                                                           BoMessageTime.bmt_Short,
                                                           BoStatusBarMessageType.smt_Error);
                            // Rethrown after the error status is shown; the outer catch of this
                            // handler then logs it again.
                            throw;
                        }
                    }
                    else if (itemEvent.ItemUID == "GrdPr" && itemEvent.Row == -1)
                    {
                        bool revertSort =
                            SK.Get<USERPrintPreview>().FormOpenData.OrderBy == itemEvent.ColUID;

                        SK.Get<USERPrintPreview>().FormOpenData.OrderBy = itemEvent.ColUID;
                        if (revertSort)
                        {
                            SK.Get<USERPrintPreview>().FormOpenData.RevertOrder();
                        }
                        else
                        {
                            SK.Get<USERPrintPreview>().FormOpenData.SetAscOrder();
                        }

                        ShowPrintPreview(SK.Get<USERPrintPreview>().FormOpenData);
                    }
                }
                // The "Print Labels" entry is enabled after a listed form type is activated and
                // disabled before it is deactivated. This uses an exact match on FormTypes, unlike
                // the substring match in the form-data handler.
                if (itemEvent.EventType == BoEventTypes.et_FORM_ACTIVATE && !itemEvent.BeforeAction)
                {
                    MenuItem m = null;
                    try
                    {
                        if (SK.Get<GlobalSettings>().FormTypes.Contains(itemEvent.FormTypeEx))
                        {
                            m = SK.Get<GlobalSettings>().SBO_Application.Menus.Item(PrintMenuId);
                            m.Enabled = true;
                        }
                    }
                    finally
                    {
                        Memory.ReleaseComObject(m);
                    }
                }
                else if (itemEvent.EventType == BoEventTypes.et_FORM_DEACTIVATE && itemEvent.Before_Action)
                {
                    MenuItem m = null;
                    try
                    {
                        if (SK.Get<GlobalSettings>().FormTypes.Contains(itemEvent.FormTypeEx))
                        {
                            m = SK.Get<GlobalSettings>().SBO_Application.Menus.Item(PrintMenuId);
                            m.Enabled = false;
                        }
                    }
                    finally
                    {
                        Memory.ReleaseComObject(m);
                    }
                }

                // The employee form (60100) and the user settings form (153) get extra items added
                // once their load has succeeded.
                if (itemEvent.FormType == EmployeeFormID)
                {
                    if (itemEvent.EventType == SAPbouiCOM.BoEventTypes.et_FORM_LOAD && itemEvent.ActionSuccess)
                    {
                        SK.Get<SAPEmployeeForm>().AddItemsToForm(itemEvent.FormUID);
                    }
                }
                else if (itemEvent.FormType == UserSettingsFormID)
                {
                    if (itemEvent.EventType == SAPbouiCOM.BoEventTypes.et_FORM_LOAD && itemEvent.ActionSuccess)
                    {
                        SK.Get<SAPUserSettingsForm>().AddItemsToForm(itemEvent.FormUID);
                    }
                }
                else if (itemEvent.BeforeAction && itemEvent.FormTypeEx.Equals("0") && popup_open)
                {
                    SAPbouiCOM.Form oForm = null;
                    SAPbouiCOM.Items oItems = null;
                    SAPbouiCOM.Item oItem = null;
                    SAPbouiCOM.ComboBox oComboBox = null;
                    try
                    {
                        if (itemEvent.EventType == BoEventTypes.et_FORM_LOAD)
                        {
                            oForm = SK.Get<GlobalSettings>().SBO_Application.Forms.Item(itemEvent.FormUID);
                            oItems = oForm.Items;
                            oItem = oItems.Item("1");
                            var loc = oItem.Left;
                            oItem = oItems.Add("Pcombo", BoFormItemTypes.it_COMBO_BOX);
                            oItem.Width = 180;
                            oItem.Height = 17;
                            // The combo is aligned with item "1" and placed at the form height
                            // divided by 3.5; for example a height of 350 puts its top at 100.
                            oItem.Top = (int)(oForm.Height / 3.5);
                            oItem.Left = loc;
                            oComboBox = (SAPbouiCOM.ComboBox)oItem.Specific;
                            // Each licensed printer becomes one combo entry, using the key as the
                            // value and the value as the description.
                            foreach (var pair in SK.Get<PrintingWebClient>().GetAllLicencedPrinters())
                                oComboBox.ValidValues.Add(pair.Key, pair.Value);
                        }
                        else if (itemEvent.EventType == BoEventTypes.et_FORM_CLOSE)
                        {
                            oForm = SK.Get<GlobalSettings>().SBO_Application.Forms.Item(itemEvent.FormUID);
                            oItems = oForm.Items;
                            oItem = oItems.Item("Pcombo");
                            oComboBox = (SAPbouiCOM.ComboBox)oItem.Specific;
                            selected_printer = oComboBox.Value;
                        }
                        else if (itemEvent.EventType == BoEventTypes.et_CLICK && itemEvent.ItemUID.Equals("1"))
                        {
                            oForm = SK.Get<GlobalSettings>().SBO_Application.Forms.Item(itemEvent.FormUID);
                            oItems = oForm.Items;
                            oItem = oItems.Item("Pcombo");
                            oComboBox = (SAPbouiCOM.ComboBox)oItem.Specific;
                            if (string.IsNullOrEmpty(oComboBox.Value))
                                BubbleEvent = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        SK.Get<GlobalSettings>().logger.Error(ex.Message);
                    }
                    finally
                    {
                        Memory.ReleaseComObject(oComboBox, oItems, oItem, oForm);
                    }
                }
            }
            catch (Exception ex)
            {
                SK.Get<GlobalSettings>().logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Returns the form's TypeEx and appends "_DRAFT" only when DraftDocuments lists the type
        /// and the status combo holds "6". For example, TypeEx "133" with status "6" gives
        /// "133_DRAFT", and any other status gives "133".
        /// </summary>
        private string GetFormTypeEx(SAPbouiCOM.Form oForm)
        {
            string typeEx = oForm.TypeEx;
            bool isDraft = false;

            if (DraftDocuments.haveDocumentDraft(typeEx))
            {
                SAPbouiCOM.Item oItem = null;
                SAPbouiCOM.ComboBox oComboBox = null;
                try
                {
                    // Forms without the status item throw here; the exception is swallowed, so
                    // oItem stays null and the form counts as not a draft.
                    oItem = oForm.Items.Item(ITEM_CODE_STATUS);
                }
                catch
                {
                }
                if (oItem != null)
                {
                    if (oItem.Specific != null)
                    {
                        oComboBox = (SAPbouiCOM.ComboBox)oItem.Specific;
                        isDraft = oComboBox.Value == "6";
                    }
                    Memory.ReleaseComObject(oComboBox);
                    Memory.ReleaseComObject(oItem);
                }
            }

            if (isDraft)
            {
                return typeEx + DRAFT_POSTFIX;
            }
            else
            {
                return typeEx;
            }
        }

        /// <summary>
        /// Returns a pair of key column and key value. It tries DocEntry, AbsEntry and WhsCode in
        /// that order on each data source in turn and stops at the first non-empty value. For
        /// example, a source that lacks DocEntry but holds AbsEntry "12" gives ["AbsEntry", "12"].
        /// When nothing is found, the value slot ends up empty.
        /// </summary>
        private string[] getDocIndexEx(DBDataSources dbdss, string typeEx)
        {
            string[] ret = new string[2] { string.Empty, string.Empty };
            DBDataSource DBDS = null;
            List<string> index = new List<string>() { "DocEntry", "AbsEntry", "WhsCode" };

            if (typeEx.Equals("85"))
            {// production order
                index.Clear();
                index.Add("AbsEntry");
            }
            try
            {
                foreach (var dsObj in dbdss)
                {
                    DBDS = (DBDataSource)dsObj;
                    foreach (var cI in index)
                    {
                        try
                        {
                            // GetValue throws for a column the source does not have; the inner
                            // catch drops that case, and the loop moves on to the next column.
                            ret[1] = DBDS.GetValue(cI, 0).ToString();
                            ret[0] = cI;
                            if (!string.IsNullOrEmpty(ret[0]) && !string.IsNullOrEmpty(ret[1]))
                                return ret;
                        }
                        catch (Exception )
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SK.Get<GlobalSettings>().logger.Error("Error durring getting DocEntry.", ex);
            }
            finally
            {
                Memory.ReleaseComObject(DBDS);
            }

            return ret;
        }

        /// <summary>
        /// Only the key value is used by callers; an empty string means no key was found, which the
        /// preview menu treats as nothing to show.
        /// </summary>
        private string getDocIndex(DBDataSources dbdss, string typeEx)
        {
            return getDocIndexEx(dbdss, typeEx)[1];
        }

        /// <summary>
        /// Takes a snapshot of the active form for the preview: its type string with any draft
        /// suffix, its document key, no sort column and ascending order.
        /// </summary>
        private FormOpenData GetFormOpenData()
        {
            SAPbouiCOM.Form oForm = null;
            SAPbouiCOM.DBDataSources dbdss = null;

            try
            {
                oForm = SK.Get<GlobalSettings>().SBO_Application.Forms.ActiveForm;
                dbdss = oForm.DataSources.DBDataSources;
                var typeEx = GetFormTypeEx(oForm);
                var documentIndex = getDocIndex(dbdss, typeEx);

                return new FormOpenData()
                {
                    DocumentIndex = documentIndex,
                    TypeEx = typeEx,
                    OrderBy = "",
                    AscDesc = "ASC"
                };
            }
            finally
            {
                Memory.ReleaseComObject(dbdss, oForm);
            }
        }
        /// <summary>
        /// Rebuilds the preview for the given document. Any open preview is closed first, and its
        /// returned object is passed on to FillHeaderData. The XML layout is loaded from beside the
        /// assembly only if no preview form exists. The grid is then filled from the update query
        /// that GlobalSettings builds for the document type, key and selected printer.
        /// </summary>
        private void ShowPrintPreview(FormOpenData formOpenData)
        {
            try
            {
                string path = Path.Combine(
                    Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
                    @"Forms\Custom\PrintPreview\USERPrintPreview.xml");
                dynamic doc = SK.Get<USERPrintPreview>().CloseFormWhenOpen(formOpenData.TypeEx);
                if (!SK.Get<USERPrintPreview>().FormExists())
                {
                    SK.Get<USERPrintPreview>().LoadForm(ref path, formOpenData.TypeEx);
                    SK.Get<USERPrintPreview>().FillHeaderData(formOpenData.TypeEx, doc);
                }

                // The type is uppercased with the invariant culture, so the lookup does not depend
                // on the user's locale.
                var typeFormHavingUDF = SK.Get<SAPDocumentHandler>().GetTypeFormByTypeexHavingUDF(formOpenData.TypeEx.ToUpper(System.Globalization.CultureInfo.InvariantCulture));
                var query = SK.Get<GlobalSettings>().GetUpdateQueryWithKey(
                    typeFormHavingUDF.ToUpper(System.Globalization.CultureInfo.InvariantCulture)
                   , formOpenData.DocumentIndex, selected_printer);

                var selectQuery = "";

                // A plain query is wrapped to add a leading "Print" column set to 'N', which gives
                // each row a tick box. A query starting with "call" is run as it is, because a
                // procedure call cannot be used as a subquery.
                if (!query.Trim().StartsWith("call", StringComparison.InvariantCultureIgnoreCase))
                {
                    selectQuery = string.Format("select 'N' \"Print\", T00.* from ({0}) T00", query);
                }
                else
                {
                    selectQuery = query;
                }

                // Sorting is applied only to wrapped queries. Embedded double quotes are doubled
                // so the column name stays a single quoted identifier; for example, OrderBy
                // ItemCode with DESC appends ORDER BY "ItemCode" DESC.
                if (!string.IsNullOrEmpty(formOpenData.OrderBy) && !query.Trim().StartsWith("call", StringComparison.InvariantCultureIgnoreCase))
                {
                    selectQuery += string.Format(" ORDER BY \"{0}\" {1}", formOpenData.OrderBy.Replace("\"", "\"\""), formOpenData.AscDesc);
                }



                SK.Get<USERPrintPreview>().FillData(formOpenData.TypeEx, selectQuery);

                if (SK.Get<USERPrintPreview>().HasNonDefaultPrint())
                {
                    SK.Get<USERPrintPreview>().SetRetrievefromlinePrinter();
                }

            }
            catch (TypeFormCannotBePrinted)
            {
                SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                      loc.Strings.This_form_type_is_not_definied,
                    BoMessageTime.bmt_Short,
                    BoStatusBarMessageType.smt_Warning);
            }
            catch (Exception ex)
            {

                SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                    loc.Strings.Error_in_prepare_preview + " " + ex.Message,
                    BoMessageTime.bmt_Short,
                    BoStatusBarMessageType.smt_Error);
                throw;
            }
        }
        /// <summary>
        /// Handles the two add-on menu entries, acting only after the client has processed the
        /// click. Exceptions from either branch are logged by the outer catch, so the client never
        /// sees them.
        /// </summary>
        private void SBO_Application_MenuEvent(ref SAPbouiCOM.MenuEvent menuEvent, out bool BubbleEvent)
        {

            BubbleEvent = true;
            try
            {
                if (!menuEvent.BeforeAction)
                {
                    if (menuEvent.MenuUID.Equals(PrintMenuCustomId))
                    {
                        // The snapshot is stored on the preview singleton, so later header clicks
                        // re-sort this same document; the preview opens only when a document key
                        // was found.
                        SK.Get<USERPrintPreview>().FormOpenData = GetFormOpenData();

                        if (
                            !string.IsNullOrEmpty(
                                SK.Get<USERPrintPreview>().FormOpenData.DocumentIndex)
                                ) ShowPrintPreview(SK.Get<USERPrintPreview>().FormOpenData);

                    }
                    else if (menuEvent.MenuUID.Equals(PrintMenuId))
                    {


                        SAPbouiCOM.Form oForm = null;

                        // popup_open brackets the blocking MessageBox, which is the only window in
                        // which the item handler adds the printer combo; button 1 is Print.
                        popup_open = true;
                        int i = SK.Get<GlobalSettings>().SBO_Application.MessageBox(loc.Strings.Select_printer, 1, loc.Strings.Print, loc.Strings.Cancel, "");
                        popup_open = false;
                        if (i == 1)
                        {


                            SAPbouiCOM.DBDataSources dbdss = null;

                            try
                            {

                                oForm = SK.Get<GlobalSettings>().SBO_Application.Forms.ActiveForm;
                                dbdss = oForm.DataSources.DBDataSources;

                                var typeEx = GetFormTypeEx(oForm);

                                var documentIndex = getDocIndex(dbdss, typeEx);

                                var pr = SK.Get<SAPDocumentHandler>().HandleUpdatePrintRequest(GetFormTypeEx(oForm), documentIndex, selected_printer);

                                // A positive count reports how many requests were queued; zero or
                                // less shows the empty-queue text instead.
                                SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                                    pr > 0 ? string.Format(loc.Strings.Print_request_successfully_queued, pr) : loc.Strings.Print_request_empty_queued,
                                BoMessageTime.bmt_Short,
                                BoStatusBarMessageType.smt_Success);
                            }
                            catch (Exception ex)
                            {
                                SK.Get<GlobalSettings>().logger.Error(ex);
                                SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                                                         loc.Strings.At_least_one_request_couldnt_be_queued,
                                                        BoMessageTime.bmt_Short,
                                                        BoStatusBarMessageType.smt_Error);
                                throw;
                            }
                            finally
                            {

                                Memory.ReleaseComObject(oForm, dbdss);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SK.Get<GlobalSettings>().logger.Error(ex.Message);
            }
        }
        /// <summary>
        /// Writes a trace line only when form-data event logging is switched on in the settings.
        /// </summary>
        private void LogEnventInNeededFormData(string EventType,string FormTypeEx)
        {
            if (SK.Get<GlobalSettings>().Log_Application_FormDataEvent)
            {
                SK.Get<GlobalSettings>().logger.Trace($"{EventType} {FormTypeEx}");
            }
        }
        /// <summary>
        /// Queues print requests after a successful add or update of a document whose type is
        /// listed. FormTypes is matched by case-insensitive substring: an entry such as "133_DRAFT"
        /// contains "133", so it matches an event for "133". The request is sent only when the
        /// current user has a matching Add or OnChange trigger for the object type.
        /// </summary>
        private void SBO_Application_FormDataEvent(ref SAPbouiCOM.BusinessObjectInfo BusinessObjectInfo, out bool BubbleEvent)
        {
            BubbleEvent = true;
            try
            {
                if (BusinessObjectInfo.ActionSuccess && BusinessObjectInfo.EventType == SAPbouiCOM.BoEventTypes.et_FORM_DATA_ADD)
                {

                    var fte = BusinessObjectInfo.FormTypeEx;
                    LogEnventInNeededFormData(nameof(BoEventTypes.et_FORM_DATA_ADD), fte);
                    if (SK.Get<GlobalSettings>().FormTypes.FindAll((x) => x.IndexOf(fte, StringComparison.OrdinalIgnoreCase) >= 0).Count > 0)
                    {

                        SAPbouiCOM.Form oForm = null;
                        SAPbouiCOM.DBDataSources dbdss = null;
                        try
                        {
                            if (IsUserAdd(BusinessObjectInfo.Type))
                            {
                                
                                oForm = SK.Get<GlobalSettings>().SBO_Application.Forms.ActiveForm;
                                dbdss = oForm.DataSources.DBDataSources;

                                var typeEx = GetFormTypeEx(oForm);

                                var documentIndex = getDocIndex(dbdss, typeEx);

                                // Automatic requests use the user's default printer from the
                                // settings, not the printer chosen in the message box.
                                var pr = sapDocHandler.HandleAddPrintRequest(GetFormTypeEx(oForm), documentIndex, SK.Get<GlobalSettings>().UserPrinter);

                                SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                                pr > 0 ? string.Format(loc.Strings.Print_request_successfully_queued, pr) : loc.Strings.Print_request_empty_queued,
                                BoMessageTime.bmt_Short,
                                BoStatusBarMessageType.smt_Success);
                            }
                        }
                        catch
                        {
                            SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                                                      loc.Strings.At_least_one_request_couldnt_be_queued,
                                                     BoMessageTime.bmt_Short,
                                                     BoStatusBarMessageType.smt_Error);
                            throw;
                        }
                        finally
                        {

                            Memory.ReleaseComObject(oForm, dbdss);
                        }
                    }
                }
                else if (BusinessObjectInfo.ActionSuccess && BusinessObjectInfo.EventType == SAPbouiCOM.BoEventTypes.et_FORM_DATA_UPDATE)
                {
                    var fte = BusinessObjectInfo.FormTypeEx;
                    LogEnventInNeededFormData("et_FORM_DATA_UPDATE", fte);
                    // After an update on the employee form or a user settings form, the default
                    // printer is reloaded; a change from, say, printer A to printer B is traced
                    // and shown on the status bar.
                    if (BusinessObjectInfo.FormTypeEx.Equals("60100") || BusinessObjectInfo.FormTypeEx.Equals(Main.UsersDefaultUID) || BusinessObjectInfo.FormTypeEx.Equals(Main.UsersSetupUID))
                    {
                        var oldPrinter = SK.Get<GlobalSettings>().UserPrinter;
                        SK.Get<GlobalSettings>().LoadDefaultPrinter();

                        if (!oldPrinter.Equals(SK.Get<GlobalSettings>().UserPrinter))
                        {
                            var logMsg = string.Format(loc.Strings.ChangeDefaultPrinter, oldPrinter, SK.Get<GlobalSettings>().UserPrinter);
                            SK.Get<GlobalSettings>().logger.Trace(logMsg);

                            SK
                               .Get<GlobalSettings>()
                               .SBO_Application.StatusBar
                               .SetText(logMsg, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Success);
                        }
                    }

                    // This check runs independently of the printer reload above, so an update on a
                    // listed form type can trigger both.
                    if (SK.Get<GlobalSettings>().FormTypes.FindAll((x) => x.IndexOf(fte, StringComparison.OrdinalIgnoreCase) >= 0).Count > 0)
                    {

                        SAPbouiCOM.Form oForm = null;
                        SAPbouiCOM.DBDataSources dbdss = null;
                        try
                        {
                            if (IsUserUpdate(BusinessObjectInfo.Type))
                            {
                              
                                oForm = SK.Get<GlobalSettings>().SBO_Application.Forms.ActiveForm;
                                dbdss = oForm.DataSources.DBDataSources;


                                var typeEx = GetFormTypeEx(oForm);

                                var documentIndex = getDocIndex(dbdss, typeEx);
                                var pr = sapDocHandler.HandleUpdatePrintRequest(GetFormTypeEx(oForm), documentIndex, SK.Get<GlobalSettings>().UserPrinter);

                                SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                                pr > 0 ? string.Format(loc.Strings.Print_request_successfully_queued, pr) : loc.Strings.Print_request_empty_queued,
                                BoMessageTime.bmt_Short,
                                BoStatusBarMessageType.smt_Success);
                            }

                        }
                        catch
                        {
                            SK.Get<GlobalSettings>().SBO_Application.StatusBar.SetText(
                                                      loc.Strings.At_least_one_request_couldnt_be_queued,
                                                     BoMessageTime.bmt_Short,
                                                     BoStatusBarMessageType.smt_Error);
                            throw;
                        }
                        finally
                        {

                            Memory.ReleaseComObject(oForm, dbdss);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SK.Get<GlobalSettings>().logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// True when the current user's trigger list has an entry whose object type equals objType,
        /// ignoring case under the current culture, with action Add. A null list or no match gives
        /// false.
        /// </summary>
        private bool IsUserAdd(string objType)
        {
            List<TriggersModel> currentUserTriggers = SK.Get<GlobalSettings>().CurrentUserTriggers;
            if (currentUserTriggers != null)
            {
                TriggersModel triggersModel = currentUserTriggers.FirstOrDefault<TriggersModel>((Func<TriggersModel, bool>)(d =>
             {
                 if (d.ObjectType.Equals(objType, StringComparison.CurrentCultureIgnoreCase))
                     return d.Action == ActionEnum.Add;
                 return false;
             }));
                if (triggersModel != null)
                    return triggersModel.Action == ActionEnum.Add;
            }
            return false;
        }

        /// <summary>
        /// Same lookup as IsUserAdd, but for triggers whose action is OnChange, which gate requests
        /// queued after a document update.
        /// </summary>
        private bool IsUserUpdate(string objType)
        {
            List<TriggersModel> currentUserTriggers = SK.Get<GlobalSettings>().CurrentUserTriggers;
            if (currentUserTriggers != null)
            {
                TriggersModel triggersModel = currentUserTriggers.FirstOrDefault<TriggersModel>((Func<TriggersModel, bool>)(d =>
                {
                    if (d.ObjectType.Equals(objType, StringComparison.CurrentCultureIgnoreCase))
                        return d.Action == ActionEnum.OnChange;
                    return false;
                }));
                if (triggersModel != null)
                    return triggersModel.Action == ActionEnum.OnChange;
            }
            return false;
        }
    }
}
