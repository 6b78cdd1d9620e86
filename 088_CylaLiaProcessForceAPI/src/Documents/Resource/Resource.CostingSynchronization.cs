/*
 * Validation and post-update work for a resource document. The validators throw translated
 * exceptions when the resource is still a default in linked data, has a negative time, lacks a
 * fixed run rate while cycles are on, or needs costing while the data layer is disconnected. After
 * a successful update, AfterUpdate runs costing restoration, then moves the resource calendar to a
 * changed resource code, then calls the base class. _originalResourceCode carries the previous
 * code from the update into the calendar step. CorrectResourceGroup clears the group code when the
 * form's group-name source is empty.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents._Bill_Of_Materials_.BillOfMaterials.Exceptions;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.DynamicCosting.Restoration;
using CylaLia.ProcessForce.API.Enumerators;
using SAPbouiCOM;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal partial class Resource : UDOBean, IResource
    {
        #region "Methods"

        /// <summary>
        /// Checks three tables in turn (operations, routings, BOMs) for rows where this resource is
        /// flagged default; the first table with any match throws, naming the code in its first
        /// returned row.
        /// </summary>
        private void ValidateInactivityInDefaultItems()
        {
            var defaultOperationsInactivityValidator = new QueryManager();
            defaultOperationsInactivityValidator.SimpleTableName = "@CT_PF_OPR2";
            defaultOperationsInactivityValidator.SetSimpleResultFields("U_OprCode");
            defaultOperationsInactivityValidator.SetSimpleWhereFields("U_RscCode", "U_IsDefault");

            // Parameters bind in the order given to SetSimpleWhereFields, so U_RscCode matches the
            // resource code and U_IsDefault must equal "Y".
            using (CTRecordset rs = defaultOperationsInactivityValidator.ExecuteSimpleParameters(Token, U_RscCode, "Y"))
            {
                if (rs.RecordCount > 0)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceActivityCanNotBeChangedOpr", rs.Fields.Item(0).Value));
            }

            var defaultRoutingInactivityValidator = new QueryManager();
            defaultRoutingInactivityValidator.SimpleTableName = "@CT_PF_RTG3";
            defaultRoutingInactivityValidator.SetSimpleResultFields("U_RtgCode");
            defaultRoutingInactivityValidator.SetSimpleWhereFields("U_RscCode", "U_IsDefault");

            using (CTRecordset rs = defaultRoutingInactivityValidator.ExecuteSimpleParameters(Token, U_RscCode, "Y"))
            {
                if (rs.RecordCount > 0)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceActivityCanNotBeChangedRtg", rs.Fields.Item(0).Value));
            }

            var defaultBOMInactivityValidator = new QueryManager();
            defaultBOMInactivityValidator.SimpleTableName = "@CT_PF_BOM16";
            defaultBOMInactivityValidator.SetSimpleResultFields("U_BomCode");
            defaultBOMInactivityValidator.SetSimpleWhereFields("U_RscCode", "U_IsDefault");
            
            using (CTRecordset rs = defaultBOMInactivityValidator.ExecuteSimpleParameters(Token, U_RscCode, "Y"))
            {
                if (rs.RecordCount > 0)
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceActivityCanNotBeChangedBom", rs.Fields.Item(0).Value));
            }
        }

        /// <summary>
        /// Acts only when the code changed and the old code is non-empty, relinking the calendar
        /// found under the old code to the new one. Inside that branch _originalResourceCode is set
        /// to the current code on every path, including failures, so a later call will not try the
        /// same move again. The catch rewraps every exception, including the UDOExceptions thrown
        /// here, so callers see the inner message embedded in the "failed exception" text.
        /// </summary>
        internal void ResourceCallendarChangeAfterUpdate()
        {
            try
            {
                if ((_originalResourceCode != U_RscCode && !string.IsNullOrEmpty(_originalResourceCode)))
                {
                    IResourceCalendar resourceCalendar = (IResourceCalendar)UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCalendar);
                    if (resourceCalendar.GetByResourceCode(_originalResourceCode))
                    {
                        resourceCalendar.U_ResourceCode = U_RscCode;

                        // Any non-zero return from Update counts as failure.
                        if (resourceCalendar.Update() != 0)
                        {
                            _originalResourceCode = U_RscCode;
                            throw new Core.UDOException(Translation.GetTranslatedMessage("CT_PF_Resource_ResourceCalendarEntryUpdateFailedError"), "CT_PF_Resource");
                        }
                        _originalResourceCode = U_RscCode;
                    }
                    else
                    {
                        _originalResourceCode = U_RscCode;
                        throw new Core.UDOException(Translation.GetTranslatedMessage("CT_PF_Resource_ResourceCalendarEntryUpdateFailedError"), "CT_PF_Resource");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Core.UDOException(Translation.GetTranslatedMessage("CT_PF_Resource_ResourceCalendarEntryUpdateFailedException", ex.Message), "CT_PF_Resource");
            }
        }

        /// <summary>
        /// Work runs only on success, in a fixed order: costing sync, then the calendar move unless
        /// in a bulk transaction, then the base class. An exception from either step means
        /// base.AfterUpdate is never reached.
        /// </summary>
        public override void AfterUpdate(bool sucess)
        {
            if (sucess)
            {
                Synchronize();
                if (!BulkTransaction)
                {
                    ResourceCallendarChangeAfterUpdate();
                }
                base.AfterUpdate(sucess);
            }
        }

        /// <summary>
        /// The connection check applies only when synchronization is enabled; unlike Synchronize,
        /// BulkTransaction is not considered here.
        /// </summary>
        private void ValidateNewCosting()
        {
            if (!DisableSynchronization) {

                if (DataLayer.GetLayerState(Token) != DataLayerState.Connected) 
                {
                    throw new Exception(Translation.GetTranslatedMessage("CT_PF_DataLayerIsNotInitializedForDynCostRsc"));
                }
            }
            
        }

        /// <summary>
        /// The connection check throws a plain Exception before the manager exists, so it is not
        /// wrapped. Failures in Initialize or Restore are rewrapped with UDOCode, and the manager
        /// is disposed in every case by the finally block.
        /// </summary>
        private void CostingSynchronize()
        {   
            if (DataLayer.GetLayerState(Token) != DataLayerState.Connected) 
            {
                 throw new Exception(Translation.GetTranslatedMessage("CT_PF_DataLayerIsNotInitializedForDynCostRsc"));
            }

            var costingSynchronizationManager = new ResourceCostingRestorationManager(Token);
            try
            {
                costingSynchronizationManager.Initialize();
                costingSynchronizationManager.Restore();
            }
            catch (Exception ex)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCosting_SynchronizationFailure", ex.Message), UDOCode);
            }
            finally
            {
                costingSynchronizationManager.Dispose();
            }
        }

        /// <summary>
        /// Either flag skips costing; for example, in a bulk transaction AfterUpdate also skips the
        /// calendar move, so neither runs.
        /// </summary>
        private void Synchronize()
        {
            if (DisableSynchronization || BulkTransaction)
                return;
            CostingSynchronize();
        }

        private void ValidateRunTimeHasFixedValueWhenHasCycleOn()
        {
            // The run-rate rule applies only when cycles are on.
            if (U_HasCycles != YesNoType.Yes) return;

            // With cycles on, only the three fixed rate types (hours, minutes, seconds) are
            // accepted.
            if (U_RunRate != RateType.FixedHours && U_RunRate != RateType.FixedMinutes && U_RunRate != RateType.FixedSeconds)
                throw new RunRateNotValidValueException(Translation.GetTranslatedMessage("CT_PF_RUN_RATE_HAS_INVALID_VALUE"));
        }

        /// <summary>
        /// Math.Sign returns -1 only for negative values, so zero passes. Checks run in order
        /// queue, setup, run, stock, and the first negative value throws.
        /// </summary>
        private void ValidateTimesHavePositiveValue()
        {
            if (Math.Sign(U_QueueTime) == -1)
                throw new ResourceTimesNotValidException(Translation.GetTranslatedMessage("CT_PF_RESOURCE_QUEUE_TIME_HAS_POSITIVE_VALUE"));
            if (Math.Sign(U_SetupTime) == -1)
                throw new ResourceTimesNotValidException(Translation.GetTranslatedMessage("CT_PF_RESOURCE_SETUP_TIME_HAS_POSITIVE_VALUE"));
            if (Math.Sign(U_RunTime) == -1)
                throw new ResourceTimesNotValidException(Translation.GetTranslatedMessage("CT_PF_RESOURCE_RUN_TIME_HAS_POSITIVE_VALUE"));
            if (Math.Sign(U_StockTime) == -1)
                throw new ResourceTimesNotValidException(Translation.GetTranslatedMessage("CT_PF_RESOURCE_STOCK_TIME_HAS_POSITIVE_VALUE"));
        }

        /// <summary>
        /// Reads the "GrpNameDS" user data source from the form. An empty value clears
        /// U_RscGrpCode, while any other value leaves it unchanged.
        /// </summary>
        public void CorrectResourceGroup(Form form)
        {
            DataSources dataSources;
            UserDataSources userDataSources;
            UserDataSource userDataSource;

            dataSources = form.DataSources;
            userDataSources = dataSources.UserDataSources;
            userDataSource = userDataSources.Item("GrpNameDS");

            if (userDataSource.ValueEx == "")
            {
                U_RscGrpCode = "";
            }
            // Releases the three COM wrappers obtained above.
            Memory.ReleaseComObject(userDataSource, userDataSources, dataSources);
        }

        #endregion
    }
}
