/*
 * Assigns a manufacturing-order resource line to an employee by creating an open time registration
 * entry, and clears the add-view flags on cancel. CreateTempEntryWithUser first checks that no
 * open entry exists for the same order, resource line and employee. It then reads operation and
 * resource details from the employee-assignment query and sends a new entry to the application
 * engine. Each outcome that produces a message is shown as a dialog on the main window.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using NLog;

namespace CylaLia.PDC.Data.Model
{
    public partial class AddEntryModel : INotifyPropertyChanged
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        #region Logic
        /// <summary>
        /// Only entries with status 'O' count as duplicates, so a closed entry for the same line
        /// and employee does not block a new one. This first lookup sits outside the try, so its
        /// exceptions reach the caller instead of a dialog.
        /// </summary>
        private void CreateTempEntryWithUser(EmplInfo empl, int rscbaseLine, int oprSequence)
        {
            var q = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(string.Format("SELECT \"Code\" FROM \"@CT_PF_OTRT\" WHERE \"U_BaseEntry\" = {0} AND \"U_RscLine\" = {1} AND \"U_Status\" = 'O' AND \"U_EmplID\" = {2}", ManOrderDE.DocEntry, rscbaseLine, empl.EmplID)).Result;
            if (q.Count == 0)
            {
                try
                {
                    q = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(QueryBase.GetQuery(Query.employeeAssignment, BaseModel.Configuration.IsHana).Replace("@DocEntry", ManOrderDE.DocEntry.ToString()).Replace("@RscLine", rscbaseLine.ToString())).Result;
                    var t = default(CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegEntry);
                    // If the assignment query returns no rows, no entry is created and no message
                    // is shown.
                    if (q.Count > 0)
                    {
                        // Operation and resource fields come from the first assignment row only. A
                        // non-numeric U_OprSequence makes int.Parse throw, and the catch below
                        // reports that.
                        t = new CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry.TimeTempRegEntry()
                        {
                            U_BaseEntry = ManOrderDE.DocEntry,
                            U_BaseNum = ManOrderDE.DocNum,
                            U_DocDate = DateTime.Today,
                            U_EmplID = empl.EmplID,
                            U_Status = "O",
                            U_OprCode = q.First.U_OprCode.Value,
                            U_OprName = q.First.U_OprName.Value,
                            U_OprSequence = int.Parse(q.First.U_OprSequence.Value),
                            U_RscCode = q.First.U_RscCode.Value,
                            U_RscLine = rscbaseLine
                        };
                        // The entry returned by the engine replaces the local one but is not used
                        // further here.
                        t = BaseModel.AppEngineClient.Commands.CreateTimeTempEntry(t).Result;
                        MainWindow.GlobalWindow.ShowMessageDialog(String.Format(Translations.TaskAddedForUser, empl.Name), Translations.DocumentAdded);
                    }

                }
                catch (Exception ex)
                {
                    MainWindow.GlobalWindow.ShowMessageDialog(String.Format(Translations.DocumentNotAddedMessage, ex.Message), Translations.DocumentNotAddedMessage);

                }
            }
            else
            {
                MainWindow.GlobalWindow.ShowMessageDialog(string.Format(Translations.DocumentNotAddedMessage, Translations.TaskAlreadyAssigned), Translations.DocumentNotAddedTitle);
            }
        }

        public void ExecCancel(object param)
        {
            // Both visibility flags on Parent are cleared, whichever of the two was set.
            Parent.AddMorVisible = false;
            Parent.AddMorVisibleWithUser = false;
        }
        #endregion

        #region Property changed notification
        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string name)
        {
            // Copying the handler to a local first means a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var e = PropertyChanged;
            if (e != null)
            {
                e(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
