/*
 * Adds several selected tasks to the parent's time entry list in one step, first asking the user
 * to confirm when the selected resource is already occupied. Rows come either from the custom
 * grid, where each is validated first, or from the task list view, and each is reduced to a pair
 * of document entry and resource line. Each pair becomes a time registry entry, and pairs already
 * on the list are reported and skipped.
 */
using CylaLia.AppEngine.Plugins.PDCPlugin.Models;
using CylaLia.Core.DI;
using CylaLia.LogEmitter;
using CylaLia.PDC.Data.Model.ResourceManagment;
using CylaLia.PDC.UI.Forms;
using CylaLia.PDC.UI.Resources.Translations;
using MahApps.Metro.Controls;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using CompLog = CylaLia.LogEmitter;

namespace CylaLia.PDC.Data.Model
{
	public partial class AddEntryModel : INotifyPropertyChanged
	{
		/// <summary>
		/// Because the method is async void, callers cannot await it, so failures are handled by
		/// the catch block below.
		/// </summary>
		private async void AddMultipleTasks(AddEntryWindow addEntryWindow, bool groupingTask)
		{
			// The panel stays hidden even when the method returns early.
			Parent.AddMorVisible = false;
			try
			{
				var ocuppied = ChecResourceAvalibility(SelectedResource.RscCode);
				// Only the first occupying record appears in the question, and answering no ends
				// the method before any entry is built.
				if (ocuppied.Count > 0)
				{
					var addAnyway = false;

					string MessageTitle = string.Format(Translations.ResourceOcuppied, SelectedResource.RscCode);
					string MessageBody = string.Format(Translations.ResourceOcuppiedQuestion1, ocuppied.First().Item1, ocuppied.First().Item2);

					addAnyway = await MainWindow.GlobalWindow.ShowMessageYesNoDialog(MessageBody, MessageTitle);
					if (!addAnyway)
						return;
				}

				var entriesList = new List<Tuple<int, int>>();
				if (CustomMORView)
				{
					foreach (DataRowView x in addEntryWindow.ResourcesDataGrid.SelectedItems)
					{
						// A non-empty message cancels the whole batch, so pairs collected from
						// earlier rows are dropped too.
						string validateMessage = CustomViewSelectionAndValidation((int)x.Row["DocEntry"], (int)x.Row["U_LineNum"]);
						if (!string.IsNullOrEmpty(validateMessage))
						{
							await MainWindow.GlobalWindow.ShowMessageDialog(string.Empty, validateMessage);
							return;
						}
						entriesList.Add(new Tuple<int, int>((int)x.Row["DocEntry"], (int)x.Row["U_LineNum"]));
					}
				}
				else
				{
					foreach (RscHistoryLineData row in addEntryWindow.TaskListView.SelectedItems)
					{
						entriesList.Add(new Tuple<int, int>(row.DocEntry, row.RscLine));
					}
				}

				foreach (var row in entriesList)
				{
					TimeRegistryEntry newEntry = new TimeRegistryEntry(row.Item1, row.Item2, Parent.EmplID, Parent);
					// Duplicates match on document entry and resource line, and the loop continues
					// after the notice.
					if (Parent.TimeEntries.Any(p => p.MorDocEntry == newEntry.MorDocEntry && p.ResourceLineNum == newEntry.ResourceLineNum))
					{
						await MainWindow.GlobalWindow.ShowMessageDialog($"MOR {row.Item1} - {row.Item2}", Translations.ThisEntryExiststonList);
					}
					else
					{
						if (newEntry.ActualInProgress == null)
							newEntry.ActualInProgress = "";
						if (SelectedEmployee == null)
						{
							// Awaiting each dispatched add keeps entries in selection order.
							await MainWindow.GlobalWindow.Dispatcher.BeginInvoke(
							DispatcherPriority.DataBind,
									new Action(() =>
									{
										Parent.TimeEntries.Add(newEntry);
									}));
						}
						else
						{
							// Another employee's task: an open time entry of that employee, as the single add makes it.
							CreateTempEntryWithUser(SelectedEmployee, row.Item2, newEntry.OperationSequence, new DocRepresentation { DocEntry = newEntry.MorDocEntry, DocNum = newEntry.MorDocNum });
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is not rethrown, and entries added before the failure stay on the
				// list.
				logger.Log(NLog.LogLevel.Fatal, ex.Message, ex);
			}
		}
	}
}
