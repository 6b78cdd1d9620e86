using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using CylaLia.PDC.Data.Model;

namespace CylaLia.PDC.UI.Dialogs
{
    /// <summary>
    /// Log-in of the employee a properties form runs as: the company's employees (GET_CYLALIA_EMPLS); the answer is the chosen employee, null on cancel.
    /// </summary>
    public partial class RunAsDialog : BaseMetroDialog
    {
        private readonly TaskCompletionSource<object> result = new TaskCompletionSource<object>();

        public RunAsDialog(MetroWindow parentWindow, MetroDialogSettings settings)
            : base(parentWindow, settings)
        {
            InitializeComponent();
        }


        public override Task<object> WaitForButtonPressAsync()
        {
            List<EmplInfo> employees = new List<EmplInfo>();
            // The employee query is awaited synchronously through .Result, so this call blocks
            // until the list arrives.
            dynamic emplResult = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.QueryBase.GetQuery(CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries.Query.GET_CYLALIA_EMPLS, BaseModel.Configuration.IsHana)).Result;
            // A null query result leaves the list empty instead of failing.
            if (emplResult != null)
                foreach (dynamic empl in emplResult)
                    employees.Add(new EmplInfo { EmplID = int.Parse(empl.empID.Value.ToString()), FirstName = empl.firstName.Value, LastName = empl.lastName.Value });
            Dispatcher.Invoke(new Action(() => { Items.ItemsSource = employees; }));
            return result.Task;
        }

        private void Affirmative_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected the answer is null, the same answer as cancel.
            result.TrySetResult(Items.SelectedItem as EmplInfo);
        }

        private void Negative_Click(object sender, RoutedEventArgs e)
        {
            result.TrySetResult(null);
        }
    }
}
