using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.WebApiClient;

namespace CylaLia.LabelPrinting.Manager.Requests.Views
{
    /// <summary>
    /// The process log of print requests as the service recorded it (api/LabelPrint/GetRequestSteps for one request,
    /// SearchRequestSteps for a range of ids and dates), opened by the requests screen and the logs screen.
    /// </summary>
    public class RequestStepsWindow : Window
    {
        private readonly Func<object> load;
        private readonly DataGrid grid = new DataGrid { AutoGenerateColumns = true, IsReadOnly = true };
        private readonly TextBlock status = new TextBlock { Margin = new Thickness(4) };

        /// <summary>The steps of one request, read from the day's log of date.</summary>
        public RequestStepsWindow(PrintingClient client, long requestId, DateTime date)
            : this("Request " + requestId, () => client.GetRequestSteps(requestId, date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)))
        {
        }

        /// <summary>The steps of the requests between the ids (either may be null) logged between the dates (yyyy-MM-dd).</summary>
        public RequestStepsWindow(PrintingClient client, string requestIdFrom, string requestIdTo, string dateFrom, string dateTo)
            : this("Process log " + dateFrom + (dateTo == dateFrom ? "" : " - " + dateTo), () => client.SearchRequestSteps(requestIdFrom, requestIdTo, dateFrom, dateTo))
        {
        }

        private RequestStepsWindow(string title, Func<object> load)
        {
            this.load = load;
            Title = title;
            Width = 900;
            Height = 500;
            var panel = new DockPanel();
            DockPanel.SetDock(status, Dock.Bottom);
            panel.Children.Add(status);
            panel.Children.Add(grid);
            Content = panel;
            Loaded += (s, e) => Load();
        }

        private void Load()
        {
            status.Text = "Loading...";
            Task.Run(load).ContinueWith(t => Dispatcher.Invoke(() =>
            {
                if (t.IsFaulted)
                {
                    PrintingServiceLog.Instance.Logger.Error(PrintingServiceLog.Instance.PrepareStatement(t.Exception.GetBaseException(), "Reading the request steps"));
                    status.Text = t.Exception.GetBaseException().Message;
                    return;
                }
                var one = t.Result as RequestStepsResponse;
                var many = t.Result as RequestStepsSearchResponse;
                bool available = one != null ? one.Available : many != null && many.Available;
                grid.ItemsSource = one != null ? one.Steps : many?.Steps;
                status.Text = !available ? "No process log is available for this selection."
                    : (one != null ? one.Steps.Count : many.Steps.Count) + " steps" + (many != null && many.Truncated ? " (more exist)" : "");
            }));
        }
    }
}
