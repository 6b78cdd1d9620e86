using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows.Forms;
using CylaLia.Controls;
using CylaLia.Gateway.Plugin.Interfaces.Models.Weight;
using CylaLia.Tools.CF;
using CylaLia.WebAPI.Client.Actions;
using CylaLia.WebAPI.Client.Model;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using NewWebAPIClients.Factory;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using Resco.Controls.CommonControls;
using Resco.Controls.MessageBox;

namespace NewWebAPIClients.Presenters
{
    /// <summary>
    /// Moving data between the step's view and the workflow's business object, the controls'
    /// click handlers, navigation flags, tooltips, SU label printing and the stable-weight reading.
    /// </summary>
    public partial class WorkflowPresenter : INotifyPropertyChanged
    {
        public bool ForwardAllowed
        {
            get { return m_forwardAllowed; }
            set
            {
                m_forwardAllowed = value;
                OnPropertyChanged("ForwardAllowed");
            }
        }

        public bool BackwardAllowed
        {
            get { return m_backwardAllowed; }
            set
            {
                m_backwardAllowed = value;
                OnPropertyChanged("BackwardAllowed");
            }
        }

        private void OnPropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Fills the step's view like LoadToView(step), running the step's refresh actions only when
        /// refresh is true (a refresh action that itself reloads the view passes false).
        /// </summary>
        public void LoadToView(Int32 step, bool refresh)
        {
            _refresh = refresh;
            try
            {
                LoadToView(step);
            }
            finally
            {
                _refresh = true;
            }
        }

        /// <summary>
        /// Reads the controls of the step's view into the header fields they are bound to
        /// ("Header" data binding); with a control name, only that control is read. A text that
        /// does not convert to the field's type (an integer, number or date field) leaves the field
        /// as it was and is reported, unless skipValidation is set.
        /// </summary>
        public void LoadFromCurrentView(Int32 step, bool skipValidation = false, string controlName = "")
        {
            var st = WorkflowService.Workflow.Steps[step];
            var view = WorkItem.SmartParts.FirstOrDefault(s => s.Value.Name.Equals(st.Name, StringComparison.InvariantCultureIgnoreCase)).Value as SmartPart;
            if (view == null)
                return;
            var bo = WorkflowService.Workflow.DataBinding.Object;
            foreach (Control c in view.Controls)
            {
                if (!string.IsNullOrEmpty(controlName) && !c.Name.Equals(controlName, StringComparison.InvariantCultureIgnoreCase))
                    continue;
                var item = st.Items.FirstOrDefault(i => i.Uid.Equals(c.Name, StringComparison.InvariantCultureIgnoreCase));
                if (item == null || item.Specyfic.Databind == null || string.IsNullOrEmpty(item.Specyfic.Databind.BindField)
                    || !item.Specyfic.Databind.DatasourceId.Equals("Header", StringComparison.InvariantCultureIgnoreCase))
                    continue;
                var bp = bo.Header.FirstOrDefault(p => p.Name.Equals(item.Specyfic.Databind.BindField, StringComparison.InvariantCultureIgnoreCase));
                if (bp == null)
                    continue;

                if (c is Resco.Controls.NumericUpDown.NumericUpDown)
                    bp.Value = Convert.ToDouble((c as Resco.Controls.NumericUpDown.NumericUpDown).Value);
                else if (c is CTCombo)
                    bp.Value = (c as CTCombo).Value;
                else if (c is TouchCheckBox)
                    bp.Value = (c as TouchCheckBox).Checked;
                else if (c is CTDatePicker)
                {
                    var value = (c as CTDatePicker).Value;
                    bp.Value = value != DateTime.MinValue && value != DateTime.MaxValue ? value : DateTime.FromOADate(0);
                }
                else if (c is CTComboPicker)
                    bp.Value = (c as CTComboPicker).Value;
                else if (c is TextBox)
                {
                    object value;
                    if (TryConvert(c.Text, bp.DataType, out value))
                        bp.Value = value;
                    else if (!skipValidation)
                        MessageBoxEx.Show(string.Format(Translator.CurrentTranslator.Translate("Incorrect value: {0}"), c.Text));
                }
            }
        }

        private static bool TryConvert(string text, PropertyDataType type, out object value)
        {
            value = text;
            if (type == PropertyDataType.BOInt)
            {
                int i;
                bool ok = int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out i);
                value = i;
                return ok || string.IsNullOrEmpty(text);
            }
            if (type == PropertyDataType.BODouble)
            {
                if (string.IsNullOrEmpty(text))
                {
                    value = 0d;
                    return true;
                }
                try
                {
                    value = NumberParser.ParseToDouble(text);
                    return true;
                }
                catch (FormatException)
                {
                    return false;
                }
            }
            if (type == PropertyDataType.BODate)
            {
                DateTime d;
                bool ok = DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d);
                value = ok ? d : DateTime.FromOADate(0);
                return ok || string.IsNullOrEmpty(text);
            }
            return true;
        }

        /// <summary>
        /// The data URL of an item, with each [{prefix.Field}] replaced by the URL-encoded value of
        /// that header field of the workflow's object (a missing field gives an empty value).
        /// </summary>
        internal string ResolveUrl(Item item)
        {
            string url = item.Specyfic.Databind.Url ?? "";
            var header = WorkflowService.Workflow.DataBinding.Object.Header;
            foreach (Match m in Regex.Matches(url, @"\[{(.*?)}\]"))
            {
                var field = m.Groups[1].Value.Split('.').Last();
                var bp = header.FirstOrDefault(p => p.Name.Equals(field, StringComparison.InvariantCultureIgnoreCase));
                url = url.Replace(m.Value, System.Net.WebUtility.UrlEncode(bp == null || bp.Value == null ? "" : bp.Value.ToString()));
            }
            return url;
        }

        private void c_Click(object sender, EventArgs e)
        {
            RunControlActions(sender, a => !IsTemplatedRowEvent(a));
        }

        private void c_ClickTemplatedRow(object sender, EventArgs e)
        {
            RunControlActions(sender, IsTemplatedRowEvent);
        }

        private static bool IsTemplatedRowEvent(ActionDescription action)
        {
            return action.OnEvent != null && action.OnEvent.Equals("100", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Runs the actions stored under the control's name whose condition holds, in order; a
        /// remote action that fails shows its message and stops the rest.
        /// </summary>
        private void RunControlActions(object sender, Func<ActionDescription, bool> which)
        {
            var control = sender as Control;
            if (control == null || WorkItem == null)
                return;
            var actions = WorkItem.Items.Get<ActionDescription[]>(control.Name);
            if (actions == null)
                return;
            bool viewLoaded = false;
            foreach (var action in actions.Where(which))
            {
                if (!ConditionAction.ToDoLoad(WorkflowService.Workflow.DataBinding.Object, action))
                    continue;
                if (action.Type.Equals("remote", StringComparison.InvariantCultureIgnoreCase))
                {
                    var status = HandleRemoteAction(sender, ref viewLoaded, action);
                    if (status.Code != ErrorCode.None)
                    {
                        if (!string.IsNullOrEmpty(status.Message))
                            MessageBoxEx.Show(status.Message);
                        break;
                    }
                }
                else if (action.Type.Equals("local", StringComparison.InvariantCultureIgnoreCase))
                {
                    viewLoaded = HandleLocalAction(sender, viewLoaded, action);
                }
                // A control of a closed workflow has no stored actions left to run.
                if (WorkflowService == null || WorkflowService.Workflow == null)
                    break;
            }
        }

        /// <summary>
        /// Shows or hides the workflow's tooltip menu of that name over the current step: its
        /// items become controls whose clicks run their actions.
        /// </summary>
        private void ShowToolTip(string name)
        {
            var tooltip = WorkflowService.Workflow.ToolTips == null ? null
                : WorkflowService.Workflow.ToolTips.FirstOrDefault(t => t.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
            if (tooltip == null)
                return;
            var menu = RootWorkItem.Items.FindByType<CTExtendedMenu>().FirstOrDefault(m => m.Name.Equals(tooltip.Name, StringComparison.InvariantCultureIgnoreCase));
            if (menu == null)
            {
                menu = new CTExtendedMenu { Name = tooltip.Name, Location = tooltip.Location };
                if (!string.IsNullOrEmpty(tooltip.Bounds))
                {
                    var app = RootWorkItem.Items.Get<CT_Application>("App:description");
                    menu.Bounds = tooltip.Bounds.GetRectangle(app.WidthFactor, app.HeightFactor);
                }
                foreach (var item in tooltip.Items ?? new Item[0])
                {
                    var control = ControlFactory.CreateControl(item, WorkflowService.Workflow.DataBinding.Object);
                    if (control == null)
                        continue;
                    if (item.Specyfic != null && item.Specyfic.Actions != null && item.Specyfic.Actions.Length > 0)
                    {
                        if (!WorkItem.Items.Contains(control.Name))
                            WorkItem.Items.Add(item.Specyfic.Actions, control.Name);
                        control.Click += (s, e) =>
                        {
                            menu.Visible = false;
                            _toolTipVisible = false;
                            c_Click(s, e);
                        };
                    }
                    menu.Controls.Add(control);
                }
                RootWorkItem.Items.Add(menu, tooltip.Name);
            }
            var view = GetCurrentView() as Control;
            if (view != null && menu.Parent != view)
                view.Controls.Add(menu);
            _toolTipVisible = !menu.Visible;
            menu.Visible = _toolTipVisible;
            if (_toolTipVisible)
                menu.BringToFront();
        }

        /// <summary>
        /// Prints an SU label: each [@Field] of the ZPL template is replaced by that field of the
        /// object (empty when it has none) and the label is copied raw to the printer.
        /// </summary>
        private void printSULabel(BusinessItem bo, Regex reg, string zplFile, string printer)
        {
            var content = File.ReadAllText(zplFile);
            foreach (Match m in reg.Matches(content))
            {
                var property = m.Value.Trim('[', ']', '@');
                var bp = bo.Header.FirstOrDefault(p => p.Name.Equals(property, StringComparison.InvariantCultureIgnoreCase));
                content = content.Replace(m.Value, bp == null || bp.Value == null ? "" : bp.Value.ToString());
            }
            var tempfile = Path.GetTempFileName();
            File.WriteAllText(tempfile, content, Encoding.GetEncoding(28592));
            // As for the other labels: a printer name that would break the command line is not used.
            if ((printer ?? "").IndexOfAny(new[] { '"', '&', '|', '<', '>', '^', '\r', '\n' }) < 0)
            {
                using (Process p = new Process())
                {
                    p.StartInfo = new ProcessStartInfo
                    {
                        WindowStyle = ProcessWindowStyle.Hidden,
                        FileName = "cmd.exe",
                        Arguments = $"/C copy /b \"{tempfile}\" \"{printer}\""
                    };
                    p.Start();
                }
            }
        }

        /// <summary>The scale's stable weight: stored, and the wait for it ends.</summary>
        private void WeightStableEvent(string scaleId, WeightMeasurement e)
        {
            WeightScaleStableWeight = Convert.ToDecimal(e.NetWeight);
            WeightScaleCalculate = false;
        }
    }
}
