/*
 * Customizes workflow definitions that are loaded from XML. Extra header entries from per-workflow
 * business object files are added to the bound business item, and per-workflow workflow files
 * splice steps, items and actions into the workflow. The XML serializers are cached in
 * RootWorkItem.Items under fixed keys and reused across calls. LoadCustomization applies the
 * business object customization before the workflow customization. Further helpers change a loaded
 * workflow in place: one prepends a series step and sets EnableEditSeries, one redirects a scanner
 * action, and one swaps the positions of two buttons.
 */
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.Workflows;
using NLog;
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace CylaLia.Base.Tools.Workflows
{
	public class WorkflowTools
	{
		/// <summary>
		/// Backing instance for Manager, created on the first read; every later read returns the
		/// same object.
		/// </summary>
		private static WorkflowTools _manager { get; set; }

		public static WorkflowTools Manager
		{
			get
			{
				if (_manager == null)
				{
					_manager = new WorkflowTools();
				}

				return _manager;
			}
		}

		public XmlSerializer WorkflowSerializer
		{
			get
			{
				// Looks up a cached serializer by key and builds and stores one only when none is
				// registered yet.
				XmlSerializer xs = RootWorkItem.Items.Get<XmlSerializer>("WorkflowSerializer");
				if (xs == null)
				{
					xs = new XmlSerializer(typeof(Workflow));
					RootWorkItem.Items.Add(xs, "WorkflowSerializer");
				}
				return xs;
			}
		}

		private XmlSerializer BusinessObjectSerializer
		{
			get
			{
				// Same caching pattern as WorkflowSerializer, under its own key and for
				// BusinessObject.
				XmlSerializer xs = RootWorkItem.Items.Get<XmlSerializer>("BusinessObjectSerializer");
				if (xs == null)
				{
					xs = new XmlSerializer(typeof(BusinessObject));
					RootWorkItem.Items.Add(xs, "BusinessObjectSerializer");
				}
				return xs;
			}
		}

		public void LoadCustomization(Workflow w)
		{
			// Load BO customization
			LoadBusinessObjectCustomization(w);

			// Load Workflow customization
			LoadWorkflowCustomization(w);
		}

		/// <summary>
		/// EnableEditSeries becomes false only when the flag is set and a DocSeries step was
		/// actually prepended. Because of the short-circuit, the workflow's steps are modified only
		/// when setDocumentSeriesOnFirstScreen is true.
		/// </summary>
		public void SetSeriesDocumentSetting(WMSConnection conn, Workflow workflow, bool setDocumentSeriesOnFirstScreen)
		{     
			if (setDocumentSeriesOnFirstScreen && PreparingSeriesStepOnWorkflow(workflow))
			{
				((CylaLia.WebAPI.Model.BusinessItem.Base.BusinessItemBase)workflow.DataBinding.Object).Header["EnableEditSeries"] = false;
			}
			else
			{
				((CylaLia.WebAPI.Model.BusinessItem.Base.BusinessItemBase)workflow.DataBinding.Object).Header["EnableEditSeries"] = true;
			}	
		}

		private bool PreparingSeriesStepOnWorkflow(Workflow workflow)
		{
			Workflow definition;
			// The series definition file is read and deserialized again on every call.
			using (XmlReader reader = XmlReader.Create(Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10, ""), "Common/ListSeriesDocument.xml")))
			{
				definition = (Workflow)WorkflowSerializer.Deserialize(reader);
			}

			var steps = workflow.Steps.ToList<Step>();
			// The step name is matched case-sensitively here, unlike the case-insensitive matching
			// used elsewhere in this class.
			var seriesListStep = definition.Steps.FirstOrDefault(prp => prp.Name.Equals("DocSeries"));

			if (seriesListStep != null)
			{
				//First position in workflow steps
				steps.Insert(0, seriesListStep);
				workflow.Steps = steps.ToArray();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Merges the customization files in three passes: steps anchored with BeforeStep, then
		/// steps anchored with AfterStep, then unanchored steps that merge into existing steps of
		/// the same name. Each anchor is looked up in the list as already modified, so later
		/// inserts can anchor on steps added earlier.
		/// </summary>
		private void LoadWorkflowCustomization(Workflow w)
		{
			string dir = Path.Combine(CylaLia.Tools.FileTools.GetApplicationDirectory(), "Workflows\\Customization");
			if (Directory.Exists(dir))
			{
				// The search pattern is the workflow Uid plus ".xml", so only a file with that
				// name is matched.
				string[] files = Directory.GetFiles(dir, String.Format("{0}.xml", w.Uid));
				foreach (string file in files)
				{
					using (StreamReader reader = new StreamReader(file))
					{
						Workflow customized = (Workflow)WorkflowSerializer.Deserialize(reader);
						if (customized != null)
						{
							// The work is done on a copy, and w.Steps is replaced only after all
							// three passes have finished.
							List<Step> cloneSteps = new List<Step>(w.Steps);

							foreach (Step customizedStep in customized.Steps.Where(st => !string.IsNullOrEmpty(st.BeforeStep)))
							{
								int index = cloneSteps.FindIndex((Step sstt) => sstt.Name.Equals(customizedStep.BeforeStep, StringComparison.InvariantCultureIgnoreCase));

								// A missing anchor appends the step. Example: with [A,B,C], a step
								// X with BeforeStep "B" gives [A,X,B,C], and a BeforeStep "Z"
								// gives [A,B,C,X].
								cloneSteps.Insert(index < 0 ? cloneSteps.Count : index, customizedStep);
							}

							foreach (Step customizedStep in customized.Steps.Where(st => !string.IsNullOrEmpty(st.AfterStep)))
							{
								int index = cloneSteps.FindIndex((Step sstt) => sstt.Name.Equals(customizedStep.AfterStep, StringComparison.InvariantCultureIgnoreCase));

								// With [A,B,C], a step Y with AfterStep "A" is inserted at index
								// 1, giving [A,Y,B,C].
								cloneSteps.Insert(index < 0 ? cloneSteps.Count : index + 1, customizedStep);
							}

							foreach (Step customizedStep in customized.Steps.Where(st => string.IsNullOrEmpty(st.BeforeStep) && string.IsNullOrEmpty(st.AfterStep)))
							{
								Step step = cloneSteps.FirstOrDefault(s => s.Name.Equals(customizedStep.Name, StringComparison.InvariantCultureIgnoreCase));
								// An unanchored step whose name matches no existing step is
								// silently dropped.
								if (step != null)
								{
									foreach (CylaLia.WebAPI.Model.UI.AppDescription.Item item in customizedStep.Items)
									{
										CylaLia.WebAPI.Model.UI.AppDescription.Item origin = step.Items.FirstOrDefault(it => it.Uid.Equals(item.Uid, StringComparison.InvariantCultureIgnoreCase));
										// An item with a new Uid is appended as a whole. For an
										// item with a known Uid, only its actions are merged, and
										// its other properties are ignored.
										if (origin == null)
										{
											List<CylaLia.WebAPI.Model.UI.AppDescription.Item> orig = new List<WebAPI.Model.UI.AppDescription.Item>(step.Items);
											orig.Add(item);
											step.Items = orig.ToArray();
										}
										else if (item.Specyfic != null && item.Specyfic.Actions != null)
										{
											List<WebAPI.Model.UI.AppDescription.ActionDescription> actions = new List<WebAPI.Model.UI.AppDescription.ActionDescription>(origin.Specyfic.Actions);
											foreach (WebAPI.Model.UI.AppDescription.ActionDescription action in item.Specyfic.Actions)
											{
												// An action with no anchor is appended. When both
												// BeforId and AfterId are set, BeforId wins.
												if (String.IsNullOrEmpty(action.AfterId) && String.IsNullOrEmpty(action.BeforId))
												{
													actions.Add(action);
												}
												else if (!String.IsNullOrEmpty(action.BeforId))
												{
													int index = actions.FindIndex(a => a.Id.Equals(action.BeforId, StringComparison.InvariantCultureIgnoreCase));
													// A missing anchor id appends the action instead of
													// inserting it.
													if (index < 0)
													{
														actions.Add(action);
													}
													else
													{
														actions.Insert(index, action);
													}
												}
												else if (!String.IsNullOrEmpty(action.AfterId))
												{
													int index = actions.FindIndex(a => a.Id.Equals(action.AfterId, StringComparison.InvariantCultureIgnoreCase));
													// An anchor that is the last action also appends,
													// which gives the same result as inserting at the
													// end. Example: with [a,b], AfterId "b" gives index
													// 1, and since 2 > 1 the action is added, giving
													// [a,b,x].
													if (index < 0 || index + 1 > actions.Count - 1)
													{
														actions.Add(action);
													}
													else
													{
														actions.Insert(index + 1, action);
													}
												}

											}

											origin.Specyfic.Actions = actions.ToArray();
										}
									}
								}
							}

							w.Steps = cloneSteps.ToArray();

							// Scanner actions follow the same anchor rules as item actions. A null
							// list on the workflow is treated as empty, and the list is left
							// untouched when the customization defines no scanner actions.
							if (customized.ScannerActions != null)
							{
								List<WebAPI.Model.UI.AppDescription.ActionDescription> scannerActions = new List<WebAPI.Model.UI.AppDescription.ActionDescription>();
								if (w.ScannerActions != null)
								{
									scannerActions.AddRange(w.ScannerActions);
								}

								foreach (WebAPI.Model.UI.AppDescription.ActionDescription action in customized.ScannerActions)
								{
									if (String.IsNullOrEmpty(action.AfterId) && String.IsNullOrEmpty(action.BeforId))
									{
										scannerActions.Add(action);
									}
									else if (!String.IsNullOrEmpty(action.BeforId))
									{
										int index = scannerActions.FindIndex(a => a.Id.Equals(action.BeforId, StringComparison.InvariantCultureIgnoreCase));
										if (index < 0)
										{
											scannerActions.Add(action);
										}
										else
										{
											scannerActions.Insert(index, action);
										}
									}
									else if (!String.IsNullOrEmpty(action.AfterId))
									{
										int index = scannerActions.FindIndex(a => a.Id.Equals(action.AfterId, StringComparison.InvariantCultureIgnoreCase));
										if (index < 0 || index + 1 > scannerActions.Count - 1)
										{
											scannerActions.Add(action);
										}
										else
										{
											scannerActions.Insert(index + 1, action);
										}
									}
								}

								w.ScannerActions = scannerActions.ToArray();
							}
						}
					}
				}
			}
		}

		private void LoadBusinessObjectCustomization(Workflow w)
		{
			// Looks in BusinessObjects\Customization for a file named after the workflow Uid.
			string dir = Path.Combine(CylaLia.Tools.FileTools.GetApplicationDirectory(), "BusinessObjects\\Customization");
			if (Directory.Exists(dir))
			{
				string[] files = Directory.GetFiles(dir, String.Format("{0}.xml", w.Uid));
				foreach (string file in files)
				{
					using (StreamReader reader = new StreamReader(file))
					{
						BusinessObject customized = (BusinessObject)BusinessObjectSerializer.Deserialize(reader);
						if (customized != null)
						{
							// The customized object is wrapped in a BusinessItem so that its
							// Header entries can be appended to the header of the workflow's bound
							// object.
							CylaLia.WebAPI.Model.BusinessItem.BusinessItem bi = new CylaLia.WebAPI.Model.BusinessItem.BusinessItem(customized);
							((CylaLia.WebAPI.Model.BusinessItem.Base.BusinessItemBase)w.DataBinding.Object).Header.AddRange(((CylaLia.WebAPI.Model.BusinessItem.Base.BusinessItemBase)bi).Header);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns quietly on a null workflow or an empty scanner action list.
		/// </summary>
		public void ChangeSalesOrderScannerAction(Workflow w)
		{
			if (w == null)
			{
				return;
			}

			if (w.ScannerActions == null || w.ScannerActions.Count() == 0)
			{
				return;
			}

			// Only the first action with the name SalesOrder and OnEvent "99" is redirected.
			var action = w.ScannerActions.Where(x => x.Name.Equals("SalesOrder", StringComparison.InvariantCultureIgnoreCase) 
			&& x.OnEvent.Equals("99", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();

			if (action != null)
			{
				action.Return = "Workflow.SelectItemsByScanner";
			}
		}

		public void ReplaceDraftAndSaveButtons(Workflow w)
		{
			// Swaps the positions of the save and draft buttons in the IssueRemarks step. The
			// workflow is left unchanged if the step or either button of Type 7 is missing.
			var step= w.Steps.Where(s => s.Name.Equals("IssueRemarks", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
			if (step == null)
			{
				return;
			}

			var saveButton = step.Items.Where(i => i.Uid.Equals("btnSave", StringComparison.InvariantCultureIgnoreCase) &&  i.Type == 7).FirstOrDefault();
			var draftButton = step.Items.Where(i => i.Uid.Equals("btnReturnSaveDraft", StringComparison.InvariantCultureIgnoreCase) && i.Type == 7).FirstOrDefault();

			if (saveButton == null || draftButton == null) {
				return;
			}

			// Top and Left are swapped together, so calling this method twice restores the
			// original layout.
			var tempTop= saveButton.Top;
			var tempLeft = saveButton.Left;

			saveButton.Top = draftButton.Top;
			saveButton.Left= draftButton.Left;

			draftButton.Top = tempTop;
			draftButton.Left = tempLeft;
		}
	}
}
