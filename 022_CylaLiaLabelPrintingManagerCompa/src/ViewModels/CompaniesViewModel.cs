/*
 * Deletes every record of nine record types from a company database, under the class's
 * export-procedure region. ClearAllObjects lists the records of each type from the database named
 * by its argument, through the company service's database service. It then deletes each one
 * through a model bound to a database service taken from the SAP service. The types are handled
 * one after another in a fixed sequence, from template rules to report document rules.
 */
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Mvvm;
using Microsoft.Practices.Prism.Regions;
using CylaLia.LabelPrinting.Core.Database.Data.SAPTableRepresentation;
using CylaLia.LabelPrinting.Core.Database.DataStructure;
using CylaLia.LabelPrinting.Core.Database.Enumerations;
using CylaLia.LabelPrinting.API.Models.SAPBaseModels;
using CylaLia.LabelPrinting.API.Services.DbServices;

namespace CylaLia.LabelPrinting.Manager.Companies.ViewModels
{
    public partial class CompaniesViewModel : BindableBase, INavigationAware, IInteractionRequestAware
    {
        #region ExportProcedure

        /// <summary>
        /// targetDB only picks the database the records are read from; the delete calls never
        /// receive it, so where rows are removed depends on the connection the SAP service hands
        /// out. Nothing is caught here, so an exception from any Delete stops the method and leaves
        /// the remaining records and types in place.
        /// </summary>
        private void ClearAllObjects(string targetDB)
        {
            // One read connection serves all nine listings, and each listing gets a fresh
            // DbParameters naming targetDB.
            IDbService connection = companyService.PassDbService();
            // An empty listing just skips its loop. Of each listed model, only the DocEntry
            // reached through TDT is used.
            foreach (TemplateRulesBM item in connection.GetObjectModels<TemplateRulesBM, TemplateRulesTR>(new DbParameters { DatabaseName = targetDB }))
            {
                // A separate service is requested for every record, so each delete runs on its own
                // connection object rather than the one used for reading.
                IDbService workingConnection = sapService.PassDbService();
                // Only DocEntry is copied into the new record, so the delete is keyed by that
                // value alone and every other field stays at its default. For example, a template
                // rule listed with DocEntry 7 becomes a bare record holding just DocEntry 7.
                TemplateRulesTR tr = new TemplateRulesTR() {DocEntry = item.TDT.DocEntry};
                // The record is put in the stored state (Update) before the model is built around
                // it, the state the database service deletes a record in.
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                // Binding the record to the working connection gives Delete the service it acts
                // through.
                TemplateRulesBM trBM = new TemplateRulesBM(workingConnection, tr);
                trBM.Delete();
            }
            // Event triggers follow the same steps as template rules; each later loop changes only
            // the record and model types.
            foreach (EventTriggersBM item in connection.GetObjectModels<EventTriggersBM, EventTriggersTR>(new DbParameters { DatabaseName = targetDB }))
            {
                IDbService workingConnection = sapService.PassDbService();
                EventTriggersTR tr = new EventTriggersTR() {DocEntry = item.TDT.DocEntry};
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                EventTriggersBM trBM = new EventTriggersBM(workingConnection, tr);
                trBM.Delete();
            }
            foreach (ParameterMapperBM item in connection.GetObjectModels<ParameterMapperBM, ParameterMapperTR>(new DbParameters { DatabaseName = targetDB }))
            {
                IDbService workingConnection = sapService.PassDbService();
                ParameterMapperTR tr = new ParameterMapperTR() {DocEntry = item.TDT.DocEntry};
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                ParameterMapperBM trBM = new ParameterMapperBM(workingConnection, tr);
                trBM.Delete();
            }
            foreach (RequestQueriesBM item in connection.GetObjectModels<RequestQueriesBM, RequestQueriesTR>(new DbParameters { DatabaseName = targetDB }))
            {
                IDbService workingConnection = sapService.PassDbService();
                RequestQueriesTR tr = new RequestQueriesTR() {DocEntry = item.TDT.DocEntry};
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                RequestQueriesBM trBM = new RequestQueriesBM(workingConnection, tr);
                trBM.Delete();
            }
            // Template definitions are removed after the rules, triggers, mappers and queries
            // above, and before transaction types and the report record types.
            foreach (TemplatesDefinitionBM item in connection.GetObjectModels<TemplatesDefinitionBM, TemplatesDefinitionTR>(new DbParameters { DatabaseName = targetDB }))
            {
                IDbService workingConnection = sapService.PassDbService();
                TemplatesDefinitionTR tr = new TemplatesDefinitionTR() {DocEntry = item.TDT.DocEntry};
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                TemplatesDefinitionBM trBM = new TemplatesDefinitionBM(workingConnection, tr);
                trBM.Delete();
            }
            foreach (TransactionTypesBM item in connection.GetObjectModels<TransactionTypesBM, TransactionTypesTR>(new DbParameters { DatabaseName = targetDB }))
            {
                IDbService workingConnection = sapService.PassDbService();
                TransactionTypesTR tr = new TransactionTypesTR() {DocEntry = item.TDT.DocEntry};
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                TransactionTypesBM trBM = new TransactionTypesBM(workingConnection, tr);
                trBM.Delete();
            }
            // The three report record types come last: custom rules, then parameter mappers, then
            // document rules.
            foreach (ReportDocumentCustomRulesBM item in connection.GetObjectModels<ReportDocumentCustomRulesBM, ReportDocumentCustomRulesTR>(new DbParameters { DatabaseName = targetDB }))
            {
                IDbService workingConnection = sapService.PassDbService();
                ReportDocumentCustomRulesTR tr = new ReportDocumentCustomRulesTR() {DocEntry = item.TDT.DocEntry};
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                ReportDocumentCustomRulesBM trBM = new ReportDocumentCustomRulesBM(workingConnection, tr);
                trBM.Delete();
            }
            foreach (ReportParameterMapperBM item in connection.GetObjectModels<ReportParameterMapperBM, ReportParameterMapperTR>(new DbParameters { DatabaseName = targetDB }))
            {
                IDbService workingConnection = sapService.PassDbService();
                ReportParameterMapperTR tr = new ReportParameterMapperTR() {DocEntry = item.TDT.DocEntry};
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                ReportParameterMapperBM trBM = new ReportParameterMapperBM(workingConnection, tr);
                trBM.Delete();
            }
            foreach (ReportDocumentRulesBM item in connection.GetObjectModels<ReportDocumentRulesBM, ReportDocumentRulesTR>(new DbParameters { DatabaseName = targetDB }))
            {
                IDbService workingConnection = sapService.PassDbService();
                ReportDocumentRulesTR tr = new ReportDocumentRulesTR() {DocEntry = item.TDT.DocEntry};
                tr.ObjectState = TRStateEnumeration.ReaderFromSource;
                ReportDocumentRulesBM trBM = new ReportDocumentRulesBM(workingConnection, tr);
                trBM.Delete();
            }
        }
        #endregion
    }
}
