/*
 * Runs a server-side action for the current workflow step and turns the server's reply into a
 * Status for the caller. First the view's values are read into the workflow and header values are
 * put into URL placeholders. For a "workflow" return, the action goes to the actions service;
 * otherwise it is posted or put through the shared server connection. The reply is handled by its
 * HTTP status and a WMSContentType header. Some replies ask the user a question, a choice or an
 * input form, add the answer as a uri parameter and send the same action again by recursion.
 */
using CylaLia.Connection;
using CylaLia.Controls;
using CylaLia.Controls.Forms;
using CylaLia.NewWebAPI;
using CylaLia.Tools.CF;
using CylaLia.Tools.Common.Tools;
using CylaLia.Tools.Desktop.ExceptionManager;
using CylaLia.WebAPI.Client.Model;
using CylaLia.WebAPI.Client.Presenters;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.Enums;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using NewWebAPIClients.Actions;
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;

using Resco.Controls.MessageBox;

namespace NewWebAPIClients.Presenters
{
    public partial class WorkflowPresenter : INotifyPropertyChanged
    {
        /// <summary>
        /// A Status left at its defaults is returned when no branch sets a code. viewLoaded is
        /// passed by ref so the view is read into the workflow once, even across the recursive
        /// resends below.
        /// </summary>
        internal Status HandleRemoteAction(object sender, ref bool viewLoaded, ActionDescription act)
        {
            Status ret = new Status();
            // Reading the view first makes the header values current, because the URL placeholders
            // and action parameters below are filled from them.
            if (!viewLoaded)
            {
                LoadFromCurrentView(WorkflowService.CurrStep, true, "");
                viewLoaded = true;
            }
            ServerConnection connection = ((ServerConnection)RootWorkItem.Items.GetOrCreate<ServerConnection>(Constants.Connection));
            // A JSON round trip yields a separate ActionDescription, so the URL and parameter
            // changes made here and in recursive calls leave the caller's action as it was.
            ActionDescription action = JsonConvert.DeserializeObject<ActionDescription>(JsonConvert.SerializeObject(act));
            string url = action.Url;
            // Placeholders look like [{prefix.field}]. The part after the first dot names a header
            // field of the bound business item, and that field's URL-encoded value takes the
            // placeholder's place. For example, "orders/[{item.Code}]" with header Code = "A 1"
            // becomes "orders/A+1".
            if (url.Contains("[{"))
            {
                var matches = System.Text.RegularExpressions.Regex.Matches(action.Url, @"\[{(.*?)}\]");
                if (matches.Count > 0)
                {
                    foreach (Match m in matches)
                    {
                        // Header names are matched case-insensitively, and only the second
                        // dot-separated segment is used, so "[{x.Code.Extra}]" still looks up
                        // Code.
                        url = url.Replace(m.Value, System.Net.WebUtility.UrlEncode(WorkflowService.Workflow.DataBinding.Object.Header.Where(p => p.Name.Equals(m.Groups[1].Value.Split('.').ElementAt(1), StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault().Value.ToString()));
                    }
                    action.Url = url;
                }
            }
            // Parameters are processed after the URL is resolved, and the Return value is resolved
            // for special strings before it is compared below.
            PresenterTools.ProcessActionParameters(sender, action);
            action.Return = PresenterTools.ProcessParameterSpecialString(action.Return);

            // A "workflow" return is handed to ActionsService instead of the connection. The
            // current step's filter is reset first, and the TimeWatcher logs how long the handling
            // took, tagged with the action's URL.
            if (action.Return.Equals("workflow", System.StringComparison.InvariantCultureIgnoreCase))
            {
                ActionsService service = RootWorkItem.Services.Get<ActionsService>();

                TimeWatcher tw = new TimeWatcher();
                tw.AddParameters("HandleActionWorkflow");
                tw.AddParameters(action.Url);

                ResetFilter(WorkflowService.CurrStep);

                service.HandleAction(action);

                tw.LogTime();
            }
            else
            {
                // Lowercased with the invariant culture so the step key taken from the first
                // segment matches the lowercase keys used for the workflow lookup further down.
                string[] returnPath = action.Return.ToLower(CultureInfo.InvariantCulture).Split('.');
                ConnectionResult result = null;
                try
                {
                    // "save" is sent as a POST and every other return as a PUT, both to an empty
                    // relative path with the action as the body.
                    if (action.Return.Equals("save", System.StringComparison.InvariantCultureIgnoreCase))
                    {
                        result = connection.Post("", action);
                    }
                    else
                    {
                        result = connection.Put("", action);
                    }
                }
                catch (WebException e)
                {
                    // The server's error text replaces the exception message when a response body
                    // can be read; if reading fails, the exception message is returned with a
                    // server error code.
                    try
                    {
                        string str = e.Message;
                        using (StreamReader streamReader = new StreamReader(e.Response.GetResponseStream()))
                        {
                            str = streamReader.ReadToEnd();
                        }
                        ret.Code = ErrorCode.ServerError;
                        ret.Message = str;
                    }
                    catch (Exception)
                    {
                        ret.Code = ErrorCode.ServerError;
                        ret.Message = e.Message;
                    }
                    return ret;
                }
                // A 201 reply shows its body, if any, as a message and leaves the Status at its
                // defaults.
                if (result.StatusCode == HttpStatusCode.Created)
                {
                    string response = result.ResponseContent;
                    if (!string.IsNullOrEmpty(response))
                    {
                        MessageBoxEx.Show(response);
                    }
                }
                else if (result.StatusCode == HttpStatusCode.NoContent)
                {
                    // A 204 reply needs no further handling.
                    return ret;
                }
                else if (result.StatusCode == HttpStatusCode.InternalServerError)
                {
                    // A 500 reply becomes a ServerError whose message is the response body.
                    string msg = result.ResponseContent;
                    ret.Code = ErrorCode.ServerError;
                    ret.Message = msg;
                    // For the license marker the Status message is cleared, because the translated
                    // text is shown here and the ErrorConnection exception goes to the exception
                    // manager.
                    if (msg.Equals("WMSServerNoValidLicense", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ret.Message = "";
                        MessageBoxEx.Show(Translator.CurrentTranslator.Translate("WMS Server does not have a valid license"));
                        ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), null);
                    }
                }
                else
                {
                    // For any other status, the WMSContentType header decides how the body is
                    // read. Without that header, the body is taken as a BusinessItem.
                    string response = result.ResponseContent;
                    string type = ConnectionTools.GetHeaderValue(result, "WMSContentType");
                    if (string.IsNullOrEmpty(type))
                    {
                        BusinessItem item = null;
                        try
                        {
                            item = JsonConvert.DeserializeObject<BusinessItem>(response);
                        }
                        catch (Exception)
                        {
                            // If the body can't be parsed, a clientError with the translated
                            // generic error text is returned and nothing is bound.
                            return new Status() { Code = ErrorCode.clientError, Message = String.Format(Translator.CurrentTranslator.Translate("Errors_ErrorHasOccurred_Msg"), "") };
                        }

                        // A first return segment such as "step:orders" targets the stored workflow
                        // keyed "orders" instead of the current one. That workflow is removed,
                        // given the new item and added back under the same key.
                        if (returnPath[0].Contains(":"))
                        {
                            string[] returnStep = returnPath[0].Split(':');
                            Workflow wf = (Workflow)RootWorkItem.Items.Get<Workflow>(returnStep[1].ToLower(CultureInfo.InvariantCulture));
                            RootWorkItem.Items.Remove(wf);
                            wf.DataBinding.Object = item;
                            RootWorkItem.Items.Add(wf, returnStep[1]);

                            // When the sender is the string "LoadToView", the call already comes
                            // from loading the view, so the view is not reloaded here.
                            if (!(sender is string str2 && str2.Equals("LoadToView", StringComparison.InvariantCultureIgnoreCase)))
                            {
                                LoadToView(WorkflowService.CurrStep, false);
                            }
                        }
                        else
                        {
                            // Without a step key, the new item replaces the data object of the
                            // current workflow.
                            WorkflowService.Workflow.DataBinding.Object = item;
                            if (!(sender is string str2 && str2.Equals("LoadToView", StringComparison.InvariantCultureIgnoreCase)))
                            {
                                LoadToView(WorkflowService.CurrStep, false);
                            }
                        }
                    }
                    else
                    {
                        // A Workflow body is processed as a new workflow. ErrorCode.Break tells
                        // the caller that this workflow handled the action and no further steps of
                        // its own should run.
                        if (type.Equals("Workflow", StringComparison.InvariantCultureIgnoreCase))
                        {
                            ActionsService service = RootWorkItem.Services.Get<ActionsService>();
                            Workflow wf = JsonConvert.DeserializeObject<Workflow>(response);
                            service.ProcessWorkflow(wf);
                            ret.Code = ErrorCode.Break;
                            return ret;
                        }
                        else if (type.Equals("Question", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The approve and denial texts label the two buttons of the yes/cancel
                            // box.
                            Confirmation confirmation = JsonConvert.DeserializeObject<Confirmation>(response);

                            if (MessageBoxEx.ShowYesCancel(confirmation.Message, true, new string[2] { confirmation.ApproveText, confirmation.DenialText }))
                            {
                                DialogResult approval = DialogResult.OK;
                                var connectionUser = RootWorkItem.Services.Get<ConnectionUser>();
                                // When the question names a responsible person other than the
                                // logged-in user, that person must confirm in a login form set to
                                // confirmation mode.
                                if (!String.IsNullOrEmpty(confirmation.ResponsiblePerson))
                                {
                                    if (!connectionUser.UserNameWMS.Equals(confirmation.ResponsiblePerson, StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        using (LoginForm confirmationForm = new LoginForm())
                                        {
                                            confirmationForm.FormType = LoginFormType.Confirmation;
                                            confirmationForm.UserName = confirmation.ResponsiblePerson;
                                            var svc = RootWorkItem.Services.Get<WorkflowsService>();
                                            // Scanner events are detached while the confirmation
                                            // dialog is open and attached again after it closes,
                                            // so scans don't reach the workflow underneath.
                                            if (svc != null) svc.RemoveBarcode_ScannerEvent();
                                            approval = confirmationForm.ShowDialog();
                                            if (svc != null) svc.AddBarcode_ScannerEvent();
                                        }
                                    }
                                }
                                // A cancelled confirmation ends the action as a clientError with
                                // no message.
                                if (approval == DialogResult.Cancel)
                                {
                                    return new Status() { Code = ErrorCode.clientError };
                                }
                                // ignoreQuestion=true is added so the resent action carries the
                                // user's approval.
                                List<ActionParameter> parameters = action.Parameters.ToList();
                                parameters.Add(new ActionParameter() { Name = "ignoreQuestion", Type = "uri", Value = "true" });
                                action.Parameters = parameters.ToArray();
                                ret = HandleRemoteAction(sender, ref viewLoaded, action);
                                return ret;

                            }
                            else
                            {
                                return new Status() { Code = ErrorCode.clientError, Message = "" };
                            }
                        }
                        else if (type.Equals("Options", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Each option becomes a menu item whose height is scaled by the
                            // application's HeightFactor. For example, a factor of 1.5 gives
                            // (int)(30 * 1.5) = 45.
                            OptionSelecton opts = JsonConvert.DeserializeObject<CylaLia.WebAPI.Model.UI.Workflows.OptionSelecton>(response);
                            CT_Application description = RootWorkItem.Items.Get<CT_Application>("App:description");
                            List<Resco.Controls.MessageBox.MenuItem> menuItems = new List<Resco.Controls.MessageBox.MenuItem>();
                            List<KeyValuePair<string, string>> menuOptions = new List<KeyValuePair<string, string>>();
                            foreach (var opt in opts.Options)
                            {

                                Resco.Controls.MessageBox.MenuItem item = new Resco.Controls.MessageBox.MenuItem(opt.Value, opt.Key);
                                item.Height = (int)(30 * description.HeightFactor);
                                menuItems.Add(item);
                                menuOptions.Add(opt);
                            }
                            // "-1" means no selection. It is the message box's default, and it
                            // stays when the fullscreen dialog isn't closed with OK.
                            string selectedKey = "-1";
                            // Up to eight options fit in a message box menu; more than eight open
                            // the fullscreen dialog.
                            if (menuItems.Count <= 8)
                                selectedKey = MessageBoxEx.Show<string>(MessageBoxIcon.Question, false, opts.Title, "-1", menuItems.ToArray());
                            else
                            {
                                using (FullscreenUserDialog dialog = new FullscreenUserDialog(opts.Title, menuOptions))
                                {
                                    if (dialog.ShowDialog() == DialogResult.OK)
                                    {
                                        selectedKey = dialog.ResultKey;
                                    }

                                }
                            }

                            if (selectedKey == "-1")
                            {
                                return new Status() { Code = ErrorCode.clientError };
                            }
                            // The chosen key is sent under the parameter name given by the server
                            // in KeyName, and the action is resent.
                            List<ActionParameter> parameters = action.Parameters.ToList();
                            parameters.Add(new ActionParameter() { Name = opts.KeyName, Type = "uri", Value = selectedKey });
                            action.Parameters = parameters.ToArray();
                            ret = HandleRemoteAction(sender, ref viewLoaded, action);
                            return ret;
                        }
                        else if (type.Equals("ActionResponse", StringComparison.InvariantCultureIgnoreCase))
                        {
                            var actionResult = JsonConvert.DeserializeObject<ActionResponse>(response);
                            // Only a Success status is acted on; any other status returns the
                            // Status unchanged.
                            if (actionResult.Status == ActionStatus.Success)
                            {
                                if (actionResult.ShowMessage)
                                {
                                    // The message travels back in a clientError Status, so the
                                    // caller receives it as the reply's text.
                                    ret.Code = ErrorCode.clientError;
                                    ret.Message = actionResult.Message;
                                }
                                if (actionResult.RefreshUI)
                                {
                                    // ReloadNextView is set before LoadToView so the current step
                                    // is reloaded instead of reused.
                                    ReloadNextView = true;
                                    LoadToView(WorkflowService.CurrStep);
                                }
                                if (actionResult.ContentType == ContentType.BusinessItem)
                                {
                                    // The content's header fields become input fields in a form
                                    // sized and placed over the workspace. Each entered value is
                                    // added as a uri parameter named by its key, and the action is
                                    // resent.
                                    var businessItem = JsonConvert.DeserializeObject<BusinessItem>(actionResult.Content.ToString());
                                    using (InputForm form = new InputForm())
                                    {
                                        form.Size = WorkflowService.Workspace.Size;
                                        form.Location = WorkflowService.Workspace.Location;
                                        form.InputFieldsKeys.AddRange(businessItem.Header);
                                        form.AddInputFields();
                                        if (form.ShowDialog() == DialogResult.OK)
                                        {
                                            var inputValues = form.GetInputValues();
                                            List<ActionParameter> parameters = action.Parameters.ToList();
                                            foreach (var inputValue in inputValues)
                                            {
                                                parameters.Add(new ActionParameter() { Name = inputValue.Key, Type = "uri", Value = inputValue.Value });
                                            }
                                            action.Parameters = parameters.ToArray();
                                            ret = HandleRemoteAction(sender, ref viewLoaded, action);
                                            return ret;
                                        }
                                        else
                                        {
                                            // Closing the input form without OK ends the action as
                                            // a clientError with no message.
                                            return new Status() { Code = ErrorCode.clientError };
                                        }
                                    }
                                }
                            }

                        }
                        else if (type.Equals("ShowMessageAndContinue", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // The body is shown, if not empty, and then the action is resent with
                            // the same parameters.
                            string response2 = result.ResponseContent;
                            if (!string.IsNullOrEmpty(response2))
                            {
                                MessageBoxEx.Show(response2);
                            }
                            ret = HandleRemoteAction(sender, ref viewLoaded, action);
                            return ret;
                        }
                    }
                }
            }

            // Reached after a 201, a 500, an ActionResponse without a form, a bound business item,
            // or an unknown content type. In each of these cases the Status holds whatever those
            // branches set.
            return ret;
        }

        /// <summary>
        /// Hands back the last stacked workflow as held by WorkflowService.
        /// </summary>
        internal Workflow GetLastStack()
        {
            return WorkflowService.GetLastStack();
        }
    }
}
