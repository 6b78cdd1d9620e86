/*
 * Copies label-printing configuration from the selected company's database to the target database
 * (targetDB) after a connection to the target has been tried. One continuation reads every source
 * and target table through the company service's db service. It then writes the differences
 * through sapService in a fixed order: request queries, event triggers, transaction types, report
 * rules, report parameter mappers, custom report rules, templates, and finally template rules and
 * parameter mappers. The order matters because custom report rules, template rules and parameter
 * mappers are rewritten to point at DocEntry values that exist in the target only after their
 * parents are inserted and re-read. Progress and errors go out as InfoPanelEvent messages and to
 * the printing service log.
 */
#region usings

using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services.DbServices;
using CylaLia.LabelPrinting.Core;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Profile;
using CylaLia.LabelPrinting.Core.Services.Connections;
using CylaLia.LabelPrinting.Manager.Companies.Models;
using CylaLia.LabelPrinting.Manager.Infrastructure;
using CylaLia.LabelPrinting.Manager.Services;
using MahApps.Metro.Controls.Dialogs;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

#endregion usings

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    public partial class CompaniesViewModel : Microsoft.Practices.Prism.Mvvm.BindableBase, INavigationAware, IInteractionRequestAware
    {
        #region Private Methods

        /// <summary>
        /// Returns as soon as the continuations are set up. Selected, targetDB and
        /// deleteDataBeforeCopy are read when the continuation runs, not when CopyData is called,
        /// so changing them in between changes what gets copied.
        /// </summary>
        private void CopyData()
        {
            // The continuation below only runs once the target connection has settled.
            ICerberusResponse result = companyService.AsyncTryConnect(out connectionToTargetSemaphoreSlim, targetDB, false);
            // This first continuation does the whole copy. The second one, chained after it with
            // OnlyOnFaulted, receives anything thrown here outside the inner try.
            result.ContinueWith((res) =>

            {
                // A faulted connection attempt ends the work here. Each inner exception is logged
                // with the ErrorConnectingToSAP message and shown in the info panel, and no table
                // is read or written.
                if (res.IsFaulted)
                {
                    foreach (Exception exception in res.Exception.InnerExceptions)
                    {
                        SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(exception, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorConnectingToSAP")));
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(exception.Message, false);
                    }
                }
                else
                {
                    // Clearing happens before any target table is read, so every comparison below
                    // runs against the cleared target.
                    if (deleteDataBeforeCopy)
                    {
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CleanDataSAP"), false);
                        ClearAllObjects(targetDB);
                    }
                    // There is one batch per table and action. Each batch is passed to sapService
                    // in a single call once its loop has finished.
                    List<TemplatesDefinitionBM> templateToAdd = new List<TemplatesDefinitionBM>();
                    List<TemplatesDefinitionBM> templatesToUpdate = new List<TemplatesDefinitionBM>();
                    List<TemplatesDefinitionBM> templatesToDelete = new List<TemplatesDefinitionBM>();
                    List<TemplateRulesBM> templateRulesToAdd = new List<TemplateRulesBM>();
                    List<ParameterMapperBM> parametersMapperToAdd = new List<ParameterMapperBM>();
                    List<RequestQueriesBM> requestQueriesBMToAdd = new List<RequestQueriesBM>();
                    List<RequestQueriesBM> requestQueriesBMToUpdate = new List<RequestQueriesBM>();
                    List<RequestQueriesBM> requestQueriesBMToDelete = new List<RequestQueriesBM>();
                    List<EventTriggersBM> eventTriggersBMsToAdd = new List<EventTriggersBM>();
                    List<ReportDocumentRulesBM> reportDocumentRulesBMsToAdd = new List<ReportDocumentRulesBM>();
                    List<ReportDocumentCustomRulesBM> reportDocumentCustomRulesBMsToAdd = new List<ReportDocumentCustomRulesBM>();
                    List<ReportParameterMapperBM> reportParameterMappersToAdd = new List<ReportParameterMapperBM>();
                    List<TransactionTypesBM> transactionTypesBMsToAdd = new List<TransactionTypesBM>();
                    // All reads go through this service, while every write goes through
                    // sapService. Source and target reads differ only in DatabaseName.
                    IDbService suppDb = companyService.PassDbService();

                    eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CopyDataSAP"), false);

                    // These snapshots are all taken before the first write. Later loops therefore
                    // compare against the target as it was at this point, except where a table is
                    // deliberately re-read further down.
                    IList<TransactionTypesTR> sourceTransactionTypes = suppDb.GetObjects<TransactionTypesTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
                    IList<TemplatesDefinitionTR> sourceTemplates = suppDb.GetObjects<TemplatesDefinitionTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
                    IList<RequestQueriesTR> sourceRequestQueries = suppDb.GetObjects<RequestQueriesTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
                    IList<TransactionTypesTR> targetTransactionTypes = suppDb.GetObjects<TransactionTypesTR>(new DbParameters() { DatabaseName = targetDB });
                    IList<TemplatesDefinitionTR> targetTemplates = suppDb.GetObjects<TemplatesDefinitionTR>(new DbParameters() { DatabaseName = targetDB });
                    IList<RequestQueriesTR> targetRequestQueries = suppDb.GetObjects<RequestQueriesTR>(new DbParameters() { DatabaseName = targetDB });
                    IList<EventTriggersTR> sourceTriggers = suppDb.GetObjects<EventTriggersTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
                    IList<EventTriggersTR> targetTriggers = suppDb.GetObjects<EventTriggersTR>(new DbParameters() { DatabaseName = targetDB });
                    IList<ReportDocumentRulesTR> sourceReportDocumentRules = suppDb.GetObjects<ReportDocumentRulesTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
                    IList<ReportDocumentRulesTR> targetReportDocumentRules = suppDb.GetObjects<ReportDocumentRulesTR>(new DbParameters() { DatabaseName = targetDB });
                    IList<ReportDocumentCustomRulesTR> sourceReportDocumentCustomRules = suppDb.GetObjects<ReportDocumentCustomRulesTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
                    IList<ReportDocumentCustomRulesTR> targetReportDocumentCustomRules = suppDb.GetObjects<ReportDocumentCustomRulesTR>(new DbParameters() { DatabaseName = targetDB });
                    IList<ReportParameterMapperTR> sourceReportParameterMappers = suppDb.GetObjects<ReportParameterMapperTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
                    IList<ReportParameterMapperTR> targetReportParameterMappers = suppDb.GetObjects<ReportParameterMapperTR>(new DbParameters() { DatabaseName = targetDB });


                    IList<TransactionTypesTR> sourceTransactionTypesForCompare = suppDb.GetObjects<TransactionTypesTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
                    IList<TransactionTypesTR> targetTransactionTypesForCompare = suppDb.GetObjects<TransactionTypesTR>(new DbParameters() { DatabaseName = targetDB });


                    // Request queries are matched on U_TransactionType. A missing one is added.
                    // One that exists but is not Equal to the source is replaced, and an Equal one
                    // is left alone.
                    foreach (RequestQueriesTR sourceRQ in sourceRequestQueries)
                    {
                        RequestQueriesTR existingRequestQuery = targetRequestQueries.FirstOrDefault(c => c.U_TransactionType == sourceRQ.U_TransactionType);

                        if (existingRequestQuery == null)
                        {
                            sourceRQ.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            requestQueriesBMToAdd.Add(new RequestQueriesBM(sapService.PassDbService(), sourceRQ));
                            continue;
                        }
                        if (!existingRequestQuery.Equals(sourceRQ))
                        {
                            // The source row is marked NewInstance so it is inserted as a new row.
                            // The old target row is flagged ReaderFromSource and goes into the
                            // delete batch.
                            sourceRQ.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            requestQueriesBMToUpdate.Add(new RequestQueriesBM(sapService.PassDbService(), sourceRQ));
                            existingRequestQuery.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                            requestQueriesBMToDelete.Add(new RequestQueriesBM(sapService.PassDbService(), existingRequestQuery));
                            continue;
                        }
                    }
                    // The delete batch runs before the update batch, so a replaced query leaves
                    // the target before its new version is inserted.
                    sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, requestQueriesBMToAdd);
                    sapService.DeleteData((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, requestQueriesBMToDelete);
                    sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, requestQueriesBMToUpdate);

                    // Triggers are matched on U_ObjectType and added only when missing. Existing
                    // target triggers are never changed.
                    foreach (EventTriggersTR sourceTrigger in sourceTriggers)
                    {
                        EventTriggersTR existingTrigger = targetTriggers.FirstOrDefault(c => c.U_ObjectType == sourceTrigger.U_ObjectType);
                        if (existingTrigger == null)
                        {
                            sourceTrigger.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            // A null print layout is stored as "NoAction" so the inserted row
                            // carries a value.
                            if (sourceTrigger.U_PrintLayout == null)
                            {
                                sourceTrigger.U_PrintLayout = "NoAction";
                            }
                            eventTriggersBMsToAdd.Add(new EventTriggersBM(sapService.PassDbService(), sourceTrigger));
                        }
                    }
                    sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, eventTriggersBMsToAdd);

                    // Transaction types match on U_Name. Like the report rules and parameter
                    // mappers below, they are only added, never updated.
                    foreach (TransactionTypesTR sourceTransactionType in sourceTransactionTypes)
                    {
                        TransactionTypesTR existingTransactionType = targetTransactionTypes.FirstOrDefault(c => c.U_Name == sourceTransactionType.U_Name);
                        if (existingTransactionType == null)
                        {
                            sourceTransactionType.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            transactionTypesBMsToAdd.Add(new TransactionTypesBM(sapService.PassDbService(), sourceTransactionType));
                        }
                    }
                    sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, transactionTypesBMsToAdd);
                    foreach (ReportDocumentRulesTR sourceReportDocumentRulesTR in sourceReportDocumentRules)
                    {
                        // Report rules match on U_RuleName with ordinary, case-sensitive string
                        // equality.
                        ReportDocumentRulesTR existingReportDocumentRulesTR = targetReportDocumentRules.FirstOrDefault(c => c.U_RuleName == sourceReportDocumentRulesTR.U_RuleName);
                        if (existingReportDocumentRulesTR == null)
                        {
                            sourceReportDocumentRulesTR.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            reportDocumentRulesBMsToAdd.Add(new ReportDocumentRulesBM(sapService.PassDbService(), sourceReportDocumentRulesTR));
                        }
                    }
                    sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, reportDocumentRulesBMsToAdd);
                    foreach (ReportParameterMapperTR sourceReportParameterMapperTR in sourceReportParameterMappers)
                    {
                        // A report parameter mapper counts as present only when both U_DocCode and
                        // U_ParameterName match.
                        ReportParameterMapperTR existingReportParameterMapperTR = targetReportParameterMappers.FirstOrDefault(c => c.U_DocCode == sourceReportParameterMapperTR.U_DocCode && c.U_ParameterName == sourceReportParameterMapperTR.U_ParameterName);
                        if (existingReportParameterMapperTR == null)
                        {
                            sourceReportParameterMapperTR.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            reportParameterMappersToAdd.Add(new ReportParameterMapperBM(sapService.PassDbService(), sourceReportParameterMapperTR));
                        }
                    }
                    sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, reportParameterMappersToAdd);

                    // The target report rules are re-read after their insert. This makes the rules
                    // just copied visible with their target DocEntry values, which the custom-rule
                    // remapping below needs.
                    targetReportDocumentRules = suppDb.GetObjects<ReportDocumentRulesTR>(new DbParameters() { DatabaseName = targetDB });
                    // Custom rules match by name, ignoring case. A missing custom rule refers to
                    // its parent rule through U_ReportCode, which holds the parent's source
                    // DocEntry as text. The parent is found in the source, then its namesake in
                    // the refreshed target, and U_ReportCode is rewritten to that target DocEntry.
                    // For example, a parent "Invoice" with source DocEntry 3 and target DocEntry 9
                    // turns U_ReportCode "3" into "9". If either lookup fails, the custom rule is
                    // not queued.
                    foreach (ReportDocumentCustomRulesTR sourceReportDocumentCustomRulesTR in sourceReportDocumentCustomRules)
                    {
                        ReportDocumentCustomRulesTR existingReportDocumentCustomRulesTR = targetReportDocumentCustomRules.FirstOrDefault(c => c.U_RuleName.Equals(sourceReportDocumentCustomRulesTR.U_RuleName, StringComparison.CurrentCultureIgnoreCase));
                        if (existingReportDocumentCustomRulesTR == null)
                        {
                            ReportDocumentRulesTR sourceReportDocumentRulesTR = sourceReportDocumentRules.FirstOrDefault(k => k.DocEntry.ToString() == sourceReportDocumentCustomRulesTR.U_ReportCode);
                            if (sourceReportDocumentRulesTR != null)
                            {
                                ReportDocumentRulesTR popReportDocumentRulesTR = targetReportDocumentRules.FirstOrDefault(k => k.U_RuleName.Equals(sourceReportDocumentRulesTR.U_RuleName, StringComparison.InvariantCultureIgnoreCase));
                                if (popReportDocumentRulesTR != null)
                                {
                                    sourceReportDocumentCustomRulesTR.U_ReportCode = popReportDocumentRulesTR.DocEntry.ToString();
                                    sourceReportDocumentCustomRulesTR.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                                    reportDocumentCustomRulesBMsToAdd.Add(new ReportDocumentCustomRulesBM(sapService.PassDbService(), sourceReportDocumentCustomRulesTR));
                                }


                            }
                        }
                    }
                    sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, reportDocumentCustomRulesBMsToAdd);


                    // Templates follow the same add, delete-then-re-add pattern as request
                    // queries, matched on U_Name.
                    foreach (TemplatesDefinitionTR sourceTemplate in sourceTemplates)
                    {
                        TemplatesDefinitionTR existingTemplateDefinition = targetTemplates.FirstOrDefault(c => c.U_Name == sourceTemplate.U_Name);
                        if (existingTemplateDefinition == null)
                        {
                            sourceTemplate.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            templateToAdd.Add(new TemplatesDefinitionBM(sapService.PassDbService(), sourceTemplate));
                            continue;
                        }
                        if (!existingTemplateDefinition.Equals(sourceTemplate))
                        {
                            sourceTemplate.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            templatesToUpdate.Add(new TemplatesDefinitionBM(sapService.PassDbService(), sourceTemplate));
                            existingTemplateDefinition.ObjectState = Core.Database.Enumerations.TRStateEnumeration.ReaderFromSource;
                            templatesToDelete.Add(new TemplatesDefinitionBM(sapService.PassDbService(), existingTemplateDefinition));
                            continue;
                        }
                    }
                    sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, templateToAdd);
                    sapService.DeleteData((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, templatesToDelete);
                    sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, templatesToUpdate);

                    // The target templates are re-read so the ones just inserted have their target
                    // DocEntry values before the code map is built.
                    targetTemplates = suppDb.GetObjects<TemplatesDefinitionTR>(new DbParameters() { DatabaseName = targetDB });
                    // Mappings of an earlier copy must not resolve codes for this one.
                    TemplateCodeResolver.CodeResovlerList.Clear();

                    // Pairs each source template's DocEntry with the target DocEntry of the
                    // template that has the same U_Name. For example, "Box" with source DocEntry 5
                    // and target DocEntry 12 gives the entry (Box, 5, 12).
                    foreach (TemplatesDefinitionTR sourceTD in sourceTemplates)
                    {
                        // FirstOrDefault over int values yields 0 when no target template has this
                        // name, so such a template is paired with 0.
                        int objectCode = targetTemplates.Where(d => d.U_Name == sourceTD.U_Name).Select(r => r.DocEntry).FirstOrDefault();
                        TemplateCodeResolver.CodeResovlerList.Add(new ObjectTypeCodeResolver() { TemplateName = sourceTD.U_Name, TemplateSourceCode = sourceTD.DocEntry, TemplateTargetCode = objectCode });
                    }
                    IList<TemplateRulesTR> targetTR = suppDb.GetObjects<TemplateRulesTR>(new DbParameters() { DatabaseName = targetDB });

                    IList<ParameterMapperTR> targetParametersTR = suppDb.GetObjects<ParameterMapperTR>(new DbParameters() { DatabaseName = targetDB });

                    IList<TemplateRulesTR> sourceTemplateRulesTR = suppDb.GetObjects<TemplateRulesTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });
                    IList<ParameterMapperTR> sourceParametersTR = suppDb.GetObjects<ParameterMapperTR>(new DbParameters() { DatabaseName = Selected.CompanyDatabase });

                    // Template rules refer to templates by DocEntry. Existence is therefore
                    // checked with the rule's template code passed through TemplateCodeResolver,
                    // together with U_Requester and U_TransactionType. A rule that is not found
                    // has its code overwritten with the translated value before it is queued.
                    foreach (TemplateRulesTR TRS in sourceTemplateRulesTR)
                    {
                        if (!targetTR.Any(c => c.U_Requester == TRS.U_Requester && c.U_TransactionType == TRS.U_TransactionType && c.U_TemplateCode == TemplateCodeResolver[TRS.U_TemplateCode]))
                        {
                            TRS.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            TRS.U_TemplateCode = TemplateCodeResolver[TRS.U_TemplateCode];
                            // Null branch, unit-of-measure and warehouse values are stored as
                            // empty strings.
                            if (TRS.U_Branch == null)
                            {
                                TRS.U_Branch = "";
                            }
                            if (TRS.U_UoM == null)
                            {
                                TRS.U_UoM = "";
                            }
                            if (TRS.U_WhsCode == null)
                            {
                                TRS.U_WhsCode = "";
                            }
                            templateRulesToAdd.Add(new TemplateRulesBM(sapService.PassDbService(), TRS));
                        }
                    }
                    // Parameter mappers match on U_ParameterName and the translated template code.
                    // A missing one gets the same code rewrite before it is queued.
                    foreach (ParameterMapperTR PMT in sourceParametersTR)
                    {
                        if (!targetParametersTR.Any(c => c.U_ParameterName == PMT.U_ParameterName && c.U_TemplateCode == TemplateCodeResolver[PMT.U_TemplateCode]))
                        {
                            PMT.ObjectState = Core.Database.Enumerations.TRStateEnumeration.NewInstance;
                            PMT.U_TemplateCode = TemplateCodeResolver[PMT.U_TemplateCode];
                            parametersMapperToAdd.Add(new ParameterMapperBM(sapService.PassDbService(), PMT));
                        }
                    }

                    // Only these two final inserts sit in this try. A failure here posts its
                    // message through synchronizationContext and does not reach the faulted
                    // continuation below.
                    try
                    {
                        sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, parametersMapperToAdd);
                        sapService.CopyDataAdd((sapService.PassDbService() as SapDbConnection), Selected.CompanyDatabase, targetDB, templateRulesToAdd);
                        // The success message is published only after both inserts have returned
                        // without throwing.
                        eventAggregator.GetEvent<InfoPanelEvent>().Publish(SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("CopyingSuccess"), false);
                    }
                    catch (Exception ex)
                    {
                        // Posting runs the publish on the captured synchronization context, not on
                        // the task's thread.
                        synchronizationContext.Post(new SendOrPostCallback(s =>

                        {
                            eventAggregator.GetEvent<InfoPanelEvent>().Publish($"{SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorHasOccurred")} {ex.Message}", false);
                        }), null);
                    }
                }
            }).ContinueWith(t =>
            {
                // OnlyOnFaulted means t.Exception is set whenever this runs. GetBaseException
                // unwraps the aggregate to its root cause, which is then logged and shown in the
                // info panel.
                Exception baseException = t.Exception.GetBaseException();
                SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(baseException, SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorHasOccurred")));
                synchronizationContext.Post(new SendOrPostCallback(s =>
                {
                    eventAggregator.GetEvent<InfoPanelEvent>().Publish($"{SingletonBaseClass<CurrentProfile>.Instance.Lang.GetMessageById("ErrorHasOccurred")} {baseException.Message}", false);
                }), null);
            }, TaskContinuationOptions.OnlyOnFaulted);
        }
        #endregion Private Methods
    }
}
