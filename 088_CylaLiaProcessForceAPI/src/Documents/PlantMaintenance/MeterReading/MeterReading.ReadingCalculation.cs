/*
 * Calculates and saves meter reading data. CalculateInheritences sets the date, checks the
 * reading, adds inherited lines and derives the meter value. It then copies the reading and
 * derived value onto each inherited line that has an MI code. SaveMeterData validates, reruns that
 * calculation with forUpdate set, and then updates physical meter properties, this document's
 * usage totals, the usage query and the readings order. Both SaveMeterData and UsageUpdate start a
 * transaction only when none is active, so UsageUpdate joins the one SaveMeterData opened.
 */
using System;
using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Resources.PlantMaintenance;
using CylaLia.Core.Translations;
using SAPbouiCOM;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;
using CylaLia.Core.Connection;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MeterReading
{
    internal partial class MeterReading : UDOBean, IMeterReading
    {
        /// <summary>
        /// Only sets the date, passing false, whereas the calculation and save paths pass true.
        /// </summary>
        public override void FillAllUserDataSource(Form form)
        {

            SetDate(false);
        }

        /// <summary>
        /// Returns the highest DocEntry in the meter reading table, or -1 when the query throws,
        /// since any exception is swallowed.
        /// </summary>
        private int GetLastDocEntry()
        {
            var mDocEntryLastReadings = -1;
            try
            {
                var qm = new QueryManager();
                qm.CommandText = string.Format(@"SELECT MAX(""DocEntry"") FROM ""@CT_PF_OMRD""");
                using (var rs = qm.Execute(Token))
                {
                    if (rs.RecordCount == 0)
                        mDocEntryLastReadings = -1;

                    mDocEntryLastReadings = rs.Fields.Item(0).Value;
                }
            }
            catch (Exception)
            { }

            return mDocEntryLastReadings;
        }

        private void Validate()
        {
            // A missing MI code is accepted only when the reading is a correction.
            if (string.IsNullOrEmpty(this.U_MICode) && this.U_IsCorrection == YesNoType.No)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MeterReading_MICodeIsNotDefinedError"), UDOCode);
            }

            // These checks run with true here, while CalculateInheritences runs the same checks
            // with false.
            this.CheckReadingValue();
            this.CheckCalculatedValue(true);
            this.CheckInheritences(true);
        }

        public void SaveMeterData()
        {
            SetDate(true);

            Validate();
            // With forUpdate true, each inherited line's calculated totals are also written into
            // its U_TotalUsage and U_UsageSinceInstall.
            CalculateInheritences(true);

            var inte = false;
            // The transaction is ended here only if this method started it; when the caller
            // already holds one, commit or rollback is left to the caller.
            var transactionStatus = ConnectionHolder.InTransaction(this.Token);
            if (!transactionStatus)
                ConnectionHolder.StartTransaction(this.Token);

            try
            {

                if (IsPhysicalMeter)
                {
                    // Physical meter usage is copied from the characteristics before the physical
                    // meter properties are updated.
                    this.U_PhysicalMeterCurrentUsage = this.physicalMeterCharacteristics.CurrentUsage;
                    this.U_PhysicalMeterTotalUsage = this.physicalMeterCharacteristics.TotalUsage;

                    UpdatePhysicalMeterProperties();
                }

                // For example, a total usage of 1000 with a derived reading of 50 becomes 1050,
                // and usage since install grows by the same 50.
                U_TotalUsage += U_DerivedReading;
                U_UsageSinceInstall += U_DerivedReading;

                UsageUpdate();


                // The order is one more than the current table maximum, so a maximum of 7 gives 8.
                U_ReadingsOrder = GetReadingsOrder();
                U_Status = MeterReadingStatus.Propagated;
                // Set only after every step succeeds, so the finally block commits on success and
                // rolls back after any exception.
                inte = true;
            }
            catch (Exception e)
            {
                // Rethrows with the same message and keeps the original exception as the inner
                // exception.
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (!transactionStatus && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, inte ? BoWfTransOpt.wf_Commit : BoWfTransOpt.wf_RollBack);
            }
        }

        private void UsageUpdate()
        {
            // Without an MI code or meter type no query is run and no transaction is opened.
            if (string.IsNullOrWhiteSpace(U_MICode) || string.IsNullOrWhiteSpace(U_MeterType))
                return;

            var inte = false;
            var transactionStatus = ConnectionHolder.InTransaction(this.Token);
            if (!transactionStatus)
                ConnectionHolder.StartTransaction(this.Token);

            try
            {
                // The SQL text comes from the resource named PlantMaintenanceUsageUpdate and
                // receives the reading values and both document entries as parameters.
                var qm = new QueryManager()
                {
                    CommandText = QueryResourceManager.GetResurce("PlantMaintenanceUsageUpdate")
                };

                qm.AddParameter("MICode", U_MICode);
                qm.AddParameter("MeterType", U_MeterType);
                qm.AddParameter("LastValue", U_LastReading);
                qm.AddParameter("Value", U_Reading);
                qm.AddParameter("CalculatedValue", U_CalculatedCurrentReading);
                qm.AddParameter("DerivedValue", U_DerivedReading);
                qm.AddParameter("MRDocEntry", DocEntry.ToString());
                qm.AddParameter("MODocEntry", U_MaintenanceOrder);

                // The returned recordset is disposed at once, because only the query's side effect
                // is needed.
                using (qm.Execute(Token))
                {
                }
                inte = true;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (!transactionStatus && ConnectionHolder.InTransaction(Token))
                    ConnectionHolder.EndTransaction(Token, inte ? BoWfTransOpt.wf_Commit : BoWfTransOpt.wf_RollBack);
            }


        }

        private int GetReadingsOrder()
        {
            int result = 0;
            // Any exception leaves the result at 0.
            try
            {
                QueryManager qm = new QueryManager();
                qm.CommandText = string.Format(@"SELECT MAX(""U_ReadingsOrder"") FROM ""@CT_PF_OMRD""");
                using (CTRecordset rs = qm.Execute(Token))
                {
                    if (rs.RecordCount > 0)
                        result = rs.Fields.Item(0).Value + 1;
                }
            }
            catch (Exception)
            { }

            return result;
        }

        /// <summary>
        /// Calculates the <c>DerivedMeterValue</c> and propagates the Readings of the Inheritences.
        /// Should be used before document action (Add and update), because it raises exceptions on validation failure
        /// </summary>
        internal void CalculateMeterReadingData()
        {
            CalculateInheritences(false);
        }

        /// <summary>
        /// With forUpdate false only the calculated fields of inherited lines are filled. For
        /// example, an inherited total of 200 plus a derived reading of 30 gives a calculated total
        /// of 230.
        /// </summary>
        private void CalculateInheritences(bool forUpdate = false)
        {
            SetTemplateMaintenanceOrderProperties();
            SetDate(true);
            CheckReadingValue();

            AddInheritences();

            // The derived value must be computed before the loop, because every inherited line
            // copies it.
            CalculateDerivedMeterValue();

            for (int i = 0, count = Inheritences.Count; i < count; i++)
            {
                Inheritences.SetCurrentLine(i);

                // Inherited lines without an MI code are left unchanged.
                if (string.IsNullOrWhiteSpace(Inheritences.U_MICode))
                    continue;

                Inheritences.U_Reading = this.U_Reading;
                Inheritences.U_DerivedReading = this.U_DerivedReading;
                Inheritences.U_CalculatedTotalUsage = Inheritences.U_TotalUsage + this.U_DerivedReading;
                Inheritences.U_CalculatedUsageSinceInstall = Inheritences.U_UsageSinceInstall + this.U_DerivedReading;

                if (forUpdate)
                {
                    Inheritences.U_TotalUsage = Inheritences.U_CalculatedTotalUsage;
                    Inheritences.U_UsageSinceInstall = Inheritences.U_CalculatedUsageSinceInstall;
                }
            }

            // The checks run after all lines are filled, and the status becomes Calculated only if
            // they pass.
            CheckCalculatedValue(false);
            CheckInheritences(false);
            this.U_Status = MeterReadingStatus.Calculated;
        }

        internal void SetTemplateMaintenanceOrderProperties()
        {
            // Only the Findings and Values sources load a maintenance order template; any other
            // source leaves the template properties unchanged.
            switch (U_SourceFollowUp)
            {
                case FollowUpSource.Findings:
                    GetMOTemplateFromFindings();
                    break;
                case FollowUpSource.Values:
                    GetMOTemplateFromValues();
                    break;
            }
        }
    }
}
