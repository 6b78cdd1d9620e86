/*
 * Builds and shows a dialog for choosing the employees assigned to one document number, operation
 * code and resource code, and returns the newly chosen ones. It loads every employee, then the
 * employees already assigned, and removes the assigned ones from the full list so each person
 * appears in only one of the two lists. It then fills each employee's task list with one query per
 * employee and binds both lists to grouped, sorted views. Any exception is logged and gives null,
 * as a cancelled dialog does.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using CylaLia.PDC.Data.Model;
using CylaLia.PDC.UI.Dialogs;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace CylaLia.PDC
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        internal async Task<List<EmplInfo>> ShowEmploYeeMultiSelector(int morDocNum, string oprCode, string rscCode)
        {
            try
            {
                // The affirmative, negative and first auxiliary button texts below all come from
                // translation resources, and the same settings object is passed to both the
                // dialog's constructor and ShowCustomInputAsync.
                MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                var settings = new MetroDialogSettings()
                {
                    AffirmativeButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.Ok,
                    NegativeButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.Cancel,
                    FirstAuxiliaryButtonText = CylaLia.PDC.UI.Resources.Translations.Translations.Cancel,
                    ColorScheme = MetroDialogColorScheme.Accented,
                    AnimateShow = true,
                };

                MulitLineEmployeeAssignmentGialog emplDialog = new MulitLineEmployeeAssignmentGialog(this, settings);

                List<EmplInfo> allEmp = new List<EmplInfo>();
                List<EmplInfo> assignList = new List<EmplInfo>();

                // The query is awaited, so the UI thread stays free; failures surface as exceptions,
                // handled below.
                var allEmployees = (await BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.EmployeeList, BaseModel.Configuration.IsHana).ToString()));
                foreach (var emp in allEmployees)
                {

                    EmplInfo t = new EmplInfo()
                    {
                        EmplID = int.Parse(emp.empID.Value.ToString()),
                        FirstName = emp.firstName.Value.ToString(),
                        LastName = emp.lastName.Value.ToString(),
                        TeamName = emp.teamName.Value != "" ? emp.teamName.Value : "ZZZ"

                    };

                    allEmp.Add(t);
                }

                var query = CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.AssignedEmployeeList, BaseModel.Configuration.IsHana)
                    .Replace("@DocNum", morDocNum.ToString())
                    .Replace("@OprCode", "'" + (oprCode ?? string.Empty).Replace("'", "''") + "'")
                    .Replace("@RscCode", "'" + (rscCode ?? string.Empty).Replace("'", "''") + "'");
                var result = (await BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(query));

                foreach (var item in result)
                {
                    EmplInfo t = new EmplInfo()
                    {
                        EmplID = int.Parse(item.empID.Value.ToString()),
                        FirstName = item.firstName.Value.ToString(),
                        LastName = item.lastName.Value.ToString(),
                        TeamName = item.teamName.Value != "" ? item.teamName.Value : "ZZZ",
                        IsChecked = true,
                        CanRemove = false
                    };
                    assignList.Add(t);

                }

                // This copy of the assigned employees is taken before sorting and is used at the
                // end to subtract them from the dialog's result.
                List<EmplInfo> tempOldAssignList = assignList.ToList();

                assignList = assignList.OrderBy(x => x.FirstName).ThenBy(x=>x.LastName).ToList();

                // This filter keeps only employees whose EmplID is not in the assigned list.
                allEmp = allEmp.Where(s => !assignList.Any(p => p.EmplID == s.EmplID)).ToList();
                allEmp.ForEach(emp => emp.CanRemove = true);

                allEmp = allEmp.OrderBy(x => x.FirstName).ThenBy(x => x.LastName).ToList();

                foreach (EmplInfo item in assignList)
                {

                    // Each employee costs one awaited query, and these run one after another, so
                    // the load time grows with the number of employees.
                    var employeeTaskList = (await BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.EmployeeOperationList, BaseModel.Configuration.IsHana).Replace("@EmplID", item.EmplID.ToString())));
                    foreach (var a in employeeTaskList)
                    {
                        item.taskList.Add(new TaskDetailsModel()
                        {
                            MORNumber = a.U_BaseNum.Value.ToString(),
                            OperationName = a.U_OprName.Value,
                            ResourceName = a.U_RscName.Value,
                        });
                    }
                }
                foreach (EmplInfo item in allEmp)
                {

                    var employeeTaskList = (await BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.EmployeeOperationList, BaseModel.Configuration.IsHana).Replace("@EmplID", item.EmplID.ToString())));
                    foreach (var a in employeeTaskList)
                    {
                        item.taskList.Add(new TaskDetailsModel()
                        {
                            MORNumber = a.U_BaseNum.Value.ToString(),
                            OperationName = a.U_OprName.Value,
                            ResourceName = a.U_RscName.Value,
                        });
                    }
                }


                emplDialog.AssignedEmployees = assignList;
                emplDialog.NotAssignedEmployees = allEmp;
                // filteredEmployees points to the same list instance as NotAssignedEmployees, so
                // the default view built below is shared by both.
                emplDialog.filteredEmployees = allEmp;
                #region BindDataToList

                // These view sort descriptions replace the earlier first-name and last-name
                // ordering on screen: rows are grouped and sorted by team, then by last name, then
                // by first name.
                ICollectionView allEmpView = CollectionViewSource.GetDefaultView(emplDialog.filteredEmployees);
                allEmpView.GroupDescriptions.Add(new PropertyGroupDescription("TeamName"));
                allEmpView.SortDescriptions.Add(new SortDescription("TeamName", ListSortDirection.Ascending));
                allEmpView.SortDescriptions.Add(new SortDescription("LastName", ListSortDirection.Ascending));
                allEmpView.SortDescriptions.Add(new SortDescription("FirstName", ListSortDirection.Ascending));
                emplDialog.NotAssignEmployeeListBox.ItemsSource = allEmpView;

                ICollectionView assignedEmpView = CollectionViewSource.GetDefaultView(emplDialog.AssignedEmployees);
                assignedEmpView.GroupDescriptions.Add(new PropertyGroupDescription("TeamName"));
                assignedEmpView.SortDescriptions.Add(new SortDescription("TeamName", ListSortDirection.Ascending));
                assignedEmpView.SortDescriptions.Add(new SortDescription("LastName", ListSortDirection.Ascending));
                assignedEmpView.SortDescriptions.Add(new SortDescription("FirstName", ListSortDirection.Ascending));
                emplDialog.AssignEmployeeListBox.ItemsSource = assignedEmpView;
                #endregion

                // The "as" cast turns any result that is not a List<EmplInfo> into null, and that
                // is treated like a cancel.
                List<EmplInfo> returnedList = await DialogManager.ShowCustomInputAsync(this, CylaLia.PDC.UI.Resources.Translations.Translations.Assignto, emplDialog, settings) as List<EmplInfo>;

                if (returnedList != null)
                {
                    // Except removes entries that EmplInfo's equality matches in the snapshot of
                    // the original assignments. GroupBy then keeps the first entry for each Name,
                    // so a result of [old A, B, B again] becomes [B].
                    return returnedList.Except(tempOldAssignList).ToList().GroupBy(p => p.Name).Select(g => g.First()).ToList();
                }

                return null;

            }
            catch (AggregateException ex)
            {
                // When an AggregateException wraps another exception, the inner exception's
                // message and details are logged instead of the wrapper's.
                if (ex.InnerException != null)
                    logger.LogException(NLog.LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                else
                    logger.LogException(NLog.LogLevel.Error, ex.Message, ex);

                return null;
            }
            catch (Exception ex)
            {
                // Other exceptions are logged too, and the caller gets null, the same result as a
                // cancelled dialog.
                logger.Log(NLog.LogLevel.Error, ex.Message, ex);
                return null;
            }
        }
    }
}
