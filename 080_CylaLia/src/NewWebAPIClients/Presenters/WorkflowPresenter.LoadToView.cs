/*
 * Fills the on-screen controls of one workflow step from the workflow's bound business object.
 * First it optionally runs the step's refresh actions, and a local action returning
 * "workflow.quit" stops the load. Then it walks the step's smart part controls in top-to-bottom,
 * left-to-right order and matches each to a step item by name. For each match it writes the header
 * value into the control, rebinds local lists, rebuilds remote list or combo sources while
 * ReloadNextView is set, and applies custom bindings. Finally it invokes the text-changed handler
 * for the last filter text box found.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CylaLia.Controls;
using CylaLia.WebAPI.Client;
using CylaLia.WebAPI.Client.Actions;
using CylaLia.WebAPI.Client.Datasources;
using CylaLia.Controls.Datasources;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Model.Placeholders;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using Newtonsoft.Json;
using OpenNETCF.IoC.UI;
using Resco.Controls.AdvancedComboBox;
using Resco.Controls.AdvancedList;
using Resco.Controls.CommonControls;
using OpenNETCF.IoC;

namespace NewWebAPIClients.Presenters
{
    public partial class WorkflowPresenter : INotifyPropertyChanged
    {
        /// <summary>
        /// step is an index into WorkflowService.Workflow.Steps. The step's Name selects the smart
        /// part, and its Items and FocusedElement drive the binding and the initial focus.
        /// </summary>
        public void LoadToView(Int32 step)
        {
            var currentStep = WorkflowService.Workflow.Steps[step];
            // Refresh actions run only when the step defines a Refresh block and the _refresh flag
            // is set; otherwise the method goes straight to binding.
            if (currentStep.Refresh != null && _refresh)
            {
                Boolean noBreak = true;
                foreach (ActionDescription action in currentStep.Refresh.Actions)
                {
                    if (ConditionAction.ToDoLoad(WorkflowService.Workflow.DataBinding.Object, action))
                    {
                        if (action.Type.Equals("remote", StringComparison.InvariantCultureIgnoreCase))
                        {
                            HandleRemoteAction("LoadToView", ref noBreak, action);
                        }
                        else if (action.Type.Equals("local", StringComparison.InvariantCultureIgnoreCase))
                        {
                            HandleLocalAction("LoadToView", true, action);
                            // A local action whose Return is "workflow.quit" in any casing ends
                            // the whole load here, so no controls are filled for this step.
                            if (action.Return.ToLower(CultureInfo.InvariantCulture) == "workflow.quit")
                            {
                                return;
                            }
                        }
                    }
                }
            }

            if (WorkItem == null)
            {
                // When no work item is set, Uid falls back to the key of the last entry in the
                // root work item collection before WorkItem is read below.
                Uid = RootWorkItem.WorkItems.LastOrDefault().Key;
            }

            // The smart part for this step is the one whose Name equals the step Name, ignoring
            // case.
            SmartPart s = WorkItem.SmartParts.FirstOrDefault(part => part.Value.Name.Equals(currentStep.Name, StringComparison.InvariantCultureIgnoreCase)).Value as SmartPart;
            Control controlToFocus = null;
            // The focus target is given as a bind field name, which is compared later with each
            // item's Databind.BindField.
            String bindField = new FocusManager(currentStep.FocusedElement).GetByBindField();
            // Controls are visited in reading order (Top, then Left). This order decides which
            // remote control gets rebuilt while ReloadNextView is still true, and which filter box
            // ends up in controlToFocus.
            foreach (var c in s.Controls.Cast<Control>().OrderBy(c => c.Top).ThenBy(c => c.Left))
            {
                // A control belongs to a step item when the item's Uid equals the control's Name,
                // ignoring case. Controls with no matching item skip all binding but are still
                // checked as filter boxes.
                Item item = currentStep.Items.FirstOrDefault(it => it.Uid.Equals(c.Name, StringComparison.InvariantCultureIgnoreCase));
                if (item != null)
                {
                    if (item.Specyfic.Databind != null)
                    {

                        // Focus is moved only when the bind fields match and the control is not
                        // already focused. It is also skipped when the load was triggered by the
                        // scanner (CallFromScanner), so a scan does not steal focus. Any exception
                        // from Focus is swallowed.
                        if (!String.IsNullOrEmpty(bindField) && item.Specyfic.Databind.BindField.Equals(bindField, StringComparison.CurrentCultureIgnoreCase) && !c.Focused && !CallFromScanner)
                        {
                            try
                            {
                                c.Focus();
                            }
                            catch (Exception ex)
                            { }
                        }

                        // Only items bound to the "Header" datasource with a non-empty BindField
                        // receive a value from the header properties.
                        if (item.Specyfic.Databind.DatasourceId.Equals("Header", StringComparison.InvariantCultureIgnoreCase)
                            && !String.IsNullOrEmpty(item.Specyfic.Databind.BindField))
                        {
                            BusinessProperty bp = WorkflowService.Workflow.DataBinding.Object.Header.FirstOrDefault(p => p.Name.Equals(item.Specyfic.Databind.BindField, StringComparison.InvariantCultureIgnoreCase));
                            // If the header has no property with that name, continue skips the
                            // rest of this control's handling. That includes local or remote
                            // rebinding, custom binding and the filter-box check.
                            if (bp == null)
                            {
                                continue;
                            }

                            if (c is Resco.Controls.NumericUpDown.NumericUpDown)
                            {
                                var cntrl = (c as Resco.Controls.NumericUpDown.NumericUpDown);
                                // Convert.ToDecimal turns a null value into 0, so the spinner
                                // shows zero for an unset property.
                                cntrl.Value = Convert.ToDecimal(bp.Value);
                            }
                            else if (c is CTCombo)
                            {
                                var cntrl = (c as CTCombo);
                                if (bp.Value != null)
                                {
                                    // The value is first matched as a string against the combo's
                                    // loaded entries. If that fails, the remote data source is
                                    // asked, and the raw object is assigned. Otherwise the
                                    // selection is cleared with -1. A null value leaves the combo
                                    // unchanged.
                                    if (cntrl.HasValue(bp.Value.ToString()))
                                    {
                                        cntrl.SelectValue(bp.Value.ToString());
                                    }
                                    else if (cntrl.DataConnector is AcbRemoteDataSource && (cntrl.DataConnector as AcbRemoteDataSource).HasValue(bp.Value))
                                    {
                                        cntrl.SelectedValue = bp.Value;
                                    }
                                    else
                                    {
                                        cntrl.SelectedIndex = -1;
                                    }
                                }
                            }
                            else if (c is TouchCheckBox)
                            {
                                var cntrl = (c as TouchCheckBox);
                                // The property value is unboxed straight to Boolean, so it must
                                // hold a bool here.
                                cntrl.Checked = (Boolean)bp.Value;
                            }
                            else if (c is CTDatePicker)
                            {
                                var cntrl = (c as CTDatePicker);
                                // A null or empty value clears the picker. Otherwise the date is
                                // read through the header's typed GetValue rather than from
                                // bp.Value directly.
                                if (bp.Value != null && !String.IsNullOrEmpty(bp.Value.ToString()))
                                    cntrl.Value = WorkflowService.Workflow.DataBinding.Object.Header.GetValue<DateTime>(item.Specyfic.Databind.BindField);
                                else
                                    cntrl.ClearValue();
                            }
                            else if (c is CTComboPicker)
                            {
                                if (bp.Value != null && bp.Value.ToString() != "")
                                {
                                    CTComboPicker cntrl = (c as CTComboPicker);
                                    CTList ctList = cntrl.CTList;

                                    string selectedValue = bp.Value.ToString();

                                    if (!string.IsNullOrEmpty(selectedValue))
                                    {
                                        RemoteDataSource RemoteDataSource = ctList.DataConnector as RemoteDataSource;
                                        RowCollection Rows = ctList.DataRows;

                                        // When the remote source already holds rows, the match
                                        // uses header column 0 as the key and column 1 as the
                                        // display text. Otherwise the list's locally loaded rows
                                        // are scanned instead.
                                        if (RemoteDataSource.Buffer.Count() != 0)
                                        {
                                            var SelectedRemoteRow = RemoteDataSource.Buffer.FirstOrDefault(pr => pr.Header[0].Value.ToString().Equals(selectedValue, StringComparison.InvariantCultureIgnoreCase));
                                            if (SelectedRemoteRow != null)
                                            {
                                                cntrl.TextBox.Text = SelectedRemoteRow.Header[1].Value.ToString();
                                                cntrl.Value = SelectedRemoteRow.Header[0].Value.ToString();
                                            }
                                        }
                                        else
                                        {
                                            foreach (Row row in ctList.DataRows)
                                            {
                                                string[] strs = row.StringData;
                                                // Rows are string arrays of key then text, matched
                                                // ignoring case. For example, with selectedValue
                                                // "a1" and a row ["A1","Widget"], the text box shows
                                                // "Widget" and Value becomes "A1", the row's own
                                                // casing. Only the first matching row is used.
                                                if (strs[0].Equals(selectedValue, StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    cntrl.TextBox.Text = strs[1];
                                                    cntrl.Value = strs[0];
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (c is CTExpander)
                            {
                                if (bp.Value != null)
                                {
                                    // The runtime type is compared exactly, so only decimal, float
                                    // and double are formatted. They use the "n" pattern with the
                                    // application's quantity format info, giving group separators
                                    // and its decimal digits. Every other type falls back to plain
                                    // ToString.
                                    if (bp.Value.GetType() == typeof(decimal) || bp.Value.GetType() == typeof(float) || bp.Value.GetType() == typeof(double))
                                    {
                                        var cntrl = (c as CTExpander);
                                        cntrl.Value = bp.Value.ToString("n", NewWebAPIClients.Factory.ControlFactory.CTApp.QtyNumberFormatInfo);
                                    }
                                    else
                                    {
                                        var cntrl = (c as CTExpander);
                                        cntrl.Value = bp.Value.ToString();
                                    }
                                }
                            }
                            else
                            {
                                // Any other control type just gets its Text set, using the same
                                // numeric formatting rule. A null value leaves the existing text
                                // in place.
                                if (bp.Value != null)
                                {
                                    if (bp.Value.GetType() == typeof(decimal) || bp.Value.GetType() == typeof(float) || bp.Value.GetType() == typeof(double))
                                    {
                                        c.Text = bp.Value.ToString("n", NewWebAPIClients.Factory.ControlFactory.CTApp.QtyNumberFormatInfo);
                                    }
                                    else
                                    {
                                        c.Text = bp.Value.ToString();
                                    }
                                }
                            }
                        }

                        if (item.Specyfic.Databind.Type.Equals("local", StringComparison.InvariantCultureIgnoreCase))
                        {
                            CTList cntrl = c as CTList;

                            if (cntrl != null)
                            {
                                // A Url starting with "workflow" points at another workflow's
                                // child data and is read as dot-separated parts. For example,
                                // "workflow:abc.x.Code.BatchNumbers" loads workflow "abc" from the
                                // root items, uses "Code" as the key field and picks the
                                // BatchNumbers list. The second part is not read.
                                if (item.Specyfic.Databind.Url.ToLower(CultureInfo.InvariantCulture).StartsWith("workflow"))
                                {
                                    string[] components = item.Specyfic.Databind.Url.Split('.');
                                    Workflow w = RootWorkItem.Items.Get<Workflow>(WorkflowService.Workflow.Uid.ToLower(CultureInfo.InvariantCulture));
                                    Workflow workflowFrom = RootWorkItem.Items.Get<Workflow>(components[0].Split(':')[1].ToLower(CultureInfo.InvariantCulture));
                                    if (components[3].ToLower(CultureInfo.InvariantCulture) == "batchnumbers")
                                    {
                                        var subBinding = workflowFrom.DataBinding.Object.Childs.FirstOrDefault();
                                        if (subBinding != null)
                                        {
                                            // This finds the first child property row whose key
                                            // field, compared as a case-sensitive string, equals
                                            // the same field in the current workflow's header.
                                            // That row's batch numbers become the list source.
                                            cntrl.DataSource = subBinding.Properties.FirstOrDefault(si => ((string)si[components[2]]).Equals((string)w.DataBinding.Object.Header[components[2]])).BatchNumbers;
                                        }
                                    }

                                    if (components[3].ToLower(CultureInfo.InvariantCulture) == "serialnumbers")
                                    {
                                        var subBinding = workflowFrom.DataBinding.Object.Childs.FirstOrDefault();
                                        if (subBinding != null)
                                        {
                                            cntrl.DataSource = subBinding.Properties.FirstOrDefault(si => ((string)si[components[2]]).Equals((string)w.DataBinding.Object.Header[components[2]])).SerialNumbers;
                                        }
                                    }
                                }
                                else
                                {
                                    SubBusinessItem subBinding = null;
                                    // With no Url, the first child collection of the business
                                    // object is shown. Otherwise the child whose Id equals the
                                    // Url, ignoring case, is shown.
                                    if (String.IsNullOrEmpty(item.Specyfic.Databind.Url))
                                    {
                                        subBinding = WorkflowService.Workflow.DataBinding.Object.Childs.FirstOrDefault();
                                    }
                                    else
                                    {
                                        new SubBusinessItemContainers().GetItemProperties(null);
                                        subBinding = WorkflowService.Workflow.DataBinding.Object.Childs.FirstOrDefault(sbi => sbi.Id.Equals(item.Specyfic.Databind.Url, StringComparison.InvariantCultureIgnoreCase));
                                    }

                                    if (subBinding != null)
                                    {
                                        LocalDataSource dataSource = cntrl.DataConnector as LocalDataSource;
                                        // An existing LocalDataSource is reused by swapping its
                                        // Datasource. A new one is built only on first bind, with
                                        // all column aliases plus the visible subset.
                                        if (dataSource == null)
                                        {
                                            dataSource = new LocalDataSource(subBinding,
                                                                      item.Specyfic.Databind.DisplayColumns.Select(dc => dc.Alias).ToArray(),
                                                                      item.Specyfic.Databind.DisplayColumns.Where(col => col.Visible).Select(dc => dc.Alias).ToArray());
                                            cntrl.DataConnector = dataSource;
                                        }
                                        else
                                        {
                                            dataSource.Datasource = subBinding;
                                        }
                                        cntrl.ExpectedRows = dataSource.TotalCount;
                                        // Clearing ReloadNextView here also stops any later
                                        // control in this pass from being rebuilt as a remote
                                        // source.
                                        ReloadNextView = false;
                                        // The active row and scroll position are saved before
                                        // Reload and restored after it, so refreshing the rows
                                        // does not jump the user back to the top. Redraw is
                                        // suspended so the list repaints once.
                                        int activeRowIndex = cntrl.ActiveRowIndex;
                                        int scrollPos = cntrl.ScrollPos;
                                        cntrl.SuspendRedraw();
                                        cntrl.Reload();
                                        cntrl.ActiveRowIndex = activeRowIndex;
                                        cntrl.ScrollPos = scrollPos;
                                        cntrl.ResumeRedraw();
                                    }
                                }
                            }
                        }

                        // Remote sources are rebuilt only while ReloadNextView is true. Because
                        // each rebuild clears it, at most one remote list or combo is rebuilt per
                        // call, namely the first in reading order.
                        if (ReloadNextView && item.Specyfic.Databind.Type.Equals("remote", StringComparison.InvariantCultureIgnoreCase))
                        {
                            BusinessItemPlaceholder urlcontent = new BusinessItemPlaceholder();
                            // The item's UrlContent is resolved into a placeholder object, which
                            // travels with the new data source as its Urlcontent.
                            ProcessUrlContentForList(item.Specyfic.Databind.UrlContent, urlcontent);
                            CTList cntrl = c as CTList;
                            if (cntrl != null)
                            {
                                var ds = new RemoteDataSource(ResolveUrl(item), item.Specyfic.Databind.DisplayColumns.Select(dc => dc.Alias).ToArray(),
                                                              item.Specyfic.Databind.DisplayColumns.Where(col => col.Visible).Select(dc => dc.Alias).ToArray(), item.Specyfic.Databind.BindField);
                                ds.Urlcontent = urlcontent;
                                cntrl.DataConnector = ds;
                                // Both the cached row data and the displayed rows are emptied, so
                                // Reload fetches everything through the new connector instead of
                                // mixing in old rows.
                                cntrl.CTRowData.Clear();
                                cntrl.DataRows.Clear();
                                cntrl.Reload();

                                ReloadNextView = false;
                            }
                            else
                            {
                                CTCombo cntrlCombo = c as CTCombo;
                                if (cntrlCombo != null)
                                {
                                    cntrlCombo.Items.Clear();
                                    var ds = new AcbRemoteDataSource(ResolveUrl(item), item.Specyfic.Databind.DisplayColumns.Select(dc => dc.Alias).ToArray(), item.Specyfic.Databind.DisplayColumns.Where(col => col.Visible).Select(dc => dc.Alias).ToArray());
                                    ds.Urlcontent = urlcontent;
                                    cntrlCombo.DataConnector = ds;
                                    cntrlCombo.LoadData();
                                    ReloadNextView = false;

                                    // The combo is disabled when the remote load produced no
                                    // entries and re-enabled otherwise, so an empty lookup cannot
                                    // be opened.
                                    if (cntrlCombo.Items.Count == 0)
                                    {
                                        cntrlCombo.Enabled = false;
                                    }
                                    else
                                    {
                                        cntrlCombo.Enabled = true;
                                    }
                                }
                            }
                        }
                    }

                    // Custom property bindings are applied whether or not the item has a Databind,
                    // after any value written above.
                    if (!String.IsNullOrEmpty(item.CustomPropertyBinding))
                    {
                        NewWebAPIClients.Factory.ControlFactory.SetCustomBindingForControl(item, WorkflowService.Workflow.DataBinding.Object, c);
                    }
                }

                // IndexOf must be greater than zero, so "filter" has to appear after the first
                // character. For example, "tbxFilter" qualifies (index 3) but "filterBox" (index
                // 0) does not. Later matches overwrite earlier ones.
                if (c is TextBox && c.Name.IndexOf("filter", StringComparison.InvariantCultureIgnoreCase) > 0)
                {
                    controlToFocus = c;
                }
            }

            if (controlToFocus != null)
            {
                // The chosen filter box is passed as sender to the same handler used for its text
                // changes, with empty event args.
                tbx_TextChanged(controlToFocus, EventArgs.Empty);
            }
        }
    }
}
