/*
 * Runs actions that the client handles itself, chosen by the action's Return text. Dotted values
 * whose first segment starts with "workflow" pick a navigation or view command by their second
 * segment. Single-segment values such as print, StartTimer, WeightScaleValue or DocSignature pick
 * a printing or device task. The commands work on the shared WorkflowService state (current
 * workflow, step index, stack and bound business object) and on the controls of the current step's
 * smart part, which is found by matching the step name. Many commands first copy the view into the
 * bound object with LoadFromCurrentView and write data back with LoadToView. The viewLoaded flag
 * passed through the method records whether that copy has already been made, so it is not
 * repeated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Client.Datasources;
using CylaLia.Controls.Datasources;
using CylaLia.WebAPI.Client.Presenters;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using CylaLia.Controls;
using Resco.Controls.AdvancedList;
using CylaLia.WebAPI.Model.UI;
using System.Security.Cryptography;
using NewWebAPIClients.Actions;
using NewWebAPIClients.WorkItems;
using CylaLia.Controls.Forms;
using System.ComponentModel;
using Resco.Controls.AdvancedComboBox;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.Tools.Common;
using CylaLia.Tools.Common.PopUpTimer;
using CylaLia.Tools.Common.WeightScale;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Drawing;
using CylaLia.Tools.Desktop;
using CylaLia.Connection;
using System.Text;

namespace NewWebAPIClients.Presenters
{
    public partial class WorkflowPresenter : INotifyPropertyChanged
    {
        #region Methods

        /// <summary>
        /// Dispatches one local action and returns the viewLoaded flag, which is set to true
        /// whenever this call copied the current view into the bound object. The
        /// reloadthisviewfilter command returns true directly instead. A Return with several dotted
        /// segments whose first segment does not start with "workflow" matches no branch, so only
        /// its parameters are processed.
        /// </summary>
        internal bool HandleLocalAction(object sender, bool viewLoaded, ActionDescription act)
        {
            // Example: "workflow:Summary.next" splits into "workflow:Summary" and "next". The
            // colon part of the first segment later names a target step or workflow.
            string[] returnLines = act.Return.Split('.');
            // Runs for every action, before the Return text is examined.
            PresenterTools.ProcessActionParameters(sender, act);

            // Only a Return with no dot reaches the print, timer, photo, weight scale and
            // signature branches in the else-if chain further down.
            if (returnLines.Length > 1)
            {
                // StartsWith lets the first segment carry a colon argument, as in
                // "workflow:Summary".
                if (returnLines[0].ToLower(CultureInfo.InvariantCulture).StartsWith("workflow"))
                {
                    // Lower-cased with the invariant culture, so every case label below is written
                    // in lower case.
                    string action = returnLines[1].ToLower(CultureInfo.InvariantCulture);
                    switch (action)
                    {
                        case "back":
                            // Splitting on ':' yields a second element only when a target step
                            // name was given; "workflow:Start" gives "workflow" and "Start".
                            string[] backWorkflowParams = returnLines[0].Split(':');
                            // The same flag is passed both to LoadFromCurrentView and to Back.
                            bool stepAfter = true;

                            // The view is copied into the data at most once per handling, and the
                            // flag is updated so the caller sees that the copy happened.
                            if (!viewLoaded)
                            {
                                LoadFromCurrentView(WorkflowService.CurrStep, stepAfter);
                                viewLoaded = true;
                            }

                            if (backWorkflowParams.Count() > 1)
                            {
                                // Step names are compared exactly, case included. An unknown name
                                // falls back to an ordinary Back.
                                var step = WorkflowService.Workflow.Steps.FirstOrDefault(s => s.Name == backWorkflowParams[1]);
                                if (step != null)
                                {
                                    // The jump sets the step index directly, shows that step's
                                    // view and fills it from the data, without going through
                                    // WorkflowService.Back.
                                    var index = Array.IndexOf(WorkflowService.Workflow.Steps, step);
                                    WorkflowService.Workflow.CurrentStep = index;
                                    WorkflowService.Workspace.Show(WorkflowService.Presenter.GetCurrentView());
                                    LoadToView(WorkflowService.Workflow.CurrentStep);
                                }
                                else
                                {
                                    WorkflowService.Back(stepAfter);
                                }
                            }

                            // Split always returns at least one element, so exactly one of the two
                            // checks on the parameter count is true and exactly one path runs.
                            if (backWorkflowParams.Count() == 1)
                            {
                                WorkflowService.Back(stepAfter);
                            }
                            break;
                        case "next":
                            string[] nextWorkflowParams = returnLines[0].Split(':');
                            bool skipValidation = false;

                            // SkipValidation is read only when that parameter is present. Any
                            // value Boolean.Parse rejects (anything other than true or false,
                            // ignoring case) is swallowed and leaves skipValidation false.
                            if (act.Parameters != null && act.Parameters.Count(a => a.Name.Equals("SkipValidation", StringComparison.InvariantCultureIgnoreCase)) > 0)
                            {

                                var skipValidationText = act.Parameters.First(a => a.Name.Equals("SkipValidation", StringComparison.InvariantCultureIgnoreCase)).Value;
                                try
                                {
                                    skipValidation = Boolean.Parse(skipValidationText);
                                }
                                catch
                                {
                                }
                            }

                            if (!viewLoaded)
                            {
                                // Unlike back, next passes skipValidation as the second argument
                                // of LoadFromCurrentView.
                                LoadFromCurrentView(WorkflowService.CurrStep, skipValidation);
                                viewLoaded = true;
                            }

                            if (nextWorkflowParams.Count() > 1)
                            {
                                var step = WorkflowService.Workflow.Steps.FirstOrDefault(s => s.Name == nextWorkflowParams[1]);
                                if (step != null)
                                {
                                    // The index captured here stays fixed while Workflow.Next
                                    // runs, so the loop advances until LastStep reports this
                                    // index. Only after that is CurrentStep overwritten with the
                                    // named step's index.
                                    var currentStep = WorkflowService.Workflow.CurrentStep;

                                    while (WorkflowService.Workflow.LastStep != currentStep)
                                    {
                                        WorkflowService.Workflow.Next();
                                    }

                                    var index = Array.IndexOf(WorkflowService.Workflow.Steps, step);
                                    WorkflowService.Workflow.CurrentStep = index;
                                    WorkflowService.Workspace.Show(WorkflowService.Presenter.GetCurrentView());
                                    LoadToView(WorkflowService.Workflow.CurrentStep);
                                }
                                else
                                {
                                    WorkflowService.Next();
                                }
                            }

                            // Without a colon argument the plain WorkflowService.Next is used.
                            if (nextWorkflowParams.Count() == 1)
                            {
                                WorkflowService.Next();
                            }
                            break;
                        case "quit":
                            string[] quitWorkflowParams = returnLines[0].Split(':');
                            if (quitWorkflowParams.Length > 1)
                            {
                                // With "[{Parent}]", the method quits workflows until the current
                                // workflow's WorkflowID equals the ParentWorkflowID taken from the
                                // header of the workflow that was active when the action started.
                                // That ID is read once, before the loop.
                                if (quitWorkflowParams[1].Equals("[{Parent}]", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    var parentWorkflowId = WorkflowService.Workflow.DataBinding.Object.Header.GetValue<string>("ParentWorkflowID");
                                    while (!WorkflowService.Workflow.DataBinding.Object.WorkflowID.Equals(parentWorkflowId, StringComparison.InvariantCultureIgnoreCase))
                                        WorkflowService.Quit();
                                    break;
                                }
                                // Any other argument is matched against DataBinding.Subtype,
                                // ignoring case. The condition is re-read after every Quit, so the
                                // loop stops at the first workflow whose subtype matches.
                                while (!WorkflowService.Workflow.DataBinding.Subtype.Equals(quitWorkflowParams[1], StringComparison.InvariantCultureIgnoreCase))
                                    WorkflowService.Quit();
                                break;
                            }
                            // Without an argument exactly one Quit is made.
                            WorkflowService.Quit();
                            break;
                        case "root":
                            WorkflowService.RootWorkflow();
                            break;
                        case "selectitemsbyscanner":
                            // The current step's smart part is looked up by step name, ignoring
                            // case, among this work item's smart parts.
                            var step1 = WorkflowService.Workflow.Steps[WorkflowService.CurrStep];

                            var sp1 = WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(step1.Name, StringComparison.InvariantCultureIgnoreCase));
                            var smartPart1 = sp1.Value as SmartPart;
                            var workflow = WorkflowService.Workflow;


                            // Every CTList on the step gets its selection set from the header
                            // value named by its ValueField.
                            foreach (Control c in smartPart1.Controls)
                            {
                                if (c is CTList)
                                {
                                    var field = (c as CTList).ValueField;
                                    var binding = workflow.DataBinding;
                                    if (binding != null)
                                    {
                                        if (binding.Object != null)
                                        {
                                            if (binding.Object.Header != null)
                                            {
                                                // A header value that is not a string becomes null
                                                // here and is skipped.
                                                var selectedValue = binding.Object.Header[field] as string;
                                                if (!string.IsNullOrEmpty(selectedValue))
                                                {
                                                    // Several values are separated by ';'. "A;B" calls
                                                    // SetSelectionForRow with "A" and then with "B",
                                                    // while "A" alone makes a single call.
                                                    if (!selectedValue.Contains(';'))
                                                    {
                                                        (c as CTList).SetSelectionForRow(selectedValue);
                                                    }
                                                    else
                                                    {
                                                        foreach (var val in selectedValue.Split(';'))
                                                        {
                                                            (c as CTList).SetSelectionForRow(val);
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                    }

                                }
                            }
                            break;
                        case "selectactiveitembyscanner":
                            var st2 = WorkflowService.Workflow.Steps[WorkflowService.CurrStep];

                            var sp2 = WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(st2.Name, StringComparison.InvariantCultureIgnoreCase));
                            var smartPart2 = sp2.Value as SmartPart;

                            // Without a ScannedLineNumber parameter, or when its value is empty,
                            // the action does nothing.
                            if (act.Parameters == null || act.Parameters.Count(a => a.Name.Equals("ScannedLineNumber", StringComparison.InvariantCultureIgnoreCase)) <= 0)
                                break;
                            var lineNumber = act.Parameters.First(a => a.Name.Equals("ScannedLineNumber", StringComparison.InvariantCultureIgnoreCase)).Value;

                            if (string.IsNullOrEmpty(lineNumber))
                                break;
                            // A value that is not numeric makes Convert.ToInt32 throw a
                            // FormatException.
                            int linenum = Convert.ToInt32(lineNumber);


                            // Only the first CTList is handled, because both branches leave the
                            // loop.
                            foreach (Control c in smartPart2.Controls)
                            {
                                if (c is CTList)
                                {
                                    var list = c as CTList;
                                    if (list.ActiveRowIndex == linenum)
                                        break;
                                    else
                                    {
                                        // When the scanned line is not already active, it is made
                                        // active and the active index is then set back to -1.
                                        // Redraw is suspended around both assignments.
                                        list.SuspendRedraw();
                                        list.ActiveRowIndex = linenum;
                                        list.ActiveRowIndex = -1;
                                        list.ResumeRedraw();
                                        break;
                                    }

                                }
                            }
                            break;
                        case "reloadnextview":
                            // "[{Parent}]" sets the reload flag on the presenter of the previous
                            // workflow on the stack instead of on this presenter.
                            string[] reloadnextWorkflowParams = returnLines[0].Split(':');
                            if (reloadnextWorkflowParams.Length > 1)
                            {
                                if (reloadnextWorkflowParams[1].Equals("[{Parent}]", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // Example: CurrentPosition 3 gives position 2. At position 0
                                    // the value -1 is clamped to 0, so the first stack entry is
                                    // used.
                                    int previousPosition = WorkflowService.Stack.CurrentPosition - 1;
                                    if (previousPosition < 0)
                                    {
                                        previousPosition = 0;
                                    }
                                    var wf = WorkflowService.Stack.ElementAtOrDefault(previousPosition);
                                    // The presenter is fetched from the root work item under the
                                    // key "presenter:" plus the workflow Uid, and is created there
                                    // if it is absent.
                                    var item = RootWorkItem.Items.GetOrCreate<WorkflowPresenter>("presenter:" + wf.Uid);
                                    item.ReloadNextView = true;
                                    break;
                                }
                            }
                            // Any other argument, or none, sets the flag on this presenter.
                            ReloadNextView = true;
                            break;
                        case "updateuidworkflow":
                            // Rebinds this presenter's Uid to the Uid of the last workflow on the
                            // stack, prefixed with "service:".
                            this.Uid = "service:" + WorkflowService.Stack.LastOrDefault().Uid;
                            break;
                        case "reloadthisviewfilter":
                            var stp = WorkflowService.Workflow.Steps[WorkflowService.CurrStep];


                            var spitem = WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(stp.Name, StringComparison.InvariantCultureIgnoreCase));
                            var sp = spitem.Value as SmartPart;
                            var item1 = RootWorkItem.WorkItems.Get<WorkflowWorkItem>(this.Uid);
                            // Only the first CTList is refiltered; the break after Reload leaves
                            // the loop.
                            foreach (Control c in sp.Controls)
                            {
                                if (c is CTList)
                                {
                                    // The query-parameter dictionary comes from whichever of the
                                    // two data source types backs the list.
                                    Dictionary<string, object> qp = null;
                                    var ds = (c as CTList).DataConnector as RemoteDataSource;
                                    if (ds != null)
                                    {
                                        qp = ds.QueryParams;
                                    }
                                    else
                                    {
                                        var lds = (c as CTList).DataConnector as LocalDataSource;
                                        if (lds != null)
                                        {
                                            qp = lds.QueryParams;
                                        }
                                    }
                                    // When FilterText is present, every other parameter whose Type
                                    // is not "Content" becomes a query key holding the filter
                                    // text. For example, FilterText "ab" plus a parameter ItemCode
                                    // gives qp["ItemCode"] = "ab". Keys already in the dictionary
                                    // that are not named are kept.
                                    if (act.Parameters != null && act.Parameters.Length > 0)
                                    {
                                        var filter = "";
                                        var f = act.Parameters.FirstOrDefault(prp => prp.Name.Equals("FilterText", StringComparison.InvariantCultureIgnoreCase));
                                        if (f != null)
                                        {
                                            filter = f.Value;
                                        }
                                        else
                                        {
                                            // Without FilterText the query parameters are cleared
                                            // and the loop ends at once, so this path skips the
                                            // scroll reset and the Reload below.
                                            qp.Clear();
                                            break;
                                        }
                                        foreach (var prm in act.Parameters)
                                        {
                                            if (!prm.Name.Equals("FilterText", StringComparison.InvariantCultureIgnoreCase) && !prm.Type.Equals("Content", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                qp[prm.Name] = filter;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no parameters at all, the filter is cleared and the
                                        // list is reloaded from the top.
                                        qp.Clear();
                                    }
                                    (c as CTList).ScrollPos = 0;
                                    (c as CTList).Reload();
                                    break;
                                }
                            }
                            // Returns true whatever happened above, rather than the current
                            // viewLoaded value.
                            return true;
                        case "tooltip":
                            // The text is the third dotted segment, so "workflow.tooltip.Hello"
                            // shows "Hello". Any segments after it are not included.
                            ShowToolTip(returnLines[2]);
                            break;
                        case "dummy":
                            // Only copies the view into the data, and only if that has not
                            // happened yet.
                            if (viewLoaded)
                                break;

                            LoadFromCurrentView(WorkflowService.CurrStep);
                            viewLoaded = true;
                            break;
                        case "reloadview":
                            // Sets the reload flag and resets the step's filter, then refills the
                            // view with false as the second argument of LoadToView.
                            ReloadNextView = true;
                            ResetFilter(WorkflowService.CurrStep);
                            LoadToView(WorkflowService.CurrStep, false);
                            break;
                        case "calculator":
                        case "calculatorcatchweight":
                            // The form is disposed when the using block ends, whatever the dialog
                            // returned.
                            using (var calculatorForm = new CalculatorForm())
                            {
                                var bo = WorkflowService.Workflow.DataBinding.Object;
                                // Each header field is copied to the form only if the header has
                                // it. The unit code tries UomCode, then UoM, then ItemUoM, keeping
                                // the first value that is not empty.
                                if (bo.Header.Count(pr => pr.Name.Equals("ItemCode", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                {
                                    calculatorForm.ItemCode = bo.Header.GetValue<string>("ItemCode");
                                }

                                if (bo.Header.Count(pr => pr.Name.Equals("UomType", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                {
                                    calculatorForm.UomType = bo.Header.GetValue<string>("UomType");
                                }

                                if (bo.Header.Count(pr => pr.Name.Equals("UomCode", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                {
                                    calculatorForm.ItemUomCode = bo.Header.GetValue<string>("UomCode");
                                }

                                if (string.IsNullOrEmpty(calculatorForm.ItemUomCode))
                                {
                                    if (bo.Header.Count(pr => pr.Name.Equals("UoM", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                    {
                                        calculatorForm.ItemUomCode = bo.Header.GetValue<string>("UoM");
                                    }
                                }

                                if (string.IsNullOrEmpty(calculatorForm.ItemUomCode))
                                {
                                    if (bo.Header.Count(pr => pr.Name.Equals("ItemUoM", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                    {
                                        calculatorForm.ItemUomCode = bo.Header.GetValue<string>("ItemUoM");
                                    }
                                }

                                if (calculatorForm.ShowDialog() == DialogResult.OK)
                                {
                                    var qtyPropertyname = "Quantity";

                                    // action is already lower case, so this comparison, which
                                    // ignores case, is what matches "calculatorcatchweight".
                                    if (action.Equals("calculatorCatchweight", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        qtyPropertyname = "QuantityCatchWeight";
                                    }

                                    // Nothing is written when the target field is missing from the
                                    // header.
                                    if (bo.Header.Count(pr => pr.Name.Equals(qtyPropertyname, StringComparison.InvariantCultureIgnoreCase)) > 0)
                                    {
                                        // Copy replaces the field; any other close operation adds
                                        // to it, so a Quantity of 4 and a Result of 2.5 become
                                        // 6.5. The cast to double succeeds only if the stored
                                        // value is a boxed double.
                                        if (calculatorForm.AfterCloseOperation == CalculatorAfterCloseOperation.Copy)
                                        {
                                            bo[qtyPropertyname] = calculatorForm.Result;
                                        }
                                        else
                                        {
                                            var result = (double)bo[qtyPropertyname];
                                            result += calculatorForm.Result;
                                            bo[qtyPropertyname] = result;
                                        }

                                        // The view is refreshed only when a field was updated.
                                        LoadToView(WorkflowService.CurrStep);
                                    }
                                }
                            };

                            break;
                        case "selectall":
                            // DisplayAll is true only while LoadToView runs with ReloadNextView
                            // set. It is reset right after, so later loads see false again.
                            this.LoadFromCurrentView(WorkflowService.CurrStep);
                            var boSA = WorkflowService.Workflow.DataBinding.Object;
                            boSA["DisplayAll"] = true;
                            ReloadNextView = true;
                            this.LoadToView(WorkflowService.CurrStep, false);
                            boSA["DisplayAll"] = false;

                            var st = WorkflowService.Workflow.Steps[WorkflowService.CurrStep];

                            var smPt = WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(st.Name, StringComparison.InvariantCultureIgnoreCase));

                            var smrt = smPt.Value as SmartPart;

                            // The first CTList on the step is used. If the step has none, the
                            // action ends after the reload.
                            CTList ctlist = null;
                            foreach (var c in smrt.Controls)
                            {
                                if (c is CTList)
                                {
                                    ctlist = c as CTList;
                                    break;
                                }
                            }
                            if (ctlist == null)
                                break;
                            // DelayLoad is turned off before DataRows is enumerated, and every
                            // data row is then marked as selected.
                            ctlist.DelayLoad = false;

                            foreach (Row r in ctlist.DataRows)
                            {
                                r.Selected = true;
                            }
                            break;
                        case "refreshcombobox":
                            var bosRC = WorkflowService.Workflow.DataBinding.Object;
                            var stRC = WorkflowService.Workflow.Steps[WorkflowService.CurrStep];

                            var smPtRC = WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(stRC.Name, StringComparison.InvariantCultureIgnoreCase));
                            var smrtRC = smPtRC.Value as SmartPart;

                            // No parameters means no refresh.
                            if (act.Parameters == null || act.Parameters.Length == 0)
                                break;

                            var pm = act.Parameters.FirstOrDefault(prp => prp.Name.Equals("ControlName", StringComparison.InvariantCultureIgnoreCase));

                            // The ControlName value names both the control passed to
                            // LoadFromCurrentView and the combo to refresh.
                            this.LoadFromCurrentView(WorkflowService.CurrStep, false, pm.Value);

                            CTCombo combo = null;
                            foreach (var c in smrtRC.Controls)
                            {
                                if (c is CTCombo)
                                {
                                    combo = c as CTCombo;
                                    if (combo.Name.Equals(pm.Value, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // The step item whose Uid equals the combo name supplies
                                        // its URL content. ProcessUrlContentForList turns that
                                        // content into the placeholder given to the combo's data
                                        // source.
                                        var item = stRC.Items.FirstOrDefault(it => it.Uid.Equals(combo.Name, StringComparison.InvariantCultureIgnoreCase));
                                        var urlContent = new BusinessItemPlaceholder();
                                        ProcessUrlContentForList(item.Specyfic.Databind.UrlContent, urlContent);

                                        // The items are cleared before Reload, and the combo stays
                                        // enabled only if the reload produced items.
                                        combo.Items.Clear();
                                        (combo.DataConnector as AcbRemoteDataSource).Urlcontent = urlContent;
                                        combo.Reload();
                                        if (combo.Items.Count == 0)
                                            combo.Enabled = false;
                                        else
                                            combo.Enabled = true;
                                    }
                                }
                            }

                            break;
                        default:
                            break;
                    }
                }
            }
            else if (returnLines[0].Equals("print", StringComparison.InvariantCultureIgnoreCase))
            {
                // Printing needs at least one parameter. The first parameter's Value is the path
                // to a file whose first line is the template path and whose second line is the
                // printer target. Its Name selects what is printed. If that file does not exist,
                // nothing happens.
                if (act.Parameters != null && act.Parameters.Length > 0)
                {
                    // Matches placeholders such as "[@ItemCode]": "[@", then any letters, digits
                    // or underscores, then "]".
                    Regex reg = new Regex(@"\[@[a-zA-Z_0-9]*\]");
                    var param = act.Parameters[0].Value;
                    if (File.Exists(param))
                    {
                        var zplFile = "";
                        var printer = "";
                        using (var f = new StreamReader(param))
                        {
                            zplFile = f.ReadLine();
                            printer = f.ReadLine();
                        }
                        var content = File.ReadAllText(zplFile);
                        // Width of each ItemName slice used by the ItemName1 to ItemName4
                        // placeholders.
                        int itemNameLen = 25;
                        // The unit and first newsu branches run only when the header Type is "BN".
                        // The susave, receiptsave and second newsu branches run only when Type is
                        // missing or not "BN".
                        if (WorkflowService.Workflow.DataBinding.Object.Header.Count(pr => pr.Name.Equals("Type", StringComparison.InvariantCultureIgnoreCase)) > 0
                            && WorkflowService.Workflow.DataBinding.Object.Header.GetValue<string>("Type").Equals("BN", StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (act.Parameters[0].Name.Equals("unit", StringComparison.InvariantCultureIgnoreCase))
                            {
                                var mtchs = reg.Matches(content);
                                foreach (Match m in mtchs)
                                {
                                    // Trimming strips the brackets and the '@', so "[@ItemCode]"
                                    // gives "ItemCode".
                                    var property = m.Value.Trim('[', ']', '@');
                                    if (property.EndsWith("Format", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // Names ending in Format read the field named by the rest
                                        // of the name as a double. They print it as digits without
                                        // the decimal point, after the prefix "95" and the count
                                        // of decimals. Example: 12.5 gives "12.5", one decimal,
                                        // "125", padded to "000125", so "951000125"; 3 gives
                                        // "950000003".
                                        property = property.Replace("Format", "");
                                        var value = WorkflowService.Workflow.DataBinding.Object.Header.GetValue<double>(property);
                                        // The invariant culture guarantees '.' as the decimal
                                        // separator, and the trimming and counting below depend on
                                        // that.
                                        string toPrint = value.ToString(CultureInfo.InvariantCulture.NumberFormat);
                                        if (toPrint.Contains("."))
                                        {
                                            // Trailing zeros and a bare point are dropped, so the
                                            // decimal count matches the shortest form of the
                                            // number.
                                            toPrint = toPrint.TrimEnd('0').TrimEnd('.');
                                        }
                                        // The decimal count is the position of the point counted
                                        // from the end. "0.25" reversed is "52.0", which gives 2
                                        // and the result "952000025". PadLeft only adds zeros, so
                                        // longer digit strings are kept in full.
                                        int decimals = new string(toPrint.Reverse().ToArray()).IndexOf('.');
                                        if (decimals == -1)
                                        {
                                            decimals = 0;
                                        }
                                        toPrint = toPrint.Replace(".", "");
                                        toPrint = $"95{decimals}{toPrint.PadLeft(6, '0')}";
                                        content = content.Replace(m.Value, toPrint);
                                    }
                                    else if (property.Equals("ItemName1", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        string itemName = WorkflowService.Workflow.DataBinding.Object["ItemName"].ToString();
                                        if (itemName.Length > itemNameLen)
                                        {
                                            itemName = itemName.Substring(0, itemNameLen);
                                        }
                                        content = content.Replace(m.Value, itemName);
                                    }
                                    else if (property.Equals("ItemName2", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        string itemName = WorkflowService.Workflow.DataBinding.Object["ItemName"].ToString();
                                        if (itemName.Length > 2 * itemNameLen)
                                        {
                                            itemName = itemName.Substring(itemNameLen, itemNameLen);
                                        }
                                        else if (itemName.Length > itemNameLen)
                                        {
                                            itemName = itemName.Substring(itemNameLen, itemName.Length - itemNameLen);
                                        }
                                        else
                                        {
                                            itemName = "";
                                        }
                                        content = content.Replace(m.Value, itemName);
                                    }
                                    else if (property.Equals("ItemName3", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        string itemName = WorkflowService.Workflow.DataBinding.Object["ItemName"].ToString();
                                        if (itemName.Length > 3 * itemNameLen)
                                        {
                                            itemName = itemName.Substring(2 * itemNameLen, itemNameLen);
                                        }
                                        else if (itemName.Length > 2 * itemNameLen)
                                        {
                                            itemName = itemName.Substring(2 * itemNameLen, itemName.Length - 2 * itemNameLen);
                                        }
                                        else
                                        {
                                            itemName = "";
                                        }
                                        content = content.Replace(m.Value, itemName);
                                    }
                                    else if (property.Equals("ItemName4", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        string itemName = WorkflowService.Workflow.DataBinding.Object["ItemName"].ToString();
                                        // ItemName4 takes everything past the first 75 characters,
                                        // with no length limit.
                                        if (itemName.Length > 3 * itemNameLen)
                                        {
                                            itemName = itemName.Substring(3 * itemNameLen, itemName.Length - 3 * itemNameLen);
                                        }
                                        else
                                        {
                                            itemName = "";
                                        }
                                        content = content.Replace(m.Value, itemName);
                                    }
                                    else if (property.Equals("NumInSale"))
                                    {
                                        double NIS = (double)WorkflowService.Workflow.DataBinding.Object["NumInSale"];
                                        string val = string.Format("{0:00.00}", NIS).TrimStart(new char[] { '0' }).Replace('.', ',');
                                        content = content.Replace(m.Value, val);
                                    }
                                    else
                                    {
                                        // Any other placeholder is replaced with the ToString text
                                        // of the field it names.
                                        content = content.Replace(m.Value, WorkflowService.Workflow.DataBinding.Object[property].ToString());
                                    }
                                }
                                // The filled template is written to a new temporary file in the
                                // code page passed to GetEncoding. cmd then copies that file in
                                // binary mode to the printer target.
                                var tempfile = Path.GetTempFileName();
                                File.WriteAllText(tempfile, content, Encoding.GetEncoding(28592));
                                // The copy is started only when the printer target contains none
                                // of the listed cmd metacharacters or line breaks; otherwise
                                // nothing is sent. A null target is treated as empty.
                                if ((printer ?? "").IndexOfAny(new[] { '"', '&', '|', '<', '>', '^', '\r', '\n' }) < 0)
                                {
                                    using (Process p = new Process())
                                    {
                                        var psi = new ProcessStartInfo();
                                        psi.WindowStyle = ProcessWindowStyle.Hidden;
                                        psi.FileName = "cmd.exe";
                                        psi.Arguments = $"/C copy /b \"{tempfile}\" \"{printer}\"";
                                        p.StartInfo = psi;
                                        // Start does not wait for the copy to finish, and
                                        // disposing the Process object afterwards does not stop
                                        // it.
                                        p.Start();
                                    }
                                }
                            }
                            else if (act.Parameters[0].Name.Equals("newsu", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The label data is the first license plate with Status "O" in the
                                // pfpickreceipt workflow registered in the root work item. If no
                                // such plate exists, nothing is printed.
                                var license = RootWorkItem.Items.Get<Workflow>("pfpickreceipt").DataBinding.Object.LicensePlates.FirstOrDefault(l => l["Status"].Equals("O", StringComparison.InvariantCultureIgnoreCase));
                                if (license != null)
                                {
                                    printSULabel(license, reg, zplFile, printer);
                                }
                            }
                        }
                        else if (act.Parameters[0].Name.Equals("susave", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // susave prints from the current workflow's own bound object.
                            printSULabel(WorkflowService.Workflow.DataBinding.Object, reg, zplFile, printer);
                        }
                        else if (act.Parameters[0].Name.Equals("receiptsave", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // receiptsave uses the current object's first license plate with
                            // Status "O", and prints nothing if none exists.
                            var license = WorkflowService.Workflow.DataBinding.Object.LicensePlates.FirstOrDefault(l => l["Status"].Equals("O", StringComparison.InvariantCultureIgnoreCase));
                            if (license != null)
                            {
                                printSULabel(license, reg, zplFile, printer);
                            }
                        }
                        else if (act.Parameters[0].Name.Equals("newsu", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var license = RootWorkItem.Items.Get<Workflow>("pfpickreceipt").DataBinding.Object.LicensePlates.FirstOrDefault(l => l["Status"].Equals("O", StringComparison.InvariantCultureIgnoreCase));
                            if (license != null)
                            {
                                printSULabel(license, reg, zplFile, printer);
                            }
                        }

                    }
                }
            }
            else if (returnLines[0].Equals("StartTimer", StringComparison.InvariantCultureIgnoreCase))
            {
                // The timer is registered only when SettedTimer exists and is true. The flag is
                // then set to false, so repeating the action does not register the timer again
                // until something sets the flag.
                if (WorkflowService.Workflow.DataBinding.Object.Header.Exists(pr => pr.Name.Equals("SettedTimer", StringComparison.InvariantCultureIgnoreCase))
                    && WorkflowService.Workflow.DataBinding.Object.Header.GetValue<bool>("SettedTimer"))
                {
                    var timeStampCheckPoint = WorkflowService.Workflow.DataBinding.Object.Header.GetValue<DateTime>("TimeStampCheckPoint");
                    var timerStartTime = WorkflowService.Workflow.DataBinding.Object.Header.GetValue<DateTime>("TimerStartTime");
                    var timerInterval = WorkflowService.Workflow.DataBinding.Object.Header.GetValue<int>("TimerInterval");
                    var timerMessage = WorkflowService.Workflow.DataBinding.Object.Header.GetValue<string>("TimerMessage");
                    var timerName = WorkflowService.Workflow.DataBinding.Object.Header.GetValue<string>("TimerTransactionName");
                    // Every timer value comes from the header. The message is passed both to the
                    // manager and to the TimeUpForm created here.
                    PopUpTimerManager.Manager.RegisterNewTimer(timeStampCheckPoint, timerStartTime, timerInterval, timerMessage, timerName, new TimeUpForm(timerMessage.ToString()));
                    WorkflowService.Workflow.DataBinding.Object.Header["SettedTimer"] = false;
                }
            }
            else if (returnLines[0].Equals("TimerHistory", StringComparison.InvariantCultureIgnoreCase))
            {
                RootWorkItem.Services.Get<ActionsService>().ShowPopUpTimerHistoryForm();
            }
            else if (returnLines[0].Equals("TakePhoto", StringComparison.InvariantCultureIgnoreCase))
            {
                RootWorkItem.Services.Get<ActionsService>().TakePhoto();
            }
            else if (returnLines[0].Equals("WeightScaleValue", StringComparison.InvariantCultureIgnoreCase))
            {
                // Weighing runs only when parameters are present, auto-complete is on in the
                // settings, the scale is enabled and its service is connected.
                var settings = RootWorkItem.Services.Get<WMSSettings>();
                if (act.Parameters != null && settings.WeightScaleAutoComplete && WeightScaleSettings.Manager.WeightScaleEnabled && WeightScaleManager.Manager.WeightScaleService.Connected)
                {
                    if (!viewLoaded)
                    {
                        LoadFromCurrentView(WorkflowService.CurrStep, true);
                        viewLoaded = true;
                    }

                    var cntrl = act.Parameters.FirstOrDefault(prp => prp.Name.Equals("BindField", StringComparison.InvariantCultureIgnoreCase)) as ActionParameter;
                    if (cntrl != null)
                    {
                        // Only a field that currently holds zero is weighed, so a value already
                        // entered is kept. The cast needs the header value to be a boxed decimal.
                        if ((decimal)WorkflowService.Workflow.DataBinding.Object.Header[cntrl.Value] == decimal.Zero)
                        {
                            // WeightScaleCalculate is set before subscribing and requesting a
                            // stable weight. The loop then waits until the flag is cleared
                            // elsewhere or about three seconds pass, checking once per second.
                            WeightScaleCalculate = true;
                            WeightScaleManager.Manager.WeightScaleService.WeightStableReaded += WeightStableEvent;
                            WeightScaleManager.Manager.WeightScaleService.GetStableWeight();
                            var stopw = new Stopwatch();
                            stopw.Start();
                            while (WeightScaleCalculate)
                            {
                                System.Threading.Thread.Sleep(1000);
                                if (stopw.ElapsedMilliseconds >= 3 * 1000)
                                {
                                    break;
                                }
                            }
                            // The handler is removed on both exits. The field receives
                            // WeightScaleStableWeight even after a timeout, and the stored weight
                            // is then reset to zero for the next request.
                            WeightScaleManager.Manager.WeightScaleService.WeightStableReaded -= WeightStableEvent;
                            WorkflowService.Workflow.DataBinding.Object.Header[cntrl.Value] = WeightScaleStableWeight;
                            WeightScaleStableWeight = default(decimal);
                            viewLoaded = true;
                        }
                    }
                }
            }
            else if (returnLines[0].Equals("DocSignature", StringComparison.InvariantCultureIgnoreCase))
            {
                // The signature control is searched on the first step of the current workflow. The
                // upload result is stored on the workflow returned by GetRootWorkflow.
                var ws = RootWorkItem.Services.Get<WorkflowsService>();
                var wf = PresenterTools.GetRootWorkflow(ws, 0);
                var stp = ws.Workflow.Steps[0];

                var spitem = WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(stp.Name, StringComparison.InvariantCultureIgnoreCase));
                var smpr = spitem.Value as SmartPart;

                var con = RootWorkItem.Services.GetOrCreate<ServerConnection>();
                // The file name carries a timestamp to the second, so saves made within the same
                // second reuse one name.
                var fullFilePath = Path.Combine(CylaLia.Tools.Utils.LocalConfigurationFileTempFolder, "DocSignature" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bmp");
                foreach (Control c in smpr.Controls)
                {
                    // Only signature controls that hold an image are saved and uploaded. If there
                    // are several, each one writes to the same file path.
                    if (c is CTDocSignature && (c as CTDocSignature).Image != null)
                    {

                        using (var bmp = new Bitmap((c as CTDocSignature).Width, (c as CTDocSignature).Height))
                        {
                            using (var gbmp = Graphics.FromImage(bmp))
                            {
                                // The image is drawn over a white background at the control's
                                // size, so uncovered or transparent areas come out white.
                                gbmp.Clear(Color.White);
                                gbmp.DrawImage((c as CTDocSignature).Image,
                                    new Rectangle(0, 0, (c as CTDocSignature).Width, (c as CTDocSignature).Height),	//destination rectangle
                                    0, 0,		// upper-left corner of source rectangle
                                    (c as CTDocSignature).Width,       // width of source rectangle
                                    (c as CTDocSignature).Height,      // height of source rectangle
                                    GraphicsUnit.Pixel,
                                    new ImageAttributes());
                                // The file saved is a copy of the drawn bitmap.
                                using (var b = new Bitmap(bmp))
                                {
                                    b.Save(fullFilePath, System.Drawing.Imaging.ImageFormat.Bmp);
                                }

                            }
                        }

                        // The file is posted as field "file", together with the fixed form fields
                        // id and btn-submit-photo, to the server's api/attachments/loafile
                        // endpoint. A response that is not empty is stored in the DocSignature
                        // field of the root workflow.
                        var formItems = new System.Collections.Specialized.NameValueCollection();
                        formItems.Add("id", "TTR");
                        formItems.Add("btn-submit-photo", "Upload");
                        if (!string.IsNullOrEmpty(fullFilePath))
                        {
                            var response = ActionsService.HttpUploadFile(string.Format("{0}/api/attachments/loafile", con.ServerAddress), fullFilePath, "file", "multipart/form-data", formItems);
                            if (!string.IsNullOrEmpty(response))
                            {
                                wf.DataBinding.Object["DocSignature"] = response;
                            }
                        }
                    }
                }
            }
            else if (returnLines[0].Equals("DocSignatureClear", StringComparison.InvariantCultureIgnoreCase))
            {
                // Clears every signature control on the first step of the current workflow.
                var ws = RootWorkItem.Services.Get<WorkflowsService>();
                var stp = ws.Workflow.Steps[0];

                var spitem = WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(stp.Name, StringComparison.InvariantCultureIgnoreCase));
                var smpr = spitem.Value as SmartPart;
                foreach (Control c in smpr.Controls)
                {
                    if (c is CTDocSignature)
                    {
                        (c as CTDocSignature).ClearWindow();
                    }
                }
            }

            // Tells the caller whether the view has been read into the data by this point.
            return viewLoaded;
        }
        #endregion
    }
}
