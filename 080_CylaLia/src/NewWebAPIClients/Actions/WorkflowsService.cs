/*
 * Drives a stack of nested workflows on the main workspace and routes barcode scans into the
 * current step. The constructor takes the shared WorkflowStack, the main workspace and its active
 * view (kept as Root) and the scanner, and subscribes to scans. Start pushes a workflow and shows
 * its first step; Next, Back and RootWorkflow move between steps; Quit disposes the workflow's
 * views, pops it and returns to the parent workflow or to Root. A scan runs the current step's
 * scanner actions, with the scan data placed into their parameters, then writes the scanned text
 * into the focused control. The current workflow, its presenter and its work item are looked up
 * through the root work item on each access rather than held as fields.
 */
using CylaLia.NewWebAPI;
using CylaLia.Scanner;
using CylaLia.WebAPI.Client.Actions;
using CylaLia.WebAPI.Client.Datasources;
using CylaLia.Controls;
using CylaLia.Controls.Datasources;
using CylaLia.WebAPI.Client.Presenters;
using CylaLia.WebAPI.Client.Service;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using NewWebAPIClients.Model;
using NewWebAPIClients.Presenters;
using NewWebAPIClients.WorkItems;
using NLog;
using Resco.Controls.MessageBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace NewWebAPIClients.Actions
{
    public class WorkflowsService
    {
        #region Properties

        /// <summary>
        /// Cleared and refilled from the application description's barcode decoder prefixes on each
        /// scan where that description is registered.
        /// </summary>
        private List<string> izToTrim = new List<string>() { "91", "92", "93", "94", "95", "10", "253", "400", "21" };

        /// <summary>
        /// Stack to keep all workflows
        /// </summary>
        internal WorkflowStack Stack { get; set; }

        /// <summary>
        /// Current workflow
        /// </summary>
        public Workflow Workflow => Stack.Current;


        /// <summary>
        /// Current workspace
        /// </summary>
        private OpenNETCF.IoC.UI.Workspace _workspace;

        /// <summary>
        /// Main workspace resolved once in the constructor; every view change in this class goes
        /// through it.
        /// </summary>
        public OpenNETCF.IoC.UI.Workspace Workspace => _workspace;

        /// <summary>
        /// Scanner for current workflow
        /// </summary>
        public BarcodeScanner Scanner { get; protected set; }

        /// <summary>
        /// Try catch threading, workaround to call scan event 
        /// </summary>
        private delegate void HandleScanDelegate(object sender, BarcodeScannerEventArgs e);

        /// <summary>
        /// The view that was active when the service was built; it is shown again once the last
        /// workflow on the stack has quit.
        /// </summary>
        public OpenNETCF.IoC.UI.ISmartPart Root { get; protected set; }


        /// <summary>
        /// Proxies the current workflow's step index, so it needs a workflow on the stack to read
        /// or write.
        /// </summary>
        public int CurrStep
        {
            get => Workflow.CurrentStep;
            set => Workflow.CurrentStep = value;
        }

        /// <summary>
        /// Looked up per call by the current workflow's Uid, so it follows whichever workflow is on
        /// top of the stack; GetOrCreate makes a new presenter on first use, and Quit removes it
        /// again.
        /// </summary>
        public WorkflowPresenter Presenter => OpenNETCF.IoC.RootWorkItem.Items.GetOrCreate<WorkflowPresenter>("presenter:" + Workflow.Uid);

        #endregion Properties

        /// <summary>
        /// Unsubscribes the registered instance from the scanner before dropping it, so scans no
        /// longer reach a service that was removed from the root work item.
        /// </summary>
        public static void RemoveFromRootWorkItem()
        {
            var service = OpenNETCF.IoC.RootWorkItem.Services.Get<WorkflowsService>();
            if (service != null && service.Scanner != null)
            {
                service.Scanner.BarcodeScan -= service.Scanner_BarcodeScan;
            }
            OpenNETCF.IoC.RootWorkItem.Services.Remove<WorkflowsService>();
        }

        public WorkflowsService()
        {
            // GetOrCreate shares one stack among all instances of this service, so nested
            // workflows started from any instance land on the same stack.
            Stack = OpenNETCF.IoC.RootWorkItem.Services.GetOrCreate<WorkflowStack>();

            _workspace = OpenNETCF.IoC.RootWorkItem.Workspaces.Get<OpenNETCF.IoC.UI.Workspace>(Constants.MainWorkspace);
            Root = Workspace.ActiveSmartPart;

            // Without a registered scanner the service still works, but scans are never handled.
            Scanner = OpenNETCF.IoC.RootWorkItem.Services.Get<BarcodeScanner>();
            if (Scanner != null)
            {
                Scanner.Initialize();
                Scanner.BarcodeScan += Scanner_BarcodeScan;
            }
        }

        /// <summary>
        /// Scanner events can arrive on another thread; Invoke on the workspace runs the handler on
        /// the UI thread, which owns the controls that are read and written.
        /// </summary>
        public void Scanner_BarcodeScan(object sender, BarcodeScannerEventArgs e)
        {
            if (Workspace.InvokeRequired)
            {
                HandleScanDelegate d = new HandleScanDelegate(HandleScan2);
                Workspace.Invoke(d, new object[] { sender, e });
                return;
            }
            HandleScan2(sender, e);
        }

        /// <summary>
        /// Handle barcode scanning
        /// </summary>
        private void HandleScan2(object sender, BarcodeScannerEventArgs e)
        {
            // Returns before the progress bar is shown, so scans with no active workflow leave the
            // UI untouched.
            if (Workflow == null) return;
            var prBar = OpenNETCF.IoC.RootWorkItem.Services.Get<ProgressBar>();
            prBar.Visible = true;
            try
            {
                var st = Workflow.Steps[CurrStep];
                var tw = new CylaLia.Tools.Common.Tools.TimeWatcher();
                tw.AddParameters("HandleScan");
                tw.AddParameters(st.Name);

                // Finds the current step's view by matching the step name without regard to case
                // in the work item keyed "service:" plus the workflow Uid.
                var sp = OpenNETCF.IoC.RootWorkItem.WorkItems.Get<WorkflowWorkItem>("service:" + Workflow.Uid).SmartParts
                    .FirstOrDefault(s => s.Value.Name.Equals(st.Name, StringComparison.InvariantCultureIgnoreCase))
                    .Value as OpenNETCF.IoC.UI.SmartPart;

                // Name of the control that has focus when the scan arrives; it is stored in the
                // business item header as "FocusedControl" so actions can tell which field was
                // scanned into.
                string focusetControlName = string.Empty;

                foreach (Control ctrl in sp.Controls)
                {
                    if (ctrl.Focused)
                    {
                        focusetControlName = ctrl.Name;
                        break;
                    }
                }

                bool stopHandlingScan = false;
                // Tells the presenter that the actions come from a scan. The finally block resets
                // it, even when an action throws, unless no workflow is left.
                Presenter.CallFromScanner = true;

                if (Workflow.ScannerActions != null)
                {
                    // Only scanner actions whose name equals the current step name take part, in
                    // their declared order.
                    foreach (var at in Workflow.ScannerActions.Where(a => a.Name.Equals(st.Name, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        // The parameters are edited and the array is reassigned on this copy,
                        // while the condition check below still uses the stored description.
                        var a = (ActionDescription)at.Clone();

                        if (ConditionAction.ToDoLoad(Workflow.DataBinding.Object, at))
                        {
                            #region Parameters

                            if (a.Parameters != null)
                            {
                                var tw2 = new CylaLia.Tools.Common.Tools.TimeWatcher();
                                tw2.AddParameters("HandleScan");
                                tw2.AddParameters("Parameters");
                                tw2.AddParameters(string.IsNullOrEmpty(a.Url) ? a.Return : a.Url);

                                PresenterTools.ProcessActionParameters(this, a);

                                var parameters = a.Parameters.ToList();
                                // Each literal "Scanner.Value" in a parameter value becomes the
                                // scanned text; for example "code=Scanner.Value" with a scan of
                                // "ABC" becomes "code=ABC".
                                parameters.ForEach(pm => pm.Value = pm.Value.Replace("Scanner.Value", e.Data));

                                ScannerPlaceholder sc = new ScannerPlaceholder();
                                sc.ScannerData = e.ScannerData;

                                WMSFormDetailsService wmsformService = new WMSFormDetailsService();
                                var defData = wmsformService.GetCurrentWMSFormDetails();

                                // The scan payload is tagged with the transaction and form id of
                                // the current WMS form before it is sent with the action.
                                sc.ScannerData.WMSTransaction = defData.WMSTransaction;
                                sc.ScannerData.WMSFormId = defData.WMSFormId;

                                // The first parameter of type "content" carries the business data;
                                // it is matched without regard to case.
                                var pr = parameters.FirstOrDefault(p => p.Type.Equals("content", StringComparison.InvariantCultureIgnoreCase));
                                if (pr != null)
                                {
                                    // Content that contains "BusinessItems" is read as a
                                    // placeholder holding several items and only its last item is
                                    // filled from the controls; any other content is read as one
                                    // business item.
                                    if (pr.Value.Contains("BusinessItems"))
                                    {
                                        var placeholder = Newtonsoft.Json.JsonConvert.DeserializeObject<BusinessItemPlaceholder>(pr.Value);
                                        sc.PlaceHolder = placeholder;
                                        if(sc.PlaceHolder.BusinessItems.LastOrDefault() != null)
                                        {
                                            sc.PlaceHolder.BusinessItems.LastOrDefault().Header["FocusedControl"] = focusetControlName;
                                            LoadValuesToBiFromControls(st, sp, sc.PlaceHolder.BusinessItems.LastOrDefault());
                                        }
                                    }
                                    else
                                    {
                                        var oBi = Newtonsoft.Json.JsonConvert.DeserializeObject<CylaLia.WebAPI.Model.BusinessItem.BusinessItem>(pr.Value);
                                        LoadValuesToBiFromControls(st, sp, oBi);
                                        if (oBi != null)
                                        {
                                            oBi.Header["FocusedControl"] = focusetControlName;
                                        }
                                        sc.BusinessItem = oBi;
                                    }
                                    // The whole scanner placeholder, with scan data and the
                                    // business data, replaces the content value as JSON.
                                    pr.Value = Newtonsoft.Json.JsonConvert.SerializeObject(sc);
                                }
                                else
                                {
                                    // With no content parameter, a new content parameter named
                                    // "terefere" is added so the action still receives the scan
                                    // payload.
                                    ActionParameter ap = new ActionParameter { Name = "terefere", Value = Newtonsoft.Json.JsonConvert.SerializeObject(sc), Type = "content" };
                                    parameters.Add(ap);
                                }

                                a.Parameters = parameters.ToArray();

                                tw2.LogTime();
                            }

                            #endregion Parameters

                            // Starts true and is handed to the presenter; the remote handler takes
                            // it by ref, while the result it sets is not read here.
                            var result = true;

                            if (a.Type.Equals("local", StringComparison.InvariantCultureIgnoreCase))
                            {
                                var tw2 = new CylaLia.Tools.Common.Tools.TimeWatcher();
                                tw2.AddParameters("HandleScan");
                                tw2.AddParameters("LocalAction");
                                tw2.AddParameters(at.Return);

                                Presenter.HandleLocalAction(sender, result, a);


                                tw2.LogTime();

                                // Once a local action moves the workflow on with "Workflow.Next",
                                // the scanned text is not written into the controls further down,
                                // since the step they belong to has been left.
                                if (a.Return.Equals("Workflow.Next", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    stopHandlingScan = true;
                                }
                            }
                            if (a.Type.Equals("remote", StringComparison.InvariantCultureIgnoreCase))
                            {
                                var tw2 = new CylaLia.Tools.Common.Tools.TimeWatcher();
                                tw2.AddParameters("HandleScan");
                                tw2.AddParameters("RemoteAction");
                                tw2.AddParameters(at.Url);

                                var status = Presenter.HandleRemoteAction(sender, ref result, a);

                                tw2.LogTime();

                                // A failed remote action shows its message, if any, and break
                                // skips the remaining scanner actions; the scanned text is still
                                // written to the focused control below.
                                if (status.Code != CylaLia.WebAPI.Client.Model.ErrorCode.None)
                                {
                                    if (!string.IsNullOrEmpty(status.Message))
                                    {
                                        MessageBoxEx.Show(status.Message);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }

                // Raw scanned text written into the focused control below.
                var d = e.Data;
                var app = OpenNETCF.IoC.RootWorkItem.Items.Get<CT_Application>("App:description");

                if (app != null)
                {
                    izToTrim.Clear();
                    izToTrim.AddRange(app.BarcodeDecoderPrefixes);
                }
                // An action may have quit the workflow and disposed this view, so the controls are
                // only touched while it is still alive.
                if (!stopHandlingScan && !sp.IsDisposed)
                {
                    var w = OpenNETCF.IoC.RootWorkItem.WorkItems.Get<WorkflowWorkItem>(Presenter.Uid);
                    // Only the focused control receives the scan; every other control is skipped.
                    foreach (Control control in sp.Controls)
                    {
                        if (!control.Focused)
                        {
                            continue;
                        }
                        if (control is TextBox)
                        {
                            var lac = w.Items.Get<ActionDescription[]>(control.Name);
                            if (lac != null)
                            {
                                // A TextBox that has at least one "filter" action registered under
                                // its name gets the text even when it is read-only.
                                if (lac.Count(a => a.Type.Equals("filter", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                {
                                    control.Text = d;
                                    break;
                                }
                            }

                            // Other text boxes take the scan only when they are writable.
                            if (!control.Focused || (control as TextBox).ReadOnly)
                            {
                                continue;
                            }

                            control.Text = d;
                            break;
                        }
                        // A focused NumericUpDown gets the scan parsed as a decimal; text that
                        // does not parse throws and ends in the catch below, which logs it.
                        if (!(control is Resco.Controls.NumericUpDown.NumericUpDown) || !control.Focused)
                            continue;
                        (control as Resco.Controls.NumericUpDown.NumericUpDown).Value = decimal.Parse(e.Data);
                    }
                }
                tw.LogTime();
            }
            catch (Exception ex)
            {
                // Any failure while handling the scan is logged and not rethrown, so the scanner
                // event source does not see it.
                log.Error(ex);
            }
            finally
            {
                // An action may have emptied the stack; with no workflow left, Presenter would
                // have no Uid to look up, so the flag is only reset while a workflow remains.
                if (Workflow != null)
                    Presenter.CallFromScanner = false;
                prBar.Visible = false;
            }
        }

        /// <summary>
        /// Copies values from the view's controls into the business item header: a control counts
        /// when a step item has the control's name as Uid and binds to the "Header" datasource, and
        /// then the header property named by that binding's BindField receives the value.
        /// </summary>
        private static void LoadValuesToBiFromControls(Step st, OpenNETCF.IoC.UI.SmartPart sp, CylaLia.WebAPI.Model.BusinessItem.BusinessItem bi)
        {
            foreach (Control c in sp.Controls)
            {
                var it = st.Items.FirstOrDefault(i => i.Uid.Equals(c.Name, StringComparison.InvariantCultureIgnoreCase));
                if (it != null && it.Specyfic.Databind != null && it.Specyfic.Databind.DatasourceId.Equals("Header", StringComparison.InvariantCultureIgnoreCase))
                {
                    var bProp = bi.Header.FirstOrDefault(p => p.Name.Equals(it.Specyfic.Databind.BindField, StringComparison.InvariantCultureIgnoreCase));
                    if (bProp != null)
                    {
                        // TextBox and NumericUpDown are checked on their own; the CTCombo check
                        // starts a separate if-else chain, so the remaining control types are
                        // tried after them.
                        if (c is TextBox)
                        {
                            bProp.Value = (c as TextBox).Text;
                        }
                        if (c is Resco.Controls.NumericUpDown.NumericUpDown)
                        {
                            // Numeric controls store a double parsed from their displayed text
                            // rather than their Value.
                            bProp.Value = NumberParser.ParseToDouble(c.Text);
                        }
                        if (c is CTCombo)
                        {
                            var value = (c as CTCombo).Value;
                            bProp.Value = value;
                        }
                        else if (c is Resco.Controls.CommonControls.TouchCheckBox)
                        {
                            bProp.Value = (c as Resco.Controls.CommonControls.TouchCheckBox).Checked;
                        }
                        else if (c is CTDatePicker)
                        {
                            var cp = c as CTDatePicker;

                            // A date picker left at DateTime.MinValue or MaxValue counts as empty
                            // and is stored as the OLE Automation zero date.
                            if (cp.Value != DateTime.MinValue && cp.Value != DateTime.MaxValue)
                            {
                                bProp.Value = cp.Value;
                            }
                            else
                            {
                                bProp.Value = DateTime.FromOADate(0);
                            }
                        }
                        else if (c is CTComboPicker)
                        {
                            var cp = c as CTComboPicker;
                            bProp.Value = cp.Value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each call adds a subscription; calling it while already subscribed makes every scan run
        /// the handler twice, so it pairs with RemoveBarcode_ScannerEvent.
        /// </summary>
        public void AddBarcode_ScannerEvent()
        {
            if (Scanner != null)
                Scanner.BarcodeScan += Scanner_BarcodeScan;
        }

        public void RemoveBarcode_ScannerEvent()
        {
            if (Scanner != null)
                Scanner.BarcodeScan -= Scanner_BarcodeScan;
        }

        /// <summary>
        /// Start Workflow
        /// </summary>
        public void Start(CylaLia.WebAPI.Model.UI.Workflows.Workflow w)
        {
            // When the manager has flagged a clear, every work item is dropped once before the new
            // workflow starts and the flag is reset.
            if (WorkflowManager.StatusClear)
            {
                OpenNETCF.IoC.RootWorkItem.WorkItems.Clear();
                WorkflowManager.StatusClear = false;
            }
            // Workflow reads the top of the stack, so the null checks below apply to the workflow
            // just pushed.
            Stack.Push(w);
            if (Workflow == null) return;
            if (Workspace == null) return;

            // Makes sure a work item exists under the presenter's Uid before the presenter shows
            // its views.
            var w2 = OpenNETCF.IoC.RootWorkItem.WorkItems.GetOrCreate<WorkflowWorkItem>(Presenter.Uid);

            // Every start begins at the first step and allows moving both ways.
            CurrStep = 0;
            Workflow.Start();
            Presenter.ForwardAllowed = true;
            Presenter.BackwardAllowed = true;
            // Removing before adding keeps exactly one subscription per handler when Start runs
            // again for a nested workflow.
            Workspace.SmartPartActivated -= Workspace_SmartPartActivated;
            Workspace.SmartPartDeactivated -= Workspace_SmartPartDeactivated;
            Workspace.SmartPartActivated += Workspace_SmartPartActivated;
            Workspace.SmartPartDeactivated += Workspace_SmartPartDeactivated;
            Workspace.Show(Presenter.GetCurrentView());
            // The scanner is started only after the first step's view is on screen.
            if (Scanner != null)
                Scanner.Start();
        }

        /// <summary>
        /// On leaving a view, all extended menus registered in the root items are hidden and any
        /// open calendar of a date picker on that view is closed.
        /// </summary>
        private void Workspace_SmartPartDeactivated(object sender, OpenNETCF.IoC.DataEventArgs<OpenNETCF.IoC.UI.ISmartPart> e)
        {
            var menues = OpenNETCF.IoC.RootWorkItem.Items.FindByType<CylaLia.Controls.CTExtendedMenu>();
            if (menues != null && menues.Count > 0)
            {
                menues.ToList().ForEach(menu =>
                {
                    menu.Visible = false;
                });
            }

            var sp = e.Data as OpenNETCF.IoC.UI.SmartPart;

            if (sp != null)
            {
                for (int i = 0; i < sp.Controls.Count; i++)
                {
                    if (sp.Controls[i] is CTDatePicker)
                    {
                        (sp.Controls[i] as CTDatePicker).HideCalendar();
                    }
                }
            }
        }

        /// <summary>
        /// Each time a step view becomes active, its Refresh actions that pass their condition run,
        /// remote or local, and the step's data is then loaded into the view; actions of any other
        /// type are ignored.
        /// </summary>
        private void Workspace_SmartPartActivated(object sender, OpenNETCF.IoC.DataEventArgs<OpenNETCF.IoC.UI.ISmartPart> e)
        {
            if (Workflow.Steps[CurrStep].Refresh != null)
            {
                foreach (var a in Workflow.Steps[CurrStep].Refresh.Actions)
                {
                    if (ConditionAction.ToDoLoad(Workflow.DataBinding.Object, a))
                    {
                        bool result = true;

                        if (a.Type.Equals("remote", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The status returned for a remote refresh action is not checked, so a
                            // failing refresh still goes on to load the view.
                            Presenter.HandleRemoteAction(this, ref result, a);
                        }
                        else if (a.Type.Equals("local", StringComparison.InvariantCultureIgnoreCase))
                        {
                            Presenter.HandleLocalAction(this, result, a);
                        }
                    }
                }
            }
            Presenter.LoadToView(CurrStep);
        }

        public void Next()
        {
            // On the last step, Next ends the workflow; for example with three steps and CurrStep
            // at 2 it calls Quit instead of moving.
            if (CurrStep == Workflow.Steps.Length - 1)
            {
                Quit();
                return;
            }
            try
            {
                Workflow.Next();
                // Workflow.Next may move the index past the end; that also ends the workflow.
                if (CurrStep > Workflow.Steps.Length - 1)
                {
                    Quit();
                    return;
                }
                Workspace.Show(Presenter.GetCurrentView());
                Presenter.LoadToView(CurrStep);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The current view's values are saved first, with validation skipped when asked, so data
        /// entered on the step is kept even when Back ends up quitting.
        /// </summary>
        public void Back(bool skipValidation)
        {
            Presenter.LoadFromCurrentView(CurrStep, skipValidation, "");
            if (CurrStep == 0)
            {
                Quit();
                return;
            }
            var p = CurrStep;
            // Back returns the resulting step index; if it equals the index before the call,
            // nothing was left to go back to and the workflow quits.
            if (Workflow.Back() == p)
            {
                Quit();
                return;
            }
            Workspace.Show(Presenter.GetCurrentView());
            Presenter.ForwardAllowed = true;
            Presenter.LoadToView(CurrStep);
        }

        /// <summary>
        /// Same pattern as Back: if returning to the root step leaves the index where it was, the
        /// workflow quits; otherwise the root step view is shown and reloaded.
        /// </summary>
        public void RootWorkflow()
        {
            var p = CurrStep;
            if (Workflow.Root() == p)
            {
                Quit();
                return;
            }
            Workspace.Show(Presenter.GetCurrentView());
            Presenter.ForwardAllowed = true;
            Presenter.LoadToView(CurrStep);
        }

        /// <summary>
        /// Returns null when the stack is empty.
        /// </summary>
        public Workflow GetLastStack()
        {
            return Stack.LastOrDefault();
        }

        public void Quit()
        {
            // Only the activation handler is detached here, so a closing view no longer triggers
            // refresh actions for a workflow that is being torn down.
            Workspace.SmartPartActivated -= Workspace_SmartPartActivated;

            var workflowWorkItem = Presenter.WorkItem;

            // For each step, the matching view is found by name, its controls are disposed, and it
            // is closed in the workspace and disposed.
            for (int i = 0; i < Workflow.Steps.Length; i++)
            {
                Step st = Workflow.Steps[i];

                var p = workflowWorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(st.Name, StringComparison.InvariantCultureIgnoreCase));

                var sp = p.Value as OpenNETCF.IoC.UI.SmartPart;
                if (sp != null)
                {
                    foreach (var c in sp.Controls)
                    {
                        (c as Control).Dispose();
                    }
                    if (!sp.IsDisposed)
                    {
                        Workspace.Close(sp);
                        sp.Dispose();
                    }
                }
            }
            // The workflow's work item is emptied and removed from the root, so a later start of
            // the same workflow builds fresh views.
            workflowWorkItem.Items.Clear();
            OpenNETCF.IoC.RootWorkItem.WorkItems.Remove(workflowWorkItem);

            // Extended menus whose name matches one of this workflow's tooltips are removed from
            // the root items.
            if (Workflow.ToolTips != null)
            {
                var menues = OpenNETCF.IoC.RootWorkItem.Items.FindByType<CylaLia.Controls.CTExtendedMenu>();
                if (menues != null && menues.Count > 0)
                {
                    foreach (var item in menues)
                    {
                        if (Workflow.ToolTips.Count(tp => tp.Name.Equals(item.Name, StringComparison.InvariantCultureIgnoreCase)) > 0)
                        {
                            OpenNETCF.IoC.RootWorkItem.Items.Remove(item);
                        }
                    }
                }
            }

            // The presenter is removed before the pop, while Workflow still points at the quitting
            // workflow whose Uid forms the key.
            var presenter = OpenNETCF.IoC.RootWorkItem.Items.GetOrCreate<WorkflowPresenter>("presenter:" + Workflow.Uid);
            OpenNETCF.IoC.RootWorkItem.Items.Remove(presenter);
            Stack.Pop();

            // With no parent workflow left, the original root view comes back and the scanner
            // stops.
            if (Workflow == null)
            {
                Workspace.Show(Root);
                if (Scanner != null)
                    Scanner.Stop();
                return;
            }
            // Looks up the parent workflow's current step view by name in the workspace.
            var v = Workspace.SmartParts.FirstOrDefault(sps => sps.Name.Equals(Workflow.Steps[Workflow.CurrentStep].Name, StringComparison.InvariantCultureIgnoreCase));
            if (v == null)
            {
                // If the parent has no view in the workspace, the parent is popped too and the
                // root view is shown.
                Stack.Pop();
                Workspace.Show(Root);
                if (Scanner != null)
                    Scanner.Stop();
                return;
            }
            Workspace.Show(v);

            // The first CTList on the parent's view is reloaded with cleared query parameters, so
            // data changed by the finished child workflow shows up; the loop ends after that list.
            foreach (var ctrl in (v as OpenNETCF.IoC.UI.SmartPart).Controls)
            {
                if (ctrl is CTList)
                {
                    Dictionary<string, object> queryParams = null;
                    var ws = (ctrl as CTList).DataConnector as RemoteDataSource;
                    if (ws != null)
                    {
                        queryParams = ws.QueryParams;
                    }
                    else
                    {
                        var lc = (ctrl as CTList).DataConnector as LocalDataSource;
                        if (lc != null)
                        {
                            queryParams = lc.QueryParams;
                        }
                    }

                    if (queryParams != null)
                    {
                        queryParams.Clear();

                        // The step item of type AdvancedList supplies the binding whose UrlContent
                        // chooses which workflows' business objects go to a remote list.
                        var itm = Workflow.Steps[Workflow.CurrentStep].Items.FirstOrDefault(prp => prp.Type == WorkflowItemTypeEnum.AdvancedList);

                        if (!string.IsNullOrEmpty(itm.Specyfic.Databind.UrlContent))
                        {
                            BusinessItemPlaceholder urlData = new BusinessItemPlaceholder();
                            ProcessUrlContentForList(itm.Specyfic.Databind.UrlContent, urlData);
                            if (ws != null)
                                ws.Urlcontent = urlData;
                        }

                        (ctrl as CTList).LastPositionScrollBar = (ctrl as CTList).ScrollPos;
                        (ctrl as CTList).ScrollPos = 0;
                        (ctrl as CTList).Reload();

                    }
                    break;
                }
            }

            // The parent's current step data is loaded into its view after the list reload.
            Presenter.LoadToView(Workflow.CurrentStep);
        }

        /// <summary>
        /// Fills urlData from the first dot-separated segment of urlContent, which has to start
        /// with "workflow" in any case. Without a colon, the current workflow's object is used. For
        /// "Workflow:[{Sequence}].x" the part after the colon trims to "Sequence" and every stacked
        /// workflow whose WorkflowID contains neither "Menu" nor "Container" is added. The exact
        /// text "[{ Parent}]" selects the workflow one position below the current one on the stack.
        /// Any other text, such as "Workflow:orders.Id", looks up the workflow registered under
        /// "orders" in the root items.
        /// </summary>
        private void ProcessUrlContentForList(string urlContent, BusinessItemPlaceholder urlData)
        {
            if (!string.IsNullOrEmpty(urlContent))
            {
                var ucs = urlContent.Split('.');

                if (ucs[0].ToLower(CultureInfo.InvariantCulture).StartsWith("workflow"))
                {
                    if (ucs[0].Contains(":"))
                    {
                        var ucs2 = ucs[0].Split(':');
                        Workflow w2 = null;

                        if (ucs2[1].Trim('[', '{', '}', ']').Equals("Sequence", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Stack order is kept, so the items follow the sequence of workflows
                            // on the stack.
                            urlData.BusinessItems.AddRange(Stack.Where(prp => prp.DataBinding.Object.WorkflowID.IndexOf("Menu", StringComparison.InvariantCultureIgnoreCase) == -1 && prp.DataBinding.Object.WorkflowID.IndexOf("Container", StringComparison.InvariantCultureIgnoreCase) == -1).Select(ww => ww.DataBinding.Object));
                        }
                        else if (!ucs2[1].Equals("[{ Parent}]", StringComparison.InvariantCultureIgnoreCase))
                        {
                            w2 = OpenNETCF.IoC.RootWorkItem.Items.Get<Workflow>(ucs2[1].ToLower(CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            w2 = Stack.ElementAtOrDefault(Stack.CurrentPosition - 1);
                        }

                        // A workflow that is not found adds nothing.
                        if (w2 != null)
                        {
                            urlData.BusinessItems.Add(w2.DataBinding.Object);
                        }
                    }
                    else
                    {
                        urlData.BusinessItems.Add(Workflow.DataBinding.Object);
                    }
                }
            }
        }

        /// <summary>
        /// Logger used for failures caught while handling scans.
        /// </summary>
        private static Logger log = LogManager.GetLogger("WorkflowService");
    }
}
