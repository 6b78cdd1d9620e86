/*
 * Closes a meter reading checkpoint by stamping the close date, optionally creating a follow-up
 * maintenance order and marking the reading done and closed, all inside one transaction. The
 * template order, status, priority and memo that the follow-up order uses are loaded into the
 * reading's own fields by one of two lookups: by finding code, or by where the reading value falls
 * in a range. UpdateCheckPoint then copies the reading's state, including any follow-up order
 * number, onto the matching checklist line of the source maintenance order and saves that order.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Linq;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Connection;
using CylaLia.Core.Translations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrder;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    internal partial class MeterReading : UDOBean, IMeterReading
    {
        private void GetMOTemplateFromFindings()
        {
            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_TCH1";
            qm.SetSimpleResultFields("U_TemplateMO", "U_MOStatus", "U_MOPriority", "U_Memo");
            qm.SetSimpleWhereFields("Code", "U_FindCode");

            // Values follow the order given to SetSimpleWhereFields: the check code matches Code
            // and the finding code matches U_FindCode.
            using (var r = qm.ExecuteSimpleParameters(Token, U_CheckCode, U_FindCode))
            {
                U_TemplateMainOrder = r.Fields.Item("U_TemplateMO").Value;
                // The status column is read as text and converted before being cast to the enum.
                U_MainOrderStatus = (MaintenanceOrderStatus)MaintenanceOrderStatusConverter.Convert(r.Fields.Item("U_MOStatus").Value.ToString());
                U_MainOrderPriority = r.Fields.Item("U_MOPriority").Value;
                U_Memo = r.Fields.Item("U_Memo").Value;
            }

        }


        private void GetMOTemplateFromValues()
        {
            QueryManager qm = new QueryManager();
            // The range is half-open, inclusive at U_RangeValueFrom and exclusive at
            // U_RangeValueTo; with ranges 0–10 and 10–20, a reading of 10 matches only the second.
            qm.CommandText = "select \"U_TemplateMO\", \"U_MOStatus\", \"U_MOPriority\", \"U_Memo\" from \"@CT_PF_TCH2\" where \"Code\"= @Code AND @Value >= \"U_RangeValueFrom\" AND @Value < \"U_RangeValueTo\"";
            qm.AddParameter("Code", U_CheckCode);
            qm.AddParameter("Value", U_Reading);
            using (var r = qm.Execute(Token))
            {
                U_TemplateMainOrder = r.Fields.Item("U_TemplateMO").Value;
                U_MainOrderStatus = (MaintenanceOrderStatus)MaintenanceOrderStatusConverter.Convert(r.Fields.Item("U_MOStatus").Value.ToString());
                U_MainOrderPriority = r.Fields.Item("U_MOPriority").Value;
                U_Memo = r.Fields.Item("U_Memo").Value;
            }
        }

        public void CloseCheckPoint()
        {
            // A reading already marked done returns before validation, so calling this again
            // cannot create a second follow-up order.
            if (U_Done == YesNoType.Yes)
                return;

            Validate();
            // Forcing the current time overwrites any stored date and time with the company's
            // current date-time.
            SetDate(true);

            bool success = false;
            // When the caller already holds a transaction, this method neither starts nor ends it,
            // and commit or rollback is left to the caller.
            var useExternalTransaction = ConnectionHolder.InTransaction(Token);
            if (!useExternalTransaction)
                ConnectionHolder.StartTransaction(Token);

            try
            {
                CreateFollowUpMaintenanceOrder();
                U_Done = YesNoType.Yes;
                U_Status = MeterReadingStatus.Closed;
                // The flag is set only after every step succeeds, so any exception leads the
                // finally block to roll back.
                success = true;
            }
            catch (Exception e)
            {
                // The rethrown exception keeps the original message and carries the original as
                // its inner exception.
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (!useExternalTransaction)
                {
                    // The transaction is ended only if one is still open.
                    if (ConnectionHolder.InTransaction(Token))
                        ConnectionHolder.EndTransaction(Token, success ? SAPbobsCOM.BoWfTransOpt.wf_Commit : SAPbobsCOM.BoWfTransOpt.wf_RollBack);
                }
            }
        }

        private void CreateFollowUpMaintenanceOrder()
        {
            // Nothing is created when follow-up is off or no template order was found.
            if (U_FollowUp == YesNoType.No || string.IsNullOrWhiteSpace(U_TemplateMainOrder))
                return;

            IMaintenanceOrder mo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrder);
            mo.U_TemplateMO = U_TemplateMainOrder;
            mo.U_MICode = U_MICode;

            // A NotSet status or empty priority leaves the new order's own defaults in place.
            if (U_MainOrderStatus != MaintenanceOrderStatus.NotSet)
                mo.U_MOStatus = U_MainOrderStatus;

            if (!string.IsNullOrEmpty(U_MainOrderPriority))
                mo.U_MOPriority = U_MainOrderPriority;

            mo.U_Memo = U_Memo;
            mo.U_CreatedBy = "0";
            // Links the new order back to the maintenance order this reading belongs to.
            mo.U_SourceMO = U_MaintenanceOrder;
            mo.Add();

            // The new order's DocEntry is read after Add and kept on the reading, so
            // UpdateCheckPoint can copy it to the checklist line.
            U_FollowUpMaintenanceOrder = mo.DB_DocEntry.ToString();
        }

        internal void UpdateCheckPoint()
        {
            // A checkpoint line number of 0 means the reading is not tied to a checklist line, so
            // there is nothing to update.
            if (U_MaintenanceOrderCheckpointLineNum == 0)
                return;

            IMaintenanceOrder mo = UdoFactoryClass.CreateDocument(Token, ObjectTypes.MaintenanceOrder);

            // The checklist is updated only when GetByKey returns 0; any other result skips the
            // update silently.
            if (mo.GetByKey(U_MaintenanceOrder) == 0)
            {
                IChecklist checkPoint = mo.Checklists.Where(x => x.U_LineNum == U_MaintenanceOrderCheckpointLineNum).FirstOrDefault();

                // Inspection fields on the line are reset to an empty document number, a value of
                // 0 and the Started status before the reading's data is copied over.
                checkPoint.U_InspectionDocNo = "";
                checkPoint.U_InspectionValue = 0;
                checkPoint.U_InspStatus = InspectionReadingStatus.Started;
                checkPoint.U_ReadingDocNo = DocEntry.ToString();
                checkPoint.U_EMReading = U_Reading;
                checkPoint.U_MRStatus = U_Status;
                checkPoint.U_Findings = U_FindCode;
                checkPoint.U_FollowUp = U_FollowUp;
                checkPoint.U_MainOrderDocument = U_FollowUpMaintenanceOrder;
                checkPoint.U_MainOrderStatus = U_MainOrderStatus;
                checkPoint.U_MainOrderPriority = U_MainOrderPriority;
                checkPoint.U_Done = U_Status == MeterReadingStatus.Closed ? YesNoType.Yes : YesNoType.No;
                checkPoint.U_TemplateMO = U_TemplateMainOrder;
                checkPoint.U_MemoFollowUp = U_Memo;
                checkPoint.U_Remarks = U_Remarks;

                // Only a closed reading marks the line's confidence rating as valid.
                if (U_Status == MeterReadingStatus.Closed)
                {
                    checkPoint.U_ConfidenceRating = ConfidenceRating.Valid;
                }

                if (!string.IsNullOrWhiteSpace(U_FollowUpMaintenanceOrder))
                {
                    // Once a follow-up order exists, the source order's status is set to Started.
                    if (mo.U_MOStatus != MaintenanceOrderStatus.Started) mo.U_MOStatus = MaintenanceOrderStatus.Started;
                }


                try
                {
                    mo.Update();

                }
                catch (Exception e)
                {
                    // The translated message names the source order's DocNum and includes the
                    // original error text.
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_MaintenanceOrderUpdateError", mo.DocNum, e.Message), e);
                }
            }
        }


        /// <summary>
        /// A date or time counts as unset when it is MinValue, MaxValue, or its string form begins
        /// with "1899-12-30". The company date-time is fetched at most once per call and reused for
        /// both fields.
        /// </summary>
        private void SetDate(bool forceCurrent = false)
        {
            DateTime? currentDT = null;

            if (forceCurrent || U_Date == DateTime.MinValue || U_Date == DateTime.MaxValue || U_Date.ToString().Substring(0, 10) == "1899-12-30")
            {
                if (currentDT == null)
                    currentDT = ConnectionHolder.GetCompanyDateTime(Token);

                // Date and time are set from the same value, so a replaced date never pairs with a
                // stale time.
                U_Time = U_Date = (DateTime)currentDT;
            }

            // This runs even when the date was valid; for example, a valid date with time MinValue
            // gets only its time replaced.
            if (U_Time == DateTime.MinValue || U_Time == DateTime.MaxValue || U_Time.ToString().Substring(0, 10) == "1899-12-30")
            {
                if (currentDT == null)
                    currentDT = ConnectionHolder.GetCompanyDateTime(Token);

                U_Time = (DateTime)currentDT;
            }
        }


    }
}
