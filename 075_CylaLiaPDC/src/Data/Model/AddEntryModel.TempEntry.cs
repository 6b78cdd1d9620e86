/*
 * Handles the add-entry model's property change notices and its assignment of an order's resource
 * line to an employee as an open time entry. The assignment first checks whether that employee
 * already has an open entry on the same order and resource line. If not, it fetches the line's
 * open operation data, builds the entry from the first row, creates it and reports the outcome in
 * a dialog. Cancelling resets both add-visibility flags on the parent model.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using NLog;
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Windows;
using MessageBox = System.Windows.MessageBox;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Assigns resource line rscbaseLine of the order (ManOrderDE unless given) to the employee by creating an open time
        /// entry, and reports the outcome in a dialog.
        /// </summary>
        private void CreateTempEntryWithUser(EmplInfo empl, int rscbaseLine,int oprSequence, DocRepresentation order = null)
        {
            order = order ?? ManOrderDE;
            // Any row returned means the employee already holds an open entry here, which leads to
            // the already-assigned dialog.
            var cnt = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"Code\" FROM \"@CT_PF_OTRT\" WHERE \"U_BaseEntry\" = {order.DocEntry} AND \"U_RscLine\" = {rscbaseLine} AND \"U_Status\" = 'O' AND \"U_EmplID\" = {empl.EmplID}").Result;
            if (cnt.Count == 0)
            {
                try
                {
                    // The query text holds @DocEntry and @RscLine placeholders that are filled by
                    // plain text replacement, and IsHana is passed on when choosing the text.
                    var query = QueryBase.GetQuery(Query.GetOpenResourceTimeTempEntries, (BaseModel.Configuration.IsHana)).Replace("@DocEntry", order.DocEntry.ToString()).Replace("@RscLine", rscbaseLine.ToString());
                    cnt = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query).Result;
                    // When no row comes back, nothing is created and no dialog is shown.
                    if (cnt.Count > 0)
                    {
                        // Operation fields come from the first row only; U_OprSequence arrives as
                        // text and is parsed, so a non-numeric value throws into the catch below.
                        var ttEntry = new TimeTempRegEntry()
                        {
                            U_BaseEntry = order.DocEntry,
                            U_BaseNum = order.DocNum,
                            U_DocDate = DateTime.Today,
                            U_EmplID = empl.EmplID,
                            U_Status = "O",

                            U_OprCode = cnt.First.U_OprCode.Value,
                            U_OprName = cnt.First.U_OprName.Value,
                            U_OprSequence = Int32.Parse(cnt.First.U_OprSequence.Value),
                            U_RscCode = cnt.First.U_RscCode.Value,

                            U_RscLine = rscbaseLine
                        };
                        ttEntry = BaseModel.AppEngineClient.Commands.CreateTimeTempEntry(ttEntry).Result;
                        MainWindow.GlobalWindow.ShowMessageDialog(string.Format(Translations.TaskAddedForUser, empl.Name), Translations.DocumentAdded);

                    }
                }
                catch (Exception e)
                {
                    // Failures in the query, the parse or the create all end here, with the
                    // exception message shown.
                    MainWindow.GlobalWindow.ShowMessageDialog(string.Format(Translations.DocumentNotAddedMessage, e.Message), Translations.DocumentNotAddedMessage);

                }
            }
            else
            {
                MainWindow.GlobalWindow.ShowMessageDialog(string.Format(Translations.DocumentNotAddedMessage, Translations.TaskAlreadyAssigned), Translations.DocumentNotAddedTitle);
            }

        }
        #endregion
        #region Commands

        public void ExecCancel(object param)
        {
            // Both flags are reset, covering either add mode.
            Parent.AddMorVisible = false;
            Parent.AddMorVisibleWithUser = false;

        }
        #endregion

    }
}
