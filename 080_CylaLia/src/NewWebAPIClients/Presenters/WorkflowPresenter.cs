/*
 * Builds and drives the view for the current step of the active workflow. GetCurrentView finds the
 * smart part whose name matches the step, or builds one from the step's item descriptions; it
 * wires each control's configured action events and binds lists, combos and pickers to local or
 * remote data sources. ProcessUrlContentForList turns a dotted URL-content expression into the
 * business items sent with remote requests. tbx_TextChanged feeds text typed into a bound text box
 * into the query parameters of a list in the same view and reloads it. GetCurrentCList,
 * GetCurrentView and tbx_TextChanged all find the current view by matching smart part name to step
 * name case-insensitively, and the first two serialize on lockObject.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using OpenNETCF.IoC.UI;
using NewWebAPIClients.WorkItems;
using CylaLia.WebAPI.Model;
using OpenNETCF.IoC;
using NewWebAPIClients.Actions;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.Controls;
using Resco.Controls.AdvancedList;
using CylaLia.WebAPI.Model.UI.Workflows;
using NewWebAPIClients.Factory;
using Resco.Controls.AdvancedComboBox;
using CylaLia.WebAPI.Client.Datasources;
using CylaLia.Controls.Datasources;
using CylaLia.WebAPI.Model.Placeholders;
using NLog;
using System.Collections.Generic;
using CylaLia.Connection;
using CylaLia.WebAPI.Client;
using CylaLia.Tools.Common.WeightScale;
using System.Globalization;

namespace NewWebAPIClients.Presenters
{
    public partial class WorkflowPresenter : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        public bool CallFromScanner { get; set; }
        private Logger log = LogManager.GetLogger("Presenter");
        private readonly object lockObject = new object();
        /// <summary>
        /// Logger for the "CF" category; GetCurrentView traces control registration through it.
        /// </summary>
        private NLog.Logger _log = NLog.LogManager.GetLogger("CF");
        private bool m_forwardAllowed;
        private bool m_backwardAllowed;
        private bool _toolTipVisible = false;
        private bool WeightScaleCalculate;
        private decimal WeightScaleStableWeight;
        private bool _refresh = true;
        public WorkflowPresenter()
        {
            CallFromScanner = false;
        }
        /// <summary>
        /// Key of this presenter's WorkflowWorkItem in RootWorkItem.WorkItems; the WorkItem getter
        /// may replace it.
        /// </summary>
        public string Uid { get; set; }
        public bool ReloadNextView { get; set; }
        /// <summary>
        /// Resolved from the root services on every access; it supplies the current workflow, step
        /// index, workflow stack and workspace used throughout.
        /// </summary>
        private WorkflowsService WorkflowService
        {
            get
            {
                return RootWorkItem.Services.Get<WorkflowsService>();
            }
        }
        /// <summary>
        /// Looks the work item up by Uid; if none is registered under that key, Uid is reset to the
        /// key of the last entry in RootWorkItem.WorkItems and that work item is returned instead,
        /// so a stale Uid silently switches the presenter to the most recently added work item.
        /// </summary>
        internal WorkflowWorkItem WorkItem
        {
            get
            {
                var workitem = RootWorkItem.WorkItems.Get<WorkflowWorkItem>(this.Uid);
                if (workitem == null)
                {
                    this.Uid = RootWorkItem.WorkItems.LastOrDefault().Key;
                }
                else
                    return workitem;
                return RootWorkItem.WorkItems.Get<WorkflowWorkItem>(this.Uid);


            }
        }
        /// <summary>
        /// Returns the first CTList among the direct child controls of the current step's view, or
        /// null if it has none; it expects that view to have been built and registered by
        /// GetCurrentView.
        /// </summary>
        public CTList GetCurrentCList()
        {
            lock (lockObject)
            {
                int currStep = this.WorkflowService.CurrStep;
                var st = this.WorkflowService.Workflow.Steps[currStep];
                // View and step are linked only by name, compared ignoring case, so step names
                // must be unique within a workflow.
                var v = this.WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(st.Name, StringComparison.InvariantCultureIgnoreCase));
                foreach (Control c in ((SmartPart)v.Value).Controls)
                {
                    if (c is CTList)
                    {
                        return (CTList)c;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Returns the cached view for the current step unless the step's BeforeStep is "Refresh";
        /// in that case the old view is discarded and a fresh one is built on every call, so bound
        /// data is reloaded each time the step is shown.
        /// </summary>
        public ISmartPart GetCurrentView()
        {
            lock (lockObject)
            {
                int currStep = this.WorkflowService.CurrStep;
                var st = this.WorkflowService.Workflow.Steps[currStep];
                var v = this.WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(st.Name, StringComparison.InvariantCultureIgnoreCase));
                if (v.Value != null)
                {
                    if (st.BeforeStep != null && st.BeforeStep.Equals("Refresh", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var disposableObj = v.Value as IDisposable;
                        // The view is closed in the workspace and removed from the work item
                        // before disposal, so neither keeps a reference to the disposed control.
                        this.WorkflowService.Workspace.Close(v.Value);
                        this.WorkItem.SmartParts.Remove(v.Value);
                        if (disposableObj != null)
                        {
                            disposableObj.Dispose();
                        }
                    }
                    else
                    {
                        return v.Value;
                    }
                }
                // The new view takes the step's name, which is the key every later lookup in this
                // class uses to find it again.
                var newView = new CylaLia.Controls.UIElements.CTSmartPart();

                newView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                newView.BackColor = System.Drawing.Color.White;
                newView.Name = st.Name;
                newView.HiddenName = st.HiddenName;

                this.WorkItem.SmartParts.Add(newView, newView.Name);
                var shortcutService = OpenNETCF.IoC.RootWorkItem.Services.Get<CylaLia.WebAPI.Client.Actions.KeyboardShortcutService>();
                // Items are walked in reverse, so the first item in the step description ends up
                // last in the view's Controls collection.
                foreach (var item in Enumerable.Reverse(st.Items))
                {
                    // ControlFactory may return null; the item is still processed below for
                    // shortcuts and data binding, and the null checks guard the steps that need a
                    // control.
                    Control control = ControlFactory.CreateControl(item, this.WorkflowService.Workflow.DataBinding.Object);

                    if (control != null)
                    {
                        newView.Controls.Add(control);
                    }


                    // Shortcuts, event wiring and action registration happen only for items that
                    // declare at least one action.
                    if (item.Specyfic != null && item.Specyfic.Actions != null && item.Specyfic.Actions.Length > 0)
                    {

                        if (!string.IsNullOrEmpty(item.Specyfic.KeyBinding))
                        {
                            // KeyBinding is parsed case-insensitively as a Keys member name, e.g.
                            // "F1" becomes Keys.F1; an unknown name makes Enum.Parse throw. The
                            // shortcut is tied to this view's name and the item's Uid.
                            var keyValue = (Keys)Enum.Parse(typeof(Keys), item.Specyfic.KeyBinding, true);
                            shortcutService.RegisterShortcut((int)keyValue, newView.Name, item.Uid);
                        }

                        // Only the first action's OnEvent chooses the event below: "3" click
                        // (CTExpander uses its own OnClick), "99" list selection, "98" list button
                        // click plus selection, "97" combo value change, "0" text change; the
                        // "100" check further down looks at every action.
                        ActionDescription action = item.Specyfic.Actions.First();
                        if (control != null && action.OnEvent != null && action.OnEvent.Equals("3", StringComparison.InvariantCultureIgnoreCase))
                        {
                            CTExpander tb = control as CTExpander;
                            if (tb == null)
                                control.Click += new EventHandler(c_Click);
                            else
                                tb.OnClick += new CTExpander.ClickedHandler(c_Click);
                        }
                        else if (action.OnEvent != null && action.OnEvent.Equals("99", StringComparison.InvariantCultureIgnoreCase))
                        {
                            (control as CTList).SelectedValue += new EventHandler(c_Click);
                        }
                        else if (action.OnEvent != null && action.OnEvent.Equals("98", StringComparison.InvariantCultureIgnoreCase))
                        {
                            (control as CTList).ButtonClick += new ButtonEventHandler(c_Click);
                            (control as CTList).SelectedValue += new EventHandler(c_Click);

                        }
                        else if (action.OnEvent != null && action.OnEvent.Equals("97", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The "97" wiring is applied only when the control really is a
                            // CTCombo; other control types get no handler.
                            var combo = control as CTCombo;
                            if (combo != null)
                            {
                                combo.SelectedValueChanged += new EventHandler(c_Click);
                            }
                        }
                        else if (control != null && action.OnEvent != null && action.OnEvent.Equals("0", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Text changes route to tbx_TextChanged, which expects the sender to
                            // be a TextBox and uses it as a live filter.
                            control.TextChanged += tbx_TextChanged;
                        }
                        // If any action, not just the first, has OnEvent "100", clicks on cells of
                        // templated list rows go to c_ClickTemplatedRow.
                        if (item.Specyfic.Actions.Any(x => x.OnEvent != null && x.OnEvent.Equals("100", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            (control as CTList).CellClickForTemplatedRow += new EventHandler(c_ClickTemplatedRow);
                        }
                        _log.Trace("Addding to comntainer: {0}", control != null ? control.Name : null);
                        // The action array is stored under the control's name; tbx_TextChanged
                        // reads it back by the sender's name. If the name is already registered,
                        // the earlier array is kept.
                        if (control != null && !WorkItem.Items.Contains(control.Name))
                            this.WorkItem.Items.Add(item.Specyfic.Actions, control.Name);

                    }
                    if (item.Specyfic != null && item.Specyfic.Databind != null)
                    {
                        // Local binding attaches a list to a child SubBusinessItem of the
                        // workflow's business object: the first child when Url is empty, otherwise
                        // the child whose Id equals Url ignoring case.
                        if (item.Specyfic.Databind.Type.Equals("local", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var list = control as CTList;
                            if (list != null)
                            {
                                SubBusinessItem sbi = null;
                                if (string.IsNullOrEmpty(item.Specyfic.Databind.Url))
                                {
                                    sbi = this.WorkflowService.Workflow.DataBinding.Object.Childs.FirstOrDefault();
                                }
                                else
                                {
                                    var c = new SubBusinessItemContainers();
                                    c.GetItemProperties(null);

                                    sbi = this.WorkflowService.Workflow.DataBinding.Object.Childs.FirstOrDefault(s => s.Id.Equals(item.Specyfic.Databind.Url, StringComparison.InvariantCultureIgnoreCase));
                                }

                                if (sbi != null)
                                {
                                    // An existing LocalDataSource is reused by swapping only its
                                    // Datasource, keeping its column setup and query parameters;
                                    // otherwise a new one is built from all column aliases plus
                                    // the visible aliases.
                                    var remoteDataSource = list.DataConnector as LocalDataSource;
                                    if (remoteDataSource == null)
                                    {
                                        list.DataConnector = new LocalDataSource(sbi,
                                            item.Specyfic.Databind.DisplayColumns.Select(dc => dc.Alias).ToArray(),
                                            item.Specyfic.Databind.DisplayColumns.Where(col => col.Visible).Select(dc => dc.Alias).ToArray());
                                    }
                                    else
                                    {
                                        remoteDataSource.Datasource = sbi;
                                    }
                                    list.Reload();
                                }
                            }
                        }
                        // Remote binding resolves the URL for the item, builds the URL-content
                        // placeholder, then attaches a remote source matching the control type and
                        // loads data immediately.
                        if (item.Specyfic.Databind.Type.Equals("remote", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var serverConnection = RootWorkItem.Items.GetOrCreate<ServerConnection>(CylaLia.NewWebAPI.Constants.Connection);
                            string url = this.ResolveUrl(item);
                            var urlData = new BusinessItemPlaceholder();


                            this.ProcessUrlContentForList(item.Specyfic.Databind.UrlContent, urlData);
                            var list = control as CTList;
                            if (list != null)
                            {
                                // Lists and pickers pass BindField to RemoteDataSource; the combo
                                // source below is built without it.
                                list.DataConnector = new RemoteDataSource(url,
                                    item.Specyfic.Databind.DisplayColumns.Select(dc => dc.Alias).ToArray(),
                                    item.Specyfic.Databind.DisplayColumns.Where(col => col.Visible).Select(dc => dc.Alias).ToArray(),
                                    item.Specyfic.Databind.BindField) { Urlcontent = urlData };
                                list.LoadData();
                            }
                            else
                            {
                                var lookup = control as CTCombo;
                                if (lookup != null)
                                {
                                    lookup.DataConnector = new AcbRemoteDataSource(url,
                                        item.Specyfic.Databind.DisplayColumns.Select(dc => dc.Alias).ToArray(),
                                        item.Specyfic.Databind.DisplayColumns.Where(col => col.Visible).Select(dc => dc.Alias).ToArray())
                                    { Urlcontent = urlData };
                                    lookup.LoadData();
                                    // A combo that loads no items is disabled and re-enabled once
                                    // it has items, so an empty lookup cannot be opened.
                                    if (lookup.Items.Count == 0)
                                    {
                                        lookup.Enabled = false;
                                    }
                                    else
                                    {
                                        lookup.Enabled = true;
                                    }
                                }
                                // The picker check runs regardless of the combo check, so the
                                // picker's inner list gets its own RemoteDataSource and load.
                                var picker = control as CTComboPicker;
                                if (picker != null)
                                {
                                    picker.CTList.DataConnector = new RemoteDataSource(url,
                                        item.Specyfic.Databind.DisplayColumns.Select(dc => dc.Alias).ToArray(),
                                           item.Specyfic.Databind.DisplayColumns.Where(col => col.Visible).Select(dc => dc.Alias).ToArray(),
                                        item.Specyfic.Databind.BindField) { Urlcontent = urlData };
                                    picker.CTList.LoadData();
                                }
                            }
                        }
                    }
                }

                // A weight scale control is added only when the step enables weight and the scale
                // is both enabled in settings and connected; it is sized with the application's
                // width and height factors.
                if (st.WeightEnabled)
                {
                    var app = RootWorkItem.Items.Get<CT_Application>("App:description");

                    if (WeightScaleSettings.Manager.WeightScaleEnabled && WeightScaleManager.Manager.WeightScaleService.Connected)
                    {
                        CTWeightScale weightScale = new CTWeightScale(app.WidthFactor,app.HeightFactor);
                        // The scale receives the workflow service's barcode add and remove
                        // handlers so it can attach or detach the global scanner event itself.
                        weightScale.RegisterAddGlobalScannerAction(WorkflowService.AddBarcode_ScannerEvent);
                        weightScale.RegisterRemoveGlobalScannerAction(WorkflowService.RemoveBarcode_ScannerEvent);
                        newView.Controls.Add(weightScale);
                        // Brought to the front so it sits above the step's other controls.
                        weightScale.BringToFront();
                    }
                }

                return newView;
            }
        }

        /// <summary>
        /// Fills urlData from the first dot-separated segment of urlContent. "workflow" alone adds
        /// the current workflow's object; "workflow:[{Sequence}]" adds the objects of stacked
        /// workflows whose WorkflowID contains neither "Menu" nor "Container";
        /// "workflow:[{Parent}]" adds the object of the workflow below the current stack position;
        /// "workflow:Name" adds the object of the workflow registered under the lower-cased name.
        /// Any other prefix, or empty content, adds nothing.
        /// </summary>
        void ProcessUrlContentForList(string urlContent, BusinessItemPlaceholder urlData)
        {
            if (!string.IsNullOrEmpty(urlContent))
            {


                var parts = urlContent.Split('.');

                if (parts[0].ToLower(System.Globalization.CultureInfo.InvariantCulture).StartsWith("workflow"))
                {
                    if (parts[0].Contains(":"))
                    {
                        var b = parts[0].Split(':');

                        Workflow w = null;
                        // Brackets and braces are trimmed before comparing, so "Sequence",
                        // "[Sequence]" and "[{Sequence}]" all match here.
                        if (b[1].Trim(new char[] { '[', '{', '}', ']' }).Equals("Sequence", StringComparison.InvariantCultureIgnoreCase))
                        {
                            urlData.BusinessItems.AddRange(this.WorkflowService.Stack.Where(prp => prp.DataBinding.Object.WorkflowID.IndexOf("Menu", StringComparison.InvariantCultureIgnoreCase) == -1
                            && prp.DataBinding.Object.WorkflowID.IndexOf("Container", StringComparison.InvariantCultureIgnoreCase) == -1).Select(ww => ww.DataBinding.Object));
                            // A lone sequence item is added a second time, so the placeholder then
                            // holds two entries.
                            if (urlData.BusinessItems.Count == 1)
                            {
                                urlData.BusinessItems.Add(urlData.BusinessItems[0]);
                            }

                        }
                        else if (!b[1].Equals("[{Parent}]", StringComparison.InvariantCultureIgnoreCase))
                            w = RootWorkItem.Items.Get<Workflow>(b[1].ToLower(CultureInfo.InvariantCulture));
                        else
                            w = this.WorkflowService.Stack.ElementAtOrDefault(this.WorkflowService.Stack.CurrentPosition - 1);

                        if (w != null)
                        {
                            urlData.BusinessItems.Add(w.DataBinding.Object);
                        }
                    }
                    else
                    {
                        urlData.BusinessItems.Add(this.WorkflowService.Workflow.DataBinding.Object);
                    }
                }
            }
        }
        /// <summary>
        /// Turns text typed into a filter box into query parameters on a list in the current view.
        /// The text is URI-escaped with any escaped asterisk restored to '*', so "a b" becomes
        /// "a%20b".
        /// </summary>
        private void tbx_TextChanged(object sender, EventArgs e)
        {
            var x = sender as TextBox;
            string strToSet = System.Uri.EscapeDataString(x.Text);
            strToSet = strToSet.Replace("%2A", "*");

            // Tag holds the last escaped value; comparing it before overwriting makes a repeated
            // identical value return without reloading.
            bool equal = x.Tag != null && x.Tag.Equals(strToSet);
            x.Tag = strToSet;
            if (equal)
            {
                return;
            }

            Step st = this.WorkflowService.Workflow.Steps[this.WorkflowService.CurrStep];
            var v = this.WorkItem.SmartParts.FirstOrDefault(ss => ss.Value.Name.Equals(st.Name, StringComparison.InvariantCultureIgnoreCase));
            var workflowView = v.Value as SmartPart;

            var bi = this.WorkflowService.Workflow.DataBinding;

            // Length is taken after escaping, so one typed character "é" becomes "%C3%A9" (six
            // characters) and counts as a filter. Shorter values clear the query parameters
            // instead: lists with a LocalDataSource are cleared and reloaded as they are met, and
            // the loop stops at the first list with a RemoteDataSource, which reloads only if it
            // had parameters.
            if (strToSet.Length < 2)
            {
                foreach (Control c in ((SmartPart)workflowView).Controls)
                {
                    if (c is CTList)
                    {
                        var rds = (c as CTList).DataConnector as RemoteDataSource;
                        if (rds != null)
                        {
                            if (rds.QueryParams.Count > 0)
                            {
                                rds.QueryParams.Clear();
                                (c as CTList).ScrollPos = 0;
                                ((CTList)c).Reload();
                            }
                            break;
                        }
                        else
                        {
                            var lds = (c as CTList).DataConnector as LocalDataSource;
                            if (lds != null)
                            {
                                lds.QueryParams.Clear();
                                (c as CTList).ScrollPos = 0;
                                ((CTList)c).Reload();

                            }

                        }
                    }

                }
                return;
            }
            // The actions registered for this text box in GetCurrentView, found by the sender's
            // control name.
            var actions = RootWorkItem.WorkItems.Get<WorkflowWorkItem>(this.Uid).Items.Get<ActionDescription[]>(x.Name);
            foreach (ActionDescription action in actions)
            {
                // Only "filter" actions affect lists; other action types are ignored here.
                if (action.Type.Equals("filter", StringComparison.InvariantCultureIgnoreCase))
                {
                    foreach (Control c in ((SmartPart)workflowView).Controls)
                    {
                        if (c is CTList)
                        {
                            // Only the first CTList in the view is used; if it has neither a
                            // remote nor a local source, or the action has no parameters, the loop
                            // ends without reloading.
                            System.Collections.Generic.Dictionary<String, object> p = null;
                            var rds = (c as CTList).DataConnector as RemoteDataSource;
                            if (rds != null)
                            {
                                p = rds.QueryParams;
                            }
                            else
                            {
                                var lds = (c as CTList).DataConnector as LocalDataSource;
                                if (lds != null)
                                {
                                    p = lds.QueryParams;
                                }
                            }
                            if (p == null)
                                break;

                            if (action.Parameters == null || action.Parameters.Length == 0)
                                break;
                            foreach (var par in action.Parameters)
                            {

                                // Every parameter of the action is set to the same escaped text,
                                // e.g. parameters "name" and "code" both get "a%20b".
                                p[par.Name] = strToSet;
                            }
                            // The first step item of Type 12 supplies the URL content,
                            // re-evaluated so the placeholder reflects the current workflow stack;
                            // the result is applied only to a remote source.
                            var item = st.Items.FirstOrDefault(prp => prp.Type == 12);
                            if (!string.IsNullOrEmpty(item.Specyfic.Databind.UrlContent))
                            {
                                var urlData = new BusinessItemPlaceholder();
                                this.ProcessUrlContentForList(item.Specyfic.Databind.UrlContent, urlData);
                                if (rds != null)
                                    rds.Urlcontent = urlData;
                            }
                            (c as CTList).ScrollPos = 0;
                            ((CTList)c).Reload();

                            // Leaving after the first CTList keeps each filter action to a single
                            // list reload.
                            break;
                        }
                    }
                }
            }
        }
    }
}
