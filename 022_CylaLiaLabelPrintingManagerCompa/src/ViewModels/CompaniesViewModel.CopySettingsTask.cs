/*
 * Copies settings rows from the selected company database into the database named by targetDB,
 * running the work as one started task plus chained continuations. The started task only connects
 * sapService to the target and fails if the service reports an error. The next continuation either
 * logs and shows those failures, or optionally clears the target, reads each table from both
 * databases through the company service's IDbService, and writes the differences through
 * sapService. Most tables only gain rows the target lacks, while request queries and template
 * definitions that differ are replaced by deleting the target row and re-adding the source row.
 * Template DocEntry codes differ between databases, so template rules and parameter mappings are
 * rewritten through TemplateCodeResolver, which is refilled from the target templates after they
 * are written.
 */
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.Core.Exceptions;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Manager.Companies.Models;
using CylaLia.LabelPrinting.Manager.Companies.Views;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
	public partial class CompaniesViewModel : BindableBase, INavigationAware, IInteractionRequestAware
	{
		/// <summary>
		/// Progress and errors reach the user as InfoPanelEvent messages, and an exception escaping
		/// the copy continuation is logged by a final fault-only continuation.
		/// </summary>
		private void CopySettingsTask(List<TransactionTypesBM> returned, string targetDB, bool deleteDataBeforeCopy = false)
		{
			if (returned == null)
			{
				returned = new List<TransactionTypesBM>();
			}

			// Connecting is the only work of the started task; a non-empty GetError after Connect
			// becomes an exception, so the task ends faulted and the continuation takes its error
			// branch instead of copying.
			var task = new Task(() =>
			{
				eventAggregator
					.GetEvent<InfoPanelEvent>()
					.Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ConnectingToSAP"), true);
				sapService.Connect(targetDB);
				if (!String.IsNullOrEmpty(sapService.GetError()))
					throw new CannotConnectToSAPException(sapService.GetError());
			});
			// Runs after the connection task whether it succeeded or failed; IsFaulted chooses
			// between reporting every inner exception and performing the copy.
			task.ContinueWith(res =>
			{
				if (res.IsFaulted)
				{
					foreach (var exception in res.Exception.InnerExceptions)
					{
						SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(
							exception, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorConnectingToSAP")
						));
						eventAggregator.GetEvent<InfoPanelEvent>().Publish(exception.Message, false);
					}
				}
				else
				{
					// Clearing runs before any read below, so the target lists read afterwards
					// already reflect what ClearAllObjects left.
					if (deleteDataBeforeCopy)
					{
						eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CleanDataSAP"),false);
						ClearAllObjects(targetDB);
					}

					//Objects to Update
					var templateDefinitionsToUpdate = new List<TemplatesDefinitionBM>();
					var templateDefinitionsToInsert = new List<TemplatesDefinitionBM>();
					var templateDefinitionsToDelete = new List<TemplatesDefinitionBM>();
					var templateRulesToInsert = new List<TemplateRulesBM>();
					var parameterMapperToInsert = new List<ParameterMapperBM>();
					var requestQueriesToInsert = new List<RequestQueriesBM>();
					var requestQueriesToUpdate = new List<RequestQueriesBM>();
					var requestQueriesToDelete = new List<RequestQueriesBM>();
					var eventTriggerQueriesToInsert = new List<EventTriggersBM>();
					var reportDocumentRulesToInsert = new List<ReportDocumentRulesBM>();
					var reportDocumentCustomRulesToInsert = new List<ReportDocumentCustomRulesBM>();
					var reportParameterMapperToInsert = new List<ReportParameterMapperBM>();
					var transactionTypesToInsert = new List<TransactionTypesBM>();
					
					// Every read in this continuation goes through this IDbService, while every
					// write goes through sapService, which was connected to targetDB by the
					// connection task.
					IDbService dbService = this.companyService.PassDbService();
					eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CopyDataSAP"), false);
					//----------------------------------------------

					//Source DB Access
					var sourceTransactionTypes =
						dbService.GetObjects<TransactionTypesTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
					var sourceQueryTemplates =
						dbService.GetObjects<TemplatesDefinitionTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
					var sourceRequestQueries =
						dbService.GetObjects<RequestQueriesTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });


					//Target DB Access
					var transactionTypes =
						dbService.GetObjects<TransactionTypesTR>(new DbParameters() { DatabaseName = targetDB });
					var queryTemplates =
						dbService.GetObjects<TemplatesDefinitionTR>(new DbParameters() { DatabaseName = targetDB });
					var requestQueries =
						dbService.GetObjects<RequestQueriesTR>(new DbParameters() { DatabaseName = targetDB });
					// Each table is read once from Selected.CompanyDatabase and once from targetDB
					// before any write, so the loops below compare against the target as it stood
					// before this copy, except where a list is read again later.
					var eventTriggers = dbService.GetObjects<EventTriggersTR>(new DbParameters()
						{ DatabaseName = Selected.CompanyDatabase });
					var eventTriggersTo =
						dbService.GetObjects<EventTriggersTR>(new DbParameters() { DatabaseName = targetDB });
					var sourceReportDocumentRules = dbService.GetObjects<ReportDocumentRulesTR>(new DbParameters()
						{ DatabaseName = Selected.CompanyDatabase });
					var targetReportDocumentRules =
						dbService.GetObjects<ReportDocumentRulesTR>(new DbParameters() { DatabaseName = targetDB });
					var sourceReportDocumentCustomRules = dbService.GetObjects<ReportDocumentCustomRulesTR>(
						new DbParameters() { DatabaseName = Selected.CompanyDatabase });
					var targetReportDocumentCustomRules =
						dbService.GetObjects<ReportDocumentCustomRulesTR>(new DbParameters()
							{ DatabaseName = targetDB });
					var sourceReportParameterMapper = dbService.GetObjects<ReportParameterMapperTR>(
						new DbParameters() { DatabaseName = Selected.CompanyDatabase });
					var targetReportParameterMapper =
						dbService.GetObjects<ReportParameterMapperTR>(new DbParameters()
							{ DatabaseName = targetDB });
					var sourceTransactionTypeMapper = dbService.GetObjects<TransactionTypesTR>(new DbParameters()
						{ DatabaseName = Selected.CompanyDatabase });
					var targetTransactionTypeMapper = dbService.GetObjects<TransactionTypesTR>(new DbParameters()
						{ DatabaseName = targetDB });
					//--------------------------------------
					foreach (var sourceRequestQuerie in sourceRequestQueries)
					{
						// Request queries are matched on U_TransactionType alone; if several
						// target rows share a value, only the first is compared.
						var sourceRequestQueryExist = requestQueries.FirstOrDefault(c =>
							c.U_TransactionType == sourceRequestQuerie.U_TransactionType);

						if (sourceRequestQueryExist == null)
						{
							sourceRequestQuerie.ObjectState = TRStateEnumeration.NewInstance;
							requestQueriesToInsert.Add(new RequestQueriesBM(sapService.PassDbService(), sourceRequestQuerie));
						}
						else if (!sourceRequestQueryExist.Equals(sourceRequestQuerie))
						{
							// A matched row whose Equals check fails counts as an update: the
							// source row is queued to be added and the matched target row is
							// queued for deletion.
							sourceRequestQuerie.ObjectState = TRStateEnumeration.NewInstance;
							requestQueriesToUpdate.Add(new RequestQueriesBM(sapService.PassDbService(), sourceRequestQuerie));

							sourceRequestQueryExist.ObjectState = TRStateEnumeration.ReaderFromSource;
							requestQueriesToDelete.Add(new RequestQueriesBM(sapService.PassDbService(), sourceRequestQueryExist));
						}
					}

					// Writes run as inserts, then deletes, then updates, so a replaced target row
					// is removed before its source version is added and the two never sit in the
					// target together.
					sapService.CopyDataAdd<RequestQueriesBM, RequestQueriesTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						requestQueriesToInsert);
					sapService.DeleteData<RequestQueriesBM, RequestQueriesTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						requestQueriesToDelete);
					sapService.CopyDataAdd<RequestQueriesBM, RequestQueriesTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						requestQueriesToUpdate);

					// Only event triggers with no target row of the same U_ObjectType are copied;
					// an existing target trigger is left unchanged even if it differs from the
					// source.
					foreach (var eventTrigger in eventTriggers)
					{
						var eventTriggerExistInTarget = eventTriggersTo.FirstOrDefault(c =>
							c.U_ObjectType == eventTrigger.U_ObjectType);

						if (eventTriggerExistInTarget == null)
						{
							eventTrigger.ObjectState = TRStateEnumeration.NewInstance;
							// A missing print layout is written as "NoAction" rather than null.
							if (eventTrigger.U_PrintLayout == null)
								eventTrigger.U_PrintLayout =
									"NoAction";
							eventTriggerQueriesToInsert.Add(new EventTriggersBM(sapService.PassDbService(), eventTrigger));
						}
					}

					sapService.CopyDataAdd<EventTriggersBM, EventTriggersTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						eventTriggerQueriesToInsert);


					foreach (var sourceTransactionType in sourceTransactionTypeMapper)
					{
						// Transaction types are matched on U_Name, and only missing ones are
						// inserted.
						var targetTransactionType = targetTransactionTypeMapper.FirstOrDefault(c =>
							c.U_Name == sourceTransactionType.U_Name);

						if (targetTransactionType == null)
						{
							sourceTransactionType.ObjectState = TRStateEnumeration.NewInstance;
							transactionTypesToInsert.Add(
								new TransactionTypesBM(sapService.PassDbService(), sourceTransactionType));
						}
					}

					sapService.CopyDataAdd<TransactionTypesBM, TransactionTypesTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						transactionTypesToInsert);

					foreach (var reportDocRule in sourceReportDocumentRules)
					{
						// Document rules are matched on U_RuleName with exact string equality,
						// unlike the case-insensitive match used for custom rules below.
						var existingDocRule =
							targetReportDocumentRules.FirstOrDefault(c => c.U_RuleName == reportDocRule.U_RuleName);

						if (existingDocRule == null)
						{
							reportDocRule.ObjectState = TRStateEnumeration.NewInstance;
							reportDocumentRulesToInsert.Add(new ReportDocumentRulesBM(sapService.PassDbService(), reportDocRule));
						}
					}

					sapService.CopyDataAdd<ReportDocumentRulesBM, ReportDocumentRulesTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						reportDocumentRulesToInsert);

					foreach (var reportParam in sourceReportParameterMapper)
					{
						// A report parameter counts as present only when both U_DocCode and
						// U_ParameterName match the same target row.
						var existingReportParam =
							targetReportParameterMapper.FirstOrDefault(c =>
								c.U_DocCode == reportParam.U_DocCode && c.U_ParameterName == reportParam.U_ParameterName);

						if (existingReportParam == null)
						{
							reportParam.ObjectState = TRStateEnumeration.NewInstance;
							reportParameterMapperToInsert.Add(
								new ReportParameterMapperBM(sapService.PassDbService(), reportParam));
						}
					}

					sapService.CopyDataAdd<ReportParameterMapperBM, ReportParameterMapperTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						reportParameterMapperToInsert);
					// Read again after the document rules were written, so rules copied in this
					// run are present with their target DocEntry values for the custom-rule
					// remapping below.
					targetReportDocumentRules =
						dbService.GetObjects<ReportDocumentRulesTR>(new DbParameters() { DatabaseName = targetDB });

					foreach (var reportCustomRule in sourceReportDocumentCustomRules)
					{
						// Custom rules are matched by name ignoring case under the current
						// culture.
						var existingReportCustomRule =
							targetReportDocumentCustomRules.FirstOrDefault(c =>
								c.U_RuleName.Equals(reportCustomRule.U_RuleName, StringComparison.CurrentCultureIgnoreCase));

						if (existingReportCustomRule == null)
						{
							// U_ReportCode holds the source rule's DocEntry as text; for example a
							// custom rule with "5" points at source rule "Shipping" with DocEntry
							// 5, and if the target's "Shipping" has DocEntry 12 the code is
							// rewritten to "12".
							var docrule =
								sourceReportDocumentRules.FirstOrDefault(k => (k.DocEntry.ToString() == reportCustomRule.U_ReportCode));
							// A custom rule whose source rule cannot be found, or whose rule name
							// has no match in the target, is skipped without any message.
							if (docrule != null)
							{
								var targetReportRuleCode =
									targetReportDocumentRules.FirstOrDefault(k =>
										k.U_RuleName.Equals(docrule.U_RuleName, StringComparison.InvariantCultureIgnoreCase));
								if (targetReportRuleCode != null)
								{
									reportCustomRule.U_ReportCode =
										targetReportRuleCode.DocEntry.ToString();
									reportCustomRule.ObjectState = TRStateEnumeration.NewInstance;
									reportDocumentCustomRulesToInsert.Add(
										new ReportDocumentCustomRulesBM(sapService.PassDbService(), reportCustomRule));
								}
							}
						}
					}
					sapService.CopyDataAdd<ReportDocumentCustomRulesBM, ReportDocumentCustomRulesTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						reportDocumentCustomRulesToInsert);

					//QueryTemplates

					foreach (var sourceQueryTemplate in sourceQueryTemplates)
					{
						// Templates are matched on U_Name and follow the same insert,
						// replace-by-delete-and-add pattern as request queries.
						var targetQueryTemplate =
							queryTemplates.FirstOrDefault(c => c.U_Name == sourceQueryTemplate.U_Name);

						if (targetQueryTemplate == null)
						{
							sourceQueryTemplate.ObjectState = TRStateEnumeration.NewInstance;
							templateDefinitionsToInsert.Add(new TemplatesDefinitionBM(sapService.PassDbService(),sourceQueryTemplate));
						}
						else if (!targetQueryTemplate.Equals(sourceQueryTemplate))
						{
							sourceQueryTemplate.ObjectState = TRStateEnumeration.NewInstance;
							templateDefinitionsToUpdate.Add(new TemplatesDefinitionBM(sapService.PassDbService(), sourceQueryTemplate));

							targetQueryTemplate.ObjectState = TRStateEnumeration.ReaderFromSource;
							templateDefinitionsToDelete.Add(new TemplatesDefinitionBM(sapService.PassDbService(), targetQueryTemplate));
						}
					}

					// Same order as for request queries: inserts, deletes, then the re-added
					// changed rows.
					sapService.CopyDataAdd<TemplatesDefinitionBM, TemplatesDefinitionTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						templateDefinitionsToInsert);
					sapService.DeleteData<TemplatesDefinitionBM, TemplatesDefinitionTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						templateDefinitionsToDelete);
					sapService.CopyDataAdd<TemplatesDefinitionBM, TemplatesDefinitionTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
						templateDefinitionsToUpdate);

					// Read again after the template writes so that templates inserted or replaced
					// in this run show their target DocEntry values for the mapping below.
					queryTemplates =
						dbService.GetObjects<TemplatesDefinitionTR>(new DbParameters() { DatabaseName = targetDB });
					// Mappings of an earlier copy must not resolve codes for this one.
					TemplateCodeResolver.CodeResovlerList.Clear();

					foreach (var sourceTemplate in sourceQueryTemplates)
					{
						// When no target template has this name, FirstOrDefault on the int
						// sequence gives 0 as the target code.
						int targetCode = queryTemplates.Where(d => d.U_Name == sourceTemplate.U_Name).Select(r => r.DocEntry)
							.FirstOrDefault();
						// One entry per source template pairs its source DocEntry with the target
						// DocEntry of the same name; for example source "Pallet" with DocEntry 3
						// and target DocEntry 8 yields the pair 3 and 8.
						TemplateCodeResolver.CodeResovlerList.Add(new ObjectTypeCodeResolver()
						{
							TemplateName = sourceTemplate.U_Name, TemplateSourceCode = sourceTemplate.DocEntry,
							TemplateTargetCode = targetCode
						});
					}

					//TemplateRules
					var sourceTemplateRules = dbService.GetObjects<TemplateRulesTR>(new DbParameters() { DatabaseName = targetDB });
					var sourceParameterMapper = dbService.GetObjects<ParameterMapperTR>(new DbParameters() { DatabaseName = targetDB });

					// The rows iterated below come from Selected.CompanyDatabase and are checked
					// against the rule and mapper rows already read from targetDB.
					var targetTemplateRules = dbService.GetObjects<TemplateRulesTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
					var targetParameterMapper = dbService.GetObjects<ParameterMapperTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });

					foreach (var targetRule in targetTemplateRules)
					{
						// A source rule is copied unless a target rule has the same requester,
						// transaction type and the template code found through
						// TemplateCodeResolver for the source rule's code.
						if (!sourceTemplateRules.Any(c =>
							c.U_Requester == targetRule.U_Requester &&
							c.U_TransactionType == targetRule.U_TransactionType &&
							c.U_TemplateCode == TemplateCodeResolver[targetRule.U_TemplateCode]))
						{
							targetRule.ObjectState = TRStateEnumeration.NewInstance;
							// The code is overwritten only after the Any check, which therefore
							// looked up the original source code.
							targetRule.U_TemplateCode = TemplateCodeResolver[targetRule.U_TemplateCode];
							// Null branch, unit of measure and warehouse values are written as
							// empty strings.
							if (targetRule.U_Branch == null)
								targetRule.U_Branch = "";
							if (targetRule.U_UoM == null)
								targetRule.U_UoM = "";
							if (targetRule.U_WhsCode == null)
								targetRule.U_WhsCode = "";
							templateRulesToInsert.Add(new TemplateRulesBM(sapService.PassDbService(),targetRule));
						}
					}

					foreach (var targetParameter in targetParameterMapper)
					{
						// Parameter mappings are matched on U_ParameterName together with the
						// template code looked up through TemplateCodeResolver, then rewritten
						// with that code before insertion.
						if (!sourceParameterMapper.Any(c =>
							c.U_ParameterName == targetParameter.U_ParameterName &&
							c.U_TemplateCode == TemplateCodeResolver[targetParameter.U_TemplateCode]))
						{
							targetParameter.ObjectState = TRStateEnumeration.NewInstance;
							targetParameter.U_TemplateCode = TemplateCodeResolver[targetParameter.U_TemplateCode];
							parameterMapperToInsert.Add(new ParameterMapperBM(sapService.PassDbService(), targetParameter));
						}
					}

					// Only these last two writes are wrapped here; the success message is
					// published only when both complete, and exceptions from earlier steps are not
					// caught here but fault the continuation.
					try
					{
						sapService.CopyDataAdd<ParameterMapperBM, ParameterMapperTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
							parameterMapperToInsert);
						sapService.CopyDataAdd<TemplateRulesBM, TemplateRulesTR>(sapService.PassDbService() as SapDbConnection, Selected.CompanyDatabase, targetDB,
							templateRulesToInsert);
						eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CopyingSuccess"),false);
					}
					catch (Exception e)
					{
						// The error message is posted through synchronizationContext, so the
						// publish runs on that context instead of on the continuation's thread.
						synchronizationContext.Post(new SendOrPostCallback((object s) =>
						{
							eventAggregator.GetEvent<InfoPanelEvent>().Publish($"{SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorHasOccurred")} {e.Message}", false);
						}), null);
					}

				}
			}).ContinueWith(fault =>
			{
				// Runs only when the copy continuation throws (OnlyOnFaulted), for example from a
				// read or write outside the try block; each inner exception is logged and then
				// posted to the info panel through synchronizationContext.
				foreach (var exception in fault.Exception.InnerExceptions)
				{
					SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(
						exception, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorHasOccurred")
					));
					synchronizationContext.Post(new SendOrPostCallback((object s) =>
					{
						eventAggregator.GetEvent<InfoPanelEvent>().Publish($"{SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorHasOccurred")} {exception.Message}", false);
					}), null);
				}
			}, TaskContinuationOptions.OnlyOnFaulted);
			task.Start();
			// Wait blocks only until the connection task ends, not its continuations, so the copy
			// may still be running when this method returns; if connecting failed, Wait also
			// throws an AggregateException to the caller.
			task.Wait();
		}
	}
}
