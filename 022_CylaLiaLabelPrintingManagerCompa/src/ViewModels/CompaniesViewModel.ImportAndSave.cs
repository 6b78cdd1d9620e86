/*
 * Copies a bundle of label-printing settings from a source company into a target SAP company
 * database, and saves the company list. The import connects to SAP on a task. Its continuation
 * clears the target, writes each table of the bundle as new rows, then reads back rows it just
 * wrote so that report-rule and template codes can be remapped from source numbers to the
 * target's. Report document rules and template definitions must therefore be written before the
 * custom rules, template rules and parameter mappers that refer to them. Progress and errors reach
 * the user as InfoPanelEvent messages.
 */
namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
    using Microsoft.Practices.Prism.Mvvm;
    using Microsoft.Practices.Prism.PubSubEvents;
    using Microsoft.Practices.Prism.Regions;

    using API.Models;
    using API.Models.SAPBaseModels;
    using API.Services.DbServices;

    using Core;
    using Core.BModel;
    using Core.Database.Data.SAPTableRepresentation;
    using Core.Database.DataStructure;
    using Core.Database.Enumerations;
    using Core.Database.Models;
    using Core.Exceptions;
    using Core.Profile;
    using Core.Services.Connections;

    using Manager.Infrastructure;

    using Models;

    using Services;
    #endregion

    public partial class CompaniesViewModel : BindableBase, INavigationAware, IInteractionRequestAware
    {
        /// <summary>
        /// Runs the whole import of one bundle into targetDB, split into a connection task and a
        /// continuation; the import branch of the continuation runs only if the connection task
        /// ended without throwing.
        /// </summary>
        private void ImportSettingsTask(CompanySettingsBundle bundle, string targetDB)
        {
            // A null bundle ends the method before any connection is made or any data is cleared.
            if (bundle == null)
                return;
            // Created unstarted; it runs only when Start is called at the end of the method.
            var connectToSap = new Task(() =>
            {
                eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                CurrentProfile.Instance.Lang.GetMessageById("ConnectingToSAP"), true);
                sapService.Connect(targetDB);
                // Connect reports failure through GetError, so a non-empty error is turned into an
                // exception here to fault the task and send the continuation into its faulted
                // branch.
                if (!string.IsNullOrEmpty(sapService.GetError()))
                {
                    throw new CannotConnectToSAPException(sapService.GetError());
                }
            });
            connectToSap.ContinueWith(res =>
      {
          // A faulted connection skips the whole import, so ClearAllObjects is never reached and
          // the target is left as it was.
          if (res.IsFaulted)
          {
              // Log any exception
              foreach (Exception ex in res.Exception.InnerExceptions)
              {
                  // Each inner exception is logged and also shown on its own in the info panel.
                  SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                      SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(ex,
                          CurrentProfile.Instance.Lang.GetMessageById("ErrorConnectingToSAP")));
                  eventAggregator.GetEvent<InfoPanelEvent>().Publish(ex.Message, false);
              }
          }
          else
          {
              try
              {
                  eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                      CurrentProfile.Instance.Lang.GetMessageById("CleanDataSAP"),
                      false);
                  // Must run before any CopyDataAdd call below, since every row that follows is
                  // written as an add.
                  ClearAllObjects(targetDB);
                  // Drops entries from an earlier import, so template codes are resolved only
                  // against this import's templates.
                  TemplateCodeResolver.CodeResovlerList.Clear();
                  // This connection is used only to read target rows back after they are written,
                  // for the code remapping further down.
                  var db = ((IService)companyService).PassDbService();
                  eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                      CurrentProfile.Instance.Lang.GetMessageById("ImportInProgress"),
                      false);
                  var rqBm = new List<RequestQueriesBM>();
                  foreach (var rqTr in bundle.RequestQueries)
                  {
                      // Each row is marked as an add because the target was just cleared. Bundle
                      // rows are changed in place, except that the rows whose codes are remapped
                      // below are copied first, so the bundle keeps its source codes.
                      rqTr.ObjectState = TRStateEnumeration.NewInstance;
                      rqBm.Add(new RequestQueriesBM(((IService)sapService).PassDbService(), rqTr));
                  }

                  // Each table follows the same pattern: build business models over the SAP
                  // connection, then hand them with the source company and target name to
                  // CopyDataAdd.
                  sapService.CopyDataAdd<RequestQueriesBM, RequestQueriesTR>(
                      ((IService)sapService).PassDbService() as SapDbConnection,
                      bundle.SourceCompany, targetDB, rqBm);

                  var etBm = new List<EventTriggersBM>();
                  foreach (var etTr in bundle.EventTriggers)
                  {
                      etTr.ObjectState = TRStateEnumeration.NewInstance;
                      // A missing print layout is stored as the literal NoAction, so the target
                      // row gets a value instead of null.
                      if (etTr.U_PrintLayout == null)
                          etTr.U_PrintLayout = "NoAction";
                      etBm.Add(new EventTriggersBM(((IService)sapService).PassDbService(), etTr));
                  }

                  sapService.CopyDataAdd<EventTriggersBM, EventTriggersTR>(
                      ((IService)sapService).PassDbService() as SapDbConnection,
                      bundle.SourceCompany, targetDB, etBm);

                  var ttBm = new List<TransactionTypesBM>();
                  foreach (var ttTr in bundle.TransactionTypes)
                  {
                      ttTr.ObjectState = TRStateEnumeration.NewInstance;
                      ttBm.Add(new TransactionTypesBM(((IService)sapService).PassDbService(), ttTr));
                  }

                  sapService.CopyDataAdd<TransactionTypesBM, TransactionTypesTR>(
                      ((IService)sapService).PassDbService() as SapDbConnection,
                      bundle.SourceCompany, targetDB, ttBm);

                  var rdrBm = new List<ReportDocumentRulesBM>();
                  foreach (var rdrTr in bundle.ReportDocumentRules)
                  {
                      rdrTr.ObjectState = TRStateEnumeration.NewInstance;
                      rdrBm.Add(new ReportDocumentRulesBM(((IService)sapService).PassDbService(), rdrTr));
                  }

                  // These rules must be in the target before the custom-rule loop reads them back.
                  sapService.CopyDataAdd<ReportDocumentRulesBM, ReportDocumentRulesTR>(
                      ((IService)sapService).PassDbService() as SapDbConnection,
                      bundle.SourceCompany, targetDB, rdrBm);

                  var rpmBm = new List<ReportParameterMapperBM>();
                  foreach (var rpmTr in bundle.ReportParameterMapper)
                  {
                      rpmTr.ObjectState = TRStateEnumeration.NewInstance;
                      rpmBm.Add(new ReportParameterMapperBM(((IService)sapService).PassDbService(), rpmTr));
                  }

                  sapService.CopyDataAdd<ReportParameterMapperBM, ReportParameterMapperTR>(
                      ((IService)sapService).PassDbService() as SapDbConnection,
                      bundle.SourceCompany, targetDB, rpmBm);

                  // Resolve custom rules
                  var targetRules = db.GetObjects<ReportDocumentRulesTR>(new DbParameters { DatabaseName = targetDB });
                  var rdcrBm = new List<ReportDocumentCustomRulesBM>();
                  // Custom rules are cloned so the remapped codes do not overwrite the bundle.
                  // U_ReportCode holds a source rule's DocEntry as text; that rule is found in the
                  // bundle, then matched by name, ignoring case, to a rule now in the target, and
                  // the code becomes the target DocEntry. For example, code "5" pointing at source
                  // rule 5 named Shipping becomes "12" if the target stored Shipping as DocEntry
                  // 12. A custom rule with no matching source or target rule is dropped.
                  foreach (var rdcrTr in bundle.ReportDocumentCustomRules.Select(r => (ReportDocumentCustomRulesTR)r.Clone()))
                  {
                      var sourceRule = bundle.ReportDocumentRules.FirstOrDefault(k => k.DocEntry.ToString() == rdcrTr.U_ReportCode);
                      if (sourceRule == null)
                          continue;
                      var targetRule = targetRules.FirstOrDefault(k => k.U_RuleName.Equals(sourceRule.U_RuleName, StringComparison.InvariantCultureIgnoreCase));
                      if (targetRule == null)
                          continue;
                      rdcrTr.U_ReportCode = targetRule.DocEntry.ToString();
                      rdcrTr.ObjectState = TRStateEnumeration.NewInstance;
                      rdcrBm.Add(new ReportDocumentCustomRulesBM(((IService)sapService).PassDbService(), rdcrTr));
                  }



                  sapService.CopyDataAdd<ReportDocumentCustomRulesBM, ReportDocumentCustomRulesTR>(
                      ((IService)sapService).PassDbService() as SapDbConnection,
                      bundle.SourceCompany, targetDB, rdcrBm);

                  var tdBM = new List<TemplatesDefinitionBM>();
                  foreach (var tdTr in bundle.TemplatesDefinition)
                  {
                      tdTr.ObjectState = TRStateEnumeration.NewInstance;
                      tdBM.Add(new TemplatesDefinitionBM(((IService)sapService).PassDbService(), tdTr));
                  }

                  // Template definitions must be written here before the resolver loop reads them
                  // back from the target.
                  sapService.CopyDataAdd<TemplatesDefinitionBM, TemplatesDefinitionTR>(
                      ((IService)sapService).PassDbService() as SapDbConnection,
                      bundle.SourceCompany, targetDB, tdBM);

                  // Resolve templateCode
                  var tmpl = db.GetObjects<TemplatesDefinitionTR>(new DbParameters { DatabaseName = targetDB });
                  // Pairs each bundle template's source DocEntry with the DocEntry of the target
                  // template of the same name, compared exactly and case-sensitively. A name not
                  // found in the target gives FirstOrDefault's default value as the target code.
                  foreach (var td in bundle.TemplatesDefinition)
                  {
                      var tarname = tmpl.Where(d => d.U_Name == td.U_Name).Select(r => r.DocEntry).FirstOrDefault();
                      this.TemplateCodeResolver.CodeResovlerList.Add(new ObjectTypeCodeResolver()
                      {
                          TemplateName = td.U_Name,
                          TemplateSourceCode = td.DocEntry,
                          TemplateTargetCode = tarname
                      });
                  }

                  var tr = new List<TemplateRulesBM>();
                  // Template rules and parameter mappers are cloned before their template code is
                  // swapped through the resolver filled above, so these loops must follow it.
                  foreach (var trTr in bundle.TemplateRules.Select(r => (TemplateRulesTR)r.Clone()))
                  {
                      trTr.ObjectState = TRStateEnumeration.NewInstance;
                      trTr.U_TemplateCode = this.TemplateCodeResolver[trTr.U_TemplateCode];
                      // Null branch, unit of measure and warehouse codes are written as empty
                      // strings.
                      if (trTr.U_Branch == null) trTr.U_Branch = "";
                      if (trTr.U_UoM == null) trTr.U_UoM = "";
                      if (trTr.U_WhsCode == null) trTr.U_WhsCode = "";
                      tr.Add(new TemplateRulesBM(((IService)sapService).PassDbService(), trTr));
                  }

                  var pr = new List<ParameterMapperBM>();
                  foreach (var prTr in bundle.ParameterMapper.Select(p => (ParameterMapperTR)p.Clone()))
                  {
                      prTr.ObjectState = TRStateEnumeration.NewInstance;
                      prTr.U_TemplateCode = this.TemplateCodeResolver[prTr.U_TemplateCode];
                      pr.Add(new ParameterMapperBM(((IService)sapService).PassDbService(), prTr));
                  }

                  // Parameter mappers are written before template rules, although the template
                  // rule list was built first.
                  sapService.CopyDataAdd<ParameterMapperBM, ParameterMapperTR>(
                      ((IService)sapService).PassDbService() as SapDbConnection,
                      bundle.SourceCompany, targetDB, pr);


                  sapService.CopyDataAdd<TemplateRulesBM, TemplateRulesTR>(
                      ((IService)sapService).PassDbService() as SapDbConnection,
                      bundle.SourceCompany, targetDB, tr);


                  // Reached only if every copy step returned without throwing.
                  eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                      CurrentProfile.Instance.Lang.GetMessageById("ImportSuccess"),
                      false);
              }
              catch (Exception e)
              {
                  // A failure in any step lands here, after the target was cleared; the tables
                  // after the failing step are not written.
                  SingletonBaseClass<PrintingServiceLog>.Instance.Logger.Error(
                      SingletonBaseClass<PrintingServiceLog>.Instance.PrepareStatement(e, "Error importing settings"));
                  // Posted through the synchronization context, so subscribers receive this
                  // message on that context's thread, unlike the faulted-connection messages
                  // above.
                  synchronizationContext.Post(
                      s =>
                      {
                          eventAggregator.GetEvent<InfoPanelEvent>().Publish(
                              CurrentProfile.Instance.Lang.GetMessageById("ErrorImportingSettings") + " "
                              + e.Message, false);
                      }, null);
              }
          }
      });
            // Wait blocks the caller only until the connection task ends. The import continuation
            // is not waited on and may still run after this method returns. If the connection task
            // faulted, Wait throws an AggregateException to the caller.
            connectToSap.Start();
            connectToSap.Wait();
        }
        /// <summary>
        /// Writes every company in Companies through the company service. A company is added if its
        /// database is not yet in CompanyDatabasesStringList, and updated otherwise.
        /// </summary>
        private void SaveCommandExecute()
        {
            // The progress message is posted to the synchronization context, so the loop below
            // does not wait for it to be shown.
            synchronizationContext.Post(
                  s => { eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("SavingData"), true); },
                  null);
            foreach (var item in this.Companies)
            {
                // The entry added in this branch means a later company with the same database in
                // this loop is updated instead of added a second time.
                if (
                    CompanyDatabasesStringList.Any(
                        d => d.CompanyDB == item.CompanyDatabase) == false)
                {
                    ((IService)companyService).BeginRawOperation<CompanyBM, CompanyTR>(
                        TransactionType.Add,
                        new CompanyBM(((IService)companyService).PassDbService(), item));
                    // Set after the add is issued, whereas the update branch sets its state before
                    // its call.
                    item.ObjectState = TRStateEnumeration.NewInstance;
                    CompanyDatabasesStringList.Add(new CompanyStr()
                    {
                        CompanyName = item.CompanyName,
                        CompanyDB = item.CompanyDatabase
                    });
                }
                else
                {
                    item.ObjectState = TRStateEnumeration.ReaderFromSource;

                    ((IService)companyService).BeginRawOperation<CompanyBM, CompanyTR>(
                   TransactionType.Update,
                   new CompanyBM(((IService)companyService).PassDbService(), item));
                }
            }

            synchronizationContext.Post(
                  s => { eventAggregator.GetEvent<InfoPanelEvent>().Publish(CurrentProfile.Instance.Lang.GetMessageById("Done"), false); },
                  null);
            // Cleared only after the loop completes; an exception in any save leaves the flag set.
            UpdateEnabled = false;
        }
    }
}
