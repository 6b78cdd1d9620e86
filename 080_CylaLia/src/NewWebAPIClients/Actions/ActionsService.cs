/*
 * ActionsService carries out actions described by an ActionDescription. A "remote" action fetches
 * a workflow through WorkflowManager, and ProcessWorkflow registers it in RootWorkItem and starts
 * it through WorkflowsService. A "local" action is a dotted name that is lowercased and split,
 * then routed to quit or log out, settings, the PDC switch, the timer history popup or a photo
 * upload. The parts share state only through RootWorkItem: the ServerConnection, the
 * ConnectionToken (removed on logout and sent by uploads), the WorkflowsService and the workflow
 * items keyed by lowercase uid. HandleBusinessItem separately PUTs an action and turns the reply
 * into a Status plus a deserialized BusinessItem.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Globalization;
using System.Threading;
using CylaLia.Connection;
using CylaLia.Controls.Forms;
using CylaLia.Controls;
using CylaLia.Tools.CF;
using CylaLia.Tools.Common.PopUpTimer;
using CylaLia.Tools.Desktop;
using CylaLia.WebAPI.Client;
using CylaLia.WebAPI.Client.Model;
using CylaLia.WebAPI.Model.UI.AppDescription;
using CylaLia.WebAPI.Model.UI.Workflows;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BusinessItem;
using Newtonsoft.Json;
using Resco.Controls.OutlookControls;
using Resco.Controls.CommonControls;
using Resco.Controls.AdvancedList;
using Resco.Controls.AdvancedComboBox;
using Resco.Controls.MessageBox;
using NLog;
using OpenNETCF.IoC;
using NewWebAPIClients.Presenters;

namespace NewWebAPIClients.Actions
{
    public class ActionsService
    {
        public void HandleAction(ActionDescription action)
        {
            ServerConnection conn = RootWorkItem.Services.GetOrCreate<ServerConnection>();

            #region Remote
            if (action.Type.Equals("remote", StringComparison.InvariantCultureIgnoreCase))
            {
                try
                {
                    // The timer is tagged with a label and the action URL, and LogTime is called
                    // only after GetWorkflow returns, so the logged time covers just the fetch.
                    var wf = new CylaLia.Tools.Common.Tools.TimeWatcher();
                    wf.AddParameters("WorkflowLoad");
                    wf.AddParameters(action.Url);

                    Workflow workflow = WorkflowManager.GetWorkflow(action);
                    
                    wf.LogTime();

                    // A null workflow with the manager's StatusErrorMessage flag set returns
                    // quietly, skipping the generic box below; the flag is reset first so the next
                    // null result is reported normally.
                    if (workflow == null && WorkflowManager.StatusErrorMessage)
                    {
                        WorkflowManager.StatusErrorMessage = false;
                        return;
                    }

                    // ProcessWorkflow keys everything on the uid, so a workflow without one is
                    // rejected here rather than stored under an empty key.
                    if (workflow == null || string.IsNullOrEmpty(workflow.Uid))
                    {
                        MessageBoxEx.Show("Error when getting item workflow", "Error");
                        return;
                    }

                    ProcessWorkflow(workflow);
                }
                catch (WebException ex)
                {
                    // The server's response body replaces the exception text when it can be read;
                    // if reading fails (for example, ex.Response is null), the inner catch
                    // swallows it and no message is shown. Only WebException is caught, so other
                    // errors from the fetch or start propagate to the caller.
                    try
                    {
                        string resp = ex.Message;
                        using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream()))
                        {
                            resp = sr.ReadToEnd();
                        }
                        ex.Response.Close();
                        MessageBoxEx.Show(resp, "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1);
                    }
                    catch (Exception) { }
                }
            }
            #endregion
            #region Local
            if (action.Type.Equals("local", StringComparison.InvariantCultureIgnoreCase))
            {
                // The URL is lowercased and split on dots, so "Application.Quit" becomes
                // ["application", "quit"]; the first segment picks the area and the second picks
                // the command.
                string[] url = action.Url.ToLower(CultureInfo.InvariantCulture).Split('.');
                if (url[0].Equals("application", StringComparison.InvariantCultureIgnoreCase))
                {
                    //Application quit
                    if (url[1].Equals("quit", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var menuItemQuit = new Resco.Controls.MessageBox.MenuItem(Translator.CurrentTranslator.Translate("Quit"), 0)
                        {
                            Height = 50
                        };
                        var menuItemLogOut = new Resco.Controls.MessageBox.MenuItem(Translator.CurrentTranslator.Translate("Log out"), 1)
                        {
                            Height = 50
                        };
                        var menuItemCancel = new Resco.Controls.MessageBox.MenuItem(Translator.CurrentTranslator.Translate("Cancel"), 2)
                        {
                            Height = 50
                        };

                        // The returned value is the chosen item's number: 0 quits, 1 logs out and
                        // re-shows the login form, and anything else, including 2 for Cancel,
                        // returns.
                        int result = MessageBoxEx.Show<int>(MessageBoxIcon.None, false, "", -1, menuItemQuit, menuItemLogOut, menuItemCancel);
                        if (result == 0)
                        {
                            //close application
                            LogOut();

                            // The server-side logout runs before exit so the session token is
                            // released and removed from the services.
                            Application.Exit();
                        }
                        else if (result == 1)
                        {
                            LogOut();



                            // The login form opens in Logout mode; cancelling it exits the
                            // application, and a successful login reloads the main form through
                            // ReloadMainForm instead of restarting.
                            using (var f = new LoginForm())
                            {
                                f.FormType = LoginFormType.Logout;
                                if (f.ShowDialog() == DialogResult.Cancel)
                                {
                                    Application.Exit();
                                    return;
                                }

                            }

                            ReloadMainForm.Manager.DoEventLoginFormLoad();
                        }
                        else
                        {
                            return;
                        }
                    }
                    // This check starts a separate if/else-if chain from the quit block; after
                    // quit or log out finishes, execution reaches it, but "quit" matches neither
                    // "settings" nor "pdc".
                    if (url[1].Equals("settings", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var f = new QuavoRa.Forms.SettingsForm2(false, "", "");

                        // The settings dialog copies the size and position of the first open form,
                        // and SizeChaged is called after the size is set and before the dialog is
                        // shown.
                        f.Size = Application.OpenForms[0].Size;
                        f.Location = Application.OpenForms[0].Location;
                    
                        f.SizeChaged();
                        f.ShowDialog();

                        // On OK the cached workflows are cleared and WorkflowsService is removed,
                        // so the next remote action fetches its workflow again and GetOrAdd builds
                        // a new service.
                        if (f.DialogResult == DialogResult.OK)
                        {
                            WorkflowManager.ClearWorkFlows();
                            WorkflowsService.RemoveFromRootWorkItem();
                        }
                    }
                    else if (url[1].Equals("pdc", StringComparison.InvariantCultureIgnoreCase))
                    {
                        try
                        {
                            // A failure to switch is logged under the "actionservice" logger and
                            // reported to the user; it is not rethrown.
                            PInvoke.SwitchToPDC();
                        }
                        catch (Exception e)
                        {
                            var logger = NLog.LogManager.GetLogger("actionservice");
                            logger.Error("Error when starting PDC", e);
                            MessageBoxEx.Show(Translator.CurrentTranslator.Translate("Error occured during switching to PDC. Make sure it is properly installed."));
                        }
                    }
                }
                else if (url[0].Equals("TimerHistory", StringComparison.InvariantCultureIgnoreCase))
                {
                    ShowPopUpTimerHistoryForm();
                }
                else if (url[0].Equals("TakePhoto", StringComparison.InvariantCultureIgnoreCase))
                {
                    TakePhoto();
                }
            }
            #endregion
        }

        /// <summary>
        /// The Get result is ignored; removing ConnectionToken afterwards means later
        /// HttpUploadFile calls send no token header. If Get throws, the token stays registered.
        /// </summary>
        private void LogOut()
        {
            var conn = RootWorkItem.Services.GetOrCreate<ServerConnection>();
            conn.Get("api/Identity/Logout");
            RootWorkItem.Services.Remove<ConnectionToken>();

        }

        /// <summary>
        /// Registers the workflow under its lowercased uid, replacing any earlier copy so the
        /// newest definition wins. It then makes sure a presenter exists and hands the workflow to
        /// the shared WorkflowsService.
        /// </summary>
        public void ProcessWorkflow(Workflow workflow)
        {
            Workflow alreadyExistingItem = RootWorkItem.Items.Get<Workflow>(workflow.Uid.ToLower(CultureInfo.InvariantCulture));

            if (alreadyExistingItem == null)
            {
                RootWorkItem.Items.Add(workflow, workflow.Uid.ToLower(CultureInfo.InvariantCulture));
            }
            else
            {
                RootWorkItem.Items.Remove(alreadyExistingItem);
                RootWorkItem.Items.Add(workflow, workflow.Uid.ToLower(CultureInfo.InvariantCulture));
            }

            // The presenter key uses the uid in its original case, unlike the lowercased workflow
            // key, and the presenter's Uid is given the "service:" prefix.
            WorkflowPresenter wp = RootWorkItem.Items.GetOrCreate<WorkflowPresenter>("presenter:" + workflow.Uid);
            wp.Uid = "service:" + workflow.Uid;

            RootWorkItem.Services.GetOrAdd<WorkflowsService>().Start(workflow);
        }

        /// <summary>
        /// Sends the action as the body of a PUT to the connection's base path. An HTTP 500 returns
        /// ServerError with the response text and leaves bi null; any other status falls through to
        /// deserialization.
        /// </summary>
        public Status HandleBusinessItem(out BusinessItem bi, ActionDescription a)
        {
            string strResult = string.Empty;

            Status result = new Status();
            bi = null;

            ServerConnection sc = RootWorkItem.Services.GetOrCreate<ServerConnection>();
            try
            {
                // Exceptions other than WebException, from the PUT or from JSON parsing below, are
                // not caught and reach the caller.
                ConnectionResult r = sc.Put("", a);

                if (r.StatusCode == HttpStatusCode.InternalServerError)
                {
                    result.Code = ErrorCode.ServerError;
                    result.Message = r.ResponseContent; ;
                    return result;
                }


                strResult = r.ResponseContent;


            }
            catch (WebException ex)
            {
                try
                {
                    // The exception message is stored before the body is read, so a failed read
                    // still leaves a meaningful Message.
                    string resp = ex.Message;
                    result.Code = ErrorCode.ServerError;
                    result.Message = resp;

                    using (StreamReader sr = new StreamReader(ex.Response.GetResponseStream()))
                    {
                        resp = sr.ReadToEnd();
                    }

                    // If the error body cannot be read, the Status keeps ServerError with the
                    // exception message.
                    result.Code = ErrorCode.ServerError;
                    result.Message = resp;
                }
                catch (Exception) { }

                return result;
            }

            // When the call succeeds, the Status keeps its default-constructed values and bi holds
            // the parsed item.
            bi = JsonConvert.DeserializeObject<BusinessItem>(strResult);

            return result;
        }

        /// <summary>
        /// Builds a read-only picker listing every timer from PopUpTimerManager as one five-field
        /// row, with list clicks and deactivation disabled, and shows it modally.
        /// </summary>
        public void ShowPopUpTimerHistoryForm()
        {
            CTComboPicker CPicker = new CTComboPicker("Timer History");
            CPicker.DisableCTListClick = true;
            CPicker.DisableDeactive = true;
            //Setup CTList
            CPicker.CTList = new CTList();
            CPicker.CTList.RowHeight = 48;
            CPicker.CTList.Columns = new DisplayColumn[]
            {
                new DisplayColumn(){Alias="DocType",ColumnType=CylaLia.WebAPI.Client.Model.ColumnType.Label, Visible=true, FontSize=9F, Bounds="0,0,115,15" },
                new DisplayColumn(){Alias="Status",ColumnType=CylaLia.WebAPI.Client.Model.ColumnType.Label , Visible=true,FontSize=9F, Bounds="0,13,240,15" },
                new DisplayColumn(){Alias="StartDate",ColumnType=CylaLia.WebAPI.Client.Model.ColumnType.Label , Visible=true,Bounds="125,0,-1,15",ContentAlignment=CylaLia.WebAPI.Client.Model.BoxAlignment.MiddleLeft},
                new DisplayColumn(){Alias="FinishDate",ColumnType=CylaLia.WebAPI.Client.Model.ColumnType.Label , Visible=true,Bounds="125,13,-1,15", ContentAlignment=CylaLia.WebAPI.Client.Model.BoxAlignment.MiddleLeft},
                new DisplayColumn(){Alias="Message",ColumnType=CylaLia.WebAPI.Client.Model.ColumnType.Label, Visible=true, Bounds="0,30,240,15" }
            };
            CPicker.CTList.InitUI();
            //Setup data
            SubBusinessItem sbi = new SubBusinessItem();
            sbi.Properties = new SubBusinessItemContainers();
            string strDocument = Translator.CurrentTranslator.Translate("Document");
            string strStatus = Translator.CurrentTranslator.Translate("Status");
            string strStart = Translator.CurrentTranslator.Translate("Start");
            string strFinish = Translator.CurrentTranslator.Translate("Finish");
            string strFinished = Translator.CurrentTranslator.Translate("Finish");
            string strRunning= Translator.CurrentTranslator.Translate("Running");
            
            foreach (var t in PopUpTimerManager.Manager.ListTimerObject)
            {
                BusinessProperties pr = new BusinessProperties();
                pr.Add(new BusinessProperty() { Name = "DocType", Value = strDocument + ": " + t.TransactionName });
                // A true Status shows the finished label and false shows "Running".
                pr.Add(new BusinessProperty() { Name = "Status", Value = strStatus + ": " + (t.Status ? strFinished : strRunning) });
                pr.Add(new BusinessProperty() { Name = "StartDate", Value = strStart + ": " + t.StartDateTime.ToLongTimeString() });
                pr.Add(new BusinessProperty() { Name = "FinishDate", Value = strFinish + ": " + t.StopDateTime.ToLongTimeString() });
                pr.Add(new BusinessProperty() { Name = "Message", Value = t.Message});

                sbi.Properties.Add(new SubBusinessItemContainer()
                {
                    Properties = pr
                });
            }
            // Reverses the order in which ListTimerObject was walked, so its last timer is listed
            // first.
            sbi.Properties.Reverse();
            // The field names given to LocalDataSource match the property names set above and the
            // column aliases, which is how each value reaches its column.
            CPicker.CTList.DataConnector = new CylaLia.Controls.Datasources.LocalDataSource(sbi, new string[] { "DocType", "StartDate", "Status", "FinishDate", "Message" }, new string[] { });
            CPicker.CTList.LoadData();

            CPicker.FormComboPickerList.ShowDialog();

        }

        /// <summary>
        /// Lets the user pick a file and uploads it with two fixed form fields. Cancelling the
        /// dialog leaves screen empty, so nothing is sent.
        /// </summary>
        public void TakePhoto()
        {
            string resp = "";
            NameValueCollection nvc = new NameValueCollection();
            nvc.Add("id", "TTR");
            nvc.Add("btn-submit-photo", "Upload");

            string screen = "";

            OpenFileDialog ofd = new OpenFileDialog();

            DialogResult dr = ofd.ShowDialog();

            if (dr == DialogResult.OK)
            {
                screen = ofd.FileName;
            }

            ServerConnection sc = RootWorkItem.Services.GetOrCreate<ServerConnection>();
            if (!string.IsNullOrEmpty(screen))
            {
                // The file part is sent under the field name "file", and "multipart/form-data"
                // becomes that part's own Content-Type header.
                resp = HttpUploadFile(String.Format("{0}/api/attachments/loafile", sc.ServerAddress), screen, "file", "multipart/form-data", nvc);
                if (!string.IsNullOrEmpty(resp))
                {
                    // A non-empty server reply is stored as the current workflow's "Attachment"
                    // value; an empty reply, which HttpUploadFile returns on any failure, leaves
                    // it unchanged.
                    RootWorkItem.Services.Get<WorkflowsService>().Workflow.DataBinding.Object["Attachment"] = resp;
                }
            }
        }

        /// <summary>
        /// Posts a multipart body made of one part per nvc entry followed by the file part, and
        /// returns the response text, or "" if sending or reading fails. The body is built twice:
        /// once in memory only to measure its length for ContentLength, then again into the request
        /// stream.
        /// </summary>
        public static string HttpUploadFile( string url, string file, string paramName, string contentType, NameValueCollection nvc)
        {
            string resp = "";
            // The boundary is the current tick count in hex after a run of dashes, which makes a
            // collision with the file's bytes unlikely.
            string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x");

            // Each separator begins with CRLF, so it also ends the previous part's content; the
            // closing one adds "--" to mark the end of the body.
            byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
            byte[] boundaryEndBytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

            HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(url);
            wr.ContentType = "multipart/form-data; boundary=" + boundary;
            wr.Method = "POST";
            wr.KeepAlive = true;
            wr.Credentials = System.Net.CredentialCache.DefaultCredentials;

            ConnectionToken token = RootWorkItem.Services.Get<ConnectionToken>();

            if (token != null)
            {
                // The session token is sent as a "token" header only while a ConnectionToken is
                // registered, and LogOut removes it.
                wr.Headers.Add("token", token.Token);
            }

            long length = 0;

            // This first pass writes nothing to the network; only memStream.Length is kept, so the
            // file is read twice per upload.
            using (MemoryStream memStream = new MemoryStream())
            {
                string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";

                foreach (string key in nvc.Keys)
                {
                    memStream.Write(boundarybytes, 0, boundarybytes.Length);
                    string formitem = string.Format(formdataTemplate, key, nvc[key]);
                    byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                    memStream.Write(formitembytes, 0, formitembytes.Length);
                }

                memStream.Write(boundarybytes, 0, boundarybytes.Length);

                string headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";

                // The filename value is the path exactly as passed, including any directories.
                string header = string.Format(headerTemplate, paramName, file, contentType);
                byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
                memStream.Write(headerbytes, 0, headerbytes.Length);

                using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    byte[] buffer = new byte[4096];

                    int bytesRead = 0;

                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        memStream.Write(buffer, 0, bytesRead);
                    }
                    fileStream.Close();

                    memStream.Write(boundaryEndBytes, 0, boundaryEndBytes.Length);

                    length = memStream.Length;
                }
            }

            // ContentLength must equal the bytes written below, so the second pass has to repeat
            // the first one byte for byte; any change to the layout must be made in both places.
            wr.ContentLength = length;

            // Any failure while opening or writing the request stream, including a file that
            // cannot be reopened, returns the still-empty resp.
            try
            {
            using (Stream requestStream = wr.GetRequestStream())
            {

                string formdataTemplate = "Content-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";

                foreach (string key in nvc.Keys)
                {
                    requestStream.Write(boundarybytes, 0, boundarybytes.Length);
                    string formitem = string.Format(formdataTemplate, key, nvc[key]);
                    byte[] formitembytes = System.Text.Encoding.UTF8.GetBytes(formitem);
                    requestStream.Write(formitembytes, 0, formitembytes.Length);
                }

                requestStream.Write(boundarybytes, 0, boundarybytes.Length);

                string headerTemplate = "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: {2}\r\n\r\n";

                string header = string.Format(headerTemplate, paramName, file, contentType);
                byte[] headerbytes = System.Text.Encoding.UTF8.GetBytes(header);
                requestStream.Write(headerbytes, 0, headerbytes.Length);

                using (FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    byte[] buffer = new byte[4096];

                    int bytesRead = 0;

                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        requestStream.Write(buffer, 0, bytesRead);
                    }
                    fileStream.Close();

                    requestStream.Write(boundaryEndBytes, 0, boundaryEndBytes.Length);
                    requestStream.Close();

                }
            }
            }
            catch (Exception)
            {
                return resp;
            }

            WebResponse wresp = null;

            try
            {
                wresp = wr.GetResponse();
                using (System.IO.Stream stream2 = wresp.GetResponseStream())
                {
                    using (System.IO.StreamReader reader2 = new System.IO.StreamReader(stream2))
                    {
                        resp = reader2.ReadToEnd();
                    }
                }
            }
            catch (Exception ex)
            {
                if (wresp != null)
                {
                    wresp.Close();
                    wresp = null;
                }
            }
            finally
            {
                wr = null;
            }

            return resp;
        }

        /// <summary>
        /// Reports whether the text parses as a JSON object; arrays, scalars and malformed text all
        /// return false, because JObject.Parse throws on each of them.
        /// </summary>
        private bool isValidJson(string json)
        {
            try
            {
                Newtonsoft.Json.Linq.JObject.Parse(json);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
