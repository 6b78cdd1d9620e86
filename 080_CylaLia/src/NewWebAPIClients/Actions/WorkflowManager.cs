/*
 * Fetches a Workflow for an ActionDescription from the server and can cache it by ConstWorkflowId.
 * GetWorkflow is the entry point. Without an id it always goes to the server. With an id, the
 * first workflow fetched is kept, and every caller gets a clone with a new Guid header value.
 * GetFromController sends a GET when the action has no "content" parameter and a PUT otherwise. It
 * shows message boxes and sets StatusErrorMessage on failure, and it answers a "Question" response
 * by asking the user and then retrying. All state is static and shared by every caller.
 */
using CylaLia.Connection;
using CylaLia.Controls.Forms;
using CylaLia.Tools.CF;
using CylaLia.Tools.Desktop.ExceptionManager;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using Newtonsoft.Json;
using OpenNETCF.IoC;
using Resco.Controls.MessageBox;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace NewWebAPIClients.Actions
{
    public class WorkflowManager
    {
        /// <summary>
        /// Holds the first fetched workflow for each ConstWorkflowId. It is created lazily in
        /// GetWorkflow, and only clones of its entries are returned.
        /// </summary>
        private static Dictionary<string, Workflow> _Workflows;

        /// <summary>
        /// Set to true on each failure path of GetFromController, and never set back to false in
        /// this class.
        /// </summary>
        public static bool StatusErrorMessage { get; set; }

        /// <summary>
        /// Set to true by ClearWorkFlows, and never set back to false in this class.
        /// </summary>
        public static bool StatusClear { get; set; }

        private static Workflow GetFromController(CylaLia.WebAPI.Model.UI.AppDescription.ActionDescription action)
        {
            var connection = RootWorkItem.Services.GetOrCreate<ServerConnection>();
            // A null Parameters array, or one without a parameter of type "content" (compared
            // case-insensitively), takes the GET path. For example, an action whose parameters are
            // all of type "uri" is fetched with Get.
            if (action.Parameters == null || action.Parameters.Count(pr => pr.Type.Equals("content", StringComparison.InvariantCultureIgnoreCase)) == 0)
            {
                var res = connection.Get(action.Url, action);
                // An empty body counts as a failure, so null is returned without trying to parse.
                if (string.IsNullOrEmpty(res))
                {
                    StatusErrorMessage = true; return null;
                }
                Workflow result = null;
                try
                {
                    result = JsonConvert.DeserializeObject<Workflow>(res);
                }
                catch
                {
                    // The body was not a Workflow, so result stays null. A body equal to the
                    // license marker shows a translated message and is reported to the exception
                    // manager. Any other body is shown as is.
                    if (res.Equals("WMSServerNoValidLicense", StringComparison.InvariantCultureIgnoreCase))
                    {
                        StatusErrorMessage = true;
                        MessageBoxEx.Show(Translator.CurrentTranslator.Translate("WMS Server does not have a valid license"));
                        ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), new Exception());
                    }
                    else
                    {
                        MessageBoxEx.Show(res, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        StatusErrorMessage = true;
                    }
                }

                return result;
            }
            else
            {
                // On this path Parameters is known to be non-null, because it holds at least one
                // "content" parameter.
                var res = connection.Put("", action);
                var str = "";
                // A 204 response has nothing to parse, so it is treated as a failure.
                if (res.StatusCode == HttpStatusCode.NoContent)
                {
                    StatusErrorMessage = true; return null;
                }
                else
                {
                    str = res.ResponseContent;
                }
                // The header value read here later decides whether the body is a Confirmation or a
                // Workflow.
                var contentType = ConnectionTools.GetHeaderValue(res, "WMSContentType");
                // Handles a 500 response like the GET parse failure. The difference is that an
                // empty body shows no message box, and null is always returned.
                if (res.StatusCode == HttpStatusCode.InternalServerError)
                {
                    string resp = res.ResponseContent;
                    if (resp.Equals("WMSServerNoValidLicense", StringComparison.InvariantCultureIgnoreCase))
                    {
                        StatusErrorMessage = true;
                        MessageBoxEx.Show(Translator.CurrentTranslator.Translate("WMS Server does not have a valid license"));
                        ExceptionManager.Manager.CatchException(new Exception("ErrorConnection"), new Exception());
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(resp))
                            MessageBoxEx.Show(resp);
                        StatusErrorMessage = true;
                    }
                    return null;
                }
                if (contentType.Equals("Question", StringComparison.InvariantCultureIgnoreCase))
                {
                    var question = JsonConvert.DeserializeObject<Confirmation>(str);

                    // The Confirmation's approve and denial texts become the button labels. Only
                    // the approving choice leads to the retry, and the other choice fails with
                    // null.
                    if (MessageBoxEx.ShowYesCancel(question.Message, true, new string[2] { question.ApproveText, question.DenialText }))
                    {
                        var connUser = RootWorkItem.Services.Get<ConnectionUser>();
                        // A second login is asked for only when a responsible person is named and
                        // differs, ignoring case, from the current WMS user.
                        if (!string.IsNullOrEmpty(question.ResponsiblePerson)
                            && !connUser.UserNameWMS.Equals(question.ResponsiblePerson, StringComparison.InvariantCultureIgnoreCase))
                        {
                            using (var f = new LoginForm()
                            {
                                FormType = CylaLia.Controls.Forms.LoginFormType.Confirmation,
                                UserName = question.ResponsiblePerson
                            })
                            {
                                // The barcode scanner handler is detached while the login dialog
                                // is open. It is reattached before the result is checked, so both
                                // OK and cancel leave it restored.
                                var workflowService = RootWorkItem.Services.Get<WorkflowsService>();
                                if (workflowService != null)
                                    workflowService.RemoveBarcode_ScannerEvent();
                                var loginResult = f.ShowDialog();
                                if (workflowService != null)
                                    workflowService.AddBarcode_ScannerEvent();
                                if (loginResult != DialogResult.OK)
                                {
                                    StatusErrorMessage = true;
                                    return null;
                                }
                            }
                        }
                        // The action is cloned so the caller's parameters stay unchanged. The copy
                        // gets an extra "uri" parameter ignoreQuestion=true.
                        var newAction = action.Clone() as ActionDescription;
                        var _params = newAction.Parameters.ToList();
                        _params.Add(new ActionParameter
                        {
                            Name = "ignoreQuestion",
                            Type = "uri",
                            Value = "true"
                        });
                        newAction.Parameters = _params.ToArray();
                        // The copy still has its "content" parameter, so the retry takes this PUT
                        // path again.
                        return GetFromController(newAction);
                    }
                    else
                    {
                        StatusErrorMessage = true;
                        return null;
                    }
                }
                // Any other content type is parsed as a Workflow, and a parse error here is not
                // caught in this method.
                return JsonConvert.DeserializeObject<Workflow>(str);
            }
        }

        /// <summary>
        /// Assumes DataBinding.Object is a BusinessItemBase. Guid is always replaced, while CacheId
        /// is replaced only if a header with that exact name already exists.
        /// </summary>
        private static void GenerateGuid(Workflow workflow)
        {
            (workflow.DataBinding.Object as BusinessItemBase).Header["Guid"] = Guid.NewGuid();
            if ((workflow.DataBinding.Object as BusinessItemBase).Header.Exists(x => x.Name.Equals("CacheId")))
            {
                (workflow.DataBinding.Object as BusinessItemBase).Header["CacheId"] = Guid.NewGuid();
            }
        }

        internal static Workflow GetWorkflow(ActionDescription action)
        {
            // Actions without a ConstWorkflowId are neither cached nor cloned.
            if (string.IsNullOrEmpty(action.ConstWorkflowId))
                return GetFromController(action);

            if (_Workflows == null)
                _Workflows = new Dictionary<string, Workflow>();

            if (_Workflows.ContainsKey(action.ConstWorkflowId))
            {
                // On a cache hit the stored workflow is cloned and given new ids, so callers never
                // share an instance and the cached original keeps its values.
                var cached = _Workflows[action.ConstWorkflowId].Clone() as Workflow;
                GenerateGuid(cached);
                return cached;
            }

            // On a miss the original is stored and a clone is returned. A null result is not
            // cached, so the next call asks the server again.
            var workflow = GetFromController(action);
            if (workflow != null)
            {
                _Workflows.Add(action.ConstWorkflowId, workflow);
                var copy = workflow.Clone() as Workflow;
                GenerateGuid(copy);
                return copy;
            }
            return null;
        }

        public static void ClearWorkFlows()
        {
            // StatusClear is set even when nothing was cached yet.
            StatusClear = true;
            if (_Workflows != null)
                _Workflows.Clear();
        }
    }
}
