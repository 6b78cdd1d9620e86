/*
 * Keeps tables of keyboard shortcuts registered per key and per step, and turns Left, Right and
 * Escape presses into a simulated click on the matching button of the active screen. The handler
 * reads the main workspace's active smart part and the workflow service's current step. It picks
 * the first enabled manual-action item whose action returns the navigation target for that key,
 * then clicks the control named by that item's Uid.
 */
using AppDescription = CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.NewWebAPI;
using CylaLia.Tools.CF;
using NewWebAPIClients.Actions;
using OpenNETCF.IoC;
using OpenNETCF.IoC.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace CylaLia.WebAPI.Client.Actions
{
    public class KeyboardShortcutService
    {
        /// <summary>
        /// Window message codes for a left mouse button press and release; sending both to a
        /// control's handle acts as a click.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;

        /// <summary>
        /// Maps a key code to every "step|control" entry registered for it; registering the same
        /// pair twice stores it twice.
        /// </summary>
        private Dictionary<int, List<string>> _registeredKeys = new Dictionary<int, List<string>>();
        /// <summary>
        /// Maps a step name to its key codes and the control each one triggers; registering a key
        /// again for a step replaces the earlier control.
        /// </summary>
        private Dictionary<string, Dictionary<int, string>> _registeredShourtcutforSteps = new Dictionary<string, Dictionary<int, string>>();

        public void RegisterShortcut(int keyCode, string stepName, string control)
        {
            if (!_registeredKeys.ContainsKey(keyCode))
            {
                _registeredKeys[keyCode] = new List<string>();
            }
            // For example, step "Login" and control "btnOk" are stored as "Login|btnOk".
            _registeredKeys[keyCode].Add(String.Format("{0}|{1}", stepName, control));
            if (!_registeredShourtcutforSteps.ContainsKey(stepName))
            {
                _registeredShourtcutforSteps[stepName] = new Dictionary<int, string>();
            }
            _registeredShourtcutforSteps[stepName][keyCode] = control;
        }

        public bool ShourtcutRegistered(int keyCode, string Workflow, string stepName)
        {
            if (_registeredKeys.ContainsKey(keyCode))
            {
            }
            return false;
        }

        /// <summary>
        /// Returns true only when a matching control was found and clicked; keys other than Left,
        /// Right and Escape leave ctrl empty and so return false.
        /// </summary>
        public bool HandleShourtcut(int keyCode)
        {
            var workspace = WorkspaceLocatorExtenders.Get(OpenNETCF.IoC.RootWorkItem.Workspaces, Constants.MainWorkspace);
            var sp = workspace.ActiveSmartPart;
            string ctrl = "";

            switch (keyCode)
            {
                case (int)Keys.Left:
                case (int)Keys.Right:
                case (int)Keys.Escape:
                    var workFlowSrv = OpenNETCF.IoC.RootWorkItem.Services.Get<WorkflowsService>();
                    if (workFlowSrv?.Workflow != null)
                    {
                        var step = workFlowSrv.Workflow.Steps[workFlowSrv.CurrStep];
                        // The shortcut applies only when the shown smart part is the screen of the
                        // workflow's current step, compared without regard to case.
                        if (sp.Name.Equals(step.Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The candidates are enabled manual-action items that carry an action
                            // list; the query is lazy, so Count and FirstOrDefault each run it
                            // again.
                            var stepActions = step.Items.Where(it => it.Type == AppDescription.Item.CFL_ItemType.ac_manual && it.Enabled == AppDescription.Item.CFL_Enabled.enabled &&
                                it.Specyfic != null && it.Specyfic.Actions != null);
                            if (stepActions.Count() > 0)
                            {
                                if (keyCode == (int)Keys.Right)
                                {
                                    // Return values are lower-cased with the invariant culture, so
                                    // "Workflow.Next" also matches; the first item in step order
                                    // wins.
                                    var nextActionItem = stepActions.FirstOrDefault(it => it.Specyfic.Actions.Count(act => act.Return.ToLower(CultureInfo.InvariantCulture) == "workflow.next") > 0);
                                    if (nextActionItem != null)
                                    {
                                        ctrl = nextActionItem.Uid;
                                    }
                                }
                                else if (keyCode == (int)Keys.Left)
                                {
                                    var backActionItem = stepActions.FirstOrDefault(it => it.Specyfic.Actions.Count(act => act.Return.ToLower(CultureInfo.InvariantCulture) == "workflow.back") > 0);
                                    if (backActionItem != null)
                                    {
                                        ctrl = backActionItem.Uid;
                                    }
                                }
                                else if (keyCode == (int)Keys.Escape)
                                {
                                    // Escape accepts either the plain quit return or the quit
                                    // return addressed to the parent.
                                    var quitActionItem = stepActions.FirstOrDefault(it => it.Specyfic.Actions.Count(act => 
                                        (act.Return.ToLower(CultureInfo.InvariantCulture) == "workflow.quit" ||
                                           act.Return.ToLower(CultureInfo.InvariantCulture) == "workflow:[{parent}].quit")) > 0);
                                    if (quitActionItem != null)
                                    {
                                        ctrl = quitActionItem.Uid;
                                    }
                                }
                            }
                        }
                    }

                    break;
            }
            bool sent = false;
            SmartPart smartPart = sp as SmartPart;
            if (smartPart != null && !String.IsNullOrEmpty(ctrl))
            {
                // Only direct children of the smart part are searched, so a button nested inside a
                // panel is not matched.
                foreach (Control c in smartPart.Controls)
                {
                    if (c.Name.Equals(ctrl, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The control is focused and then sent a button-down followed by a
                        // button-up; the break stops at the first name match.
                        c.Focus();
                        PInvoke.SendMessage(c.Handle, WM_LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero);
                        PInvoke.SendMessage(c.Handle, WM_LBUTTONUP, IntPtr.Zero, IntPtr.Zero);
                        sent = true;
                        break;
                    }

                }
            }
            return sent;
        }
    }

}
