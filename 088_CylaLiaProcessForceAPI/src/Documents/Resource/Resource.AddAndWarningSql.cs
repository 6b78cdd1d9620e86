/*
 * Validates a resource before it is inserted, derives its SQL variable text and generated code,
 * and after a successful insert creates its matching resource calendar. BeforeAdd runs its checks
 * in a fixed order and throws on the first one that fails. It then calls SetSqlVariables, which
 * fills the warning variable and asks each planning information line to fill its own, before
 * assigning Code and Name and deferring to the base class. AfterAdd synchronizes and, outside a
 * bulk transaction, adds one calendar; the overload taking several codes and a connection creates
 * the calendars through a bulk container instead.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Bulk;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Documents.Calendars.ResourceCalendar;

namespace CylaLia.ProcessForce.API.Documents.Resource
{
    internal partial class Resource : UDOBean, IResource
    {
        #region Methods
        /// <summary>
        /// Any failing check throws, so the base BeforeAdd is reached only when every rule below
        /// passes.
        /// </summary>
        protected override bool BeforeAdd()
        {
            try
            {
                if (string.IsNullOrEmpty(U_RscCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCodeMissing"), "Resource");
                }

                if (CheckRscCodesAgainstSpecificCharacters(U_RscCode))
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCodeContainsForbiddenChars"),
                        "Resource");
                }

                // At least one resource is required; a count of zero is rejected like a negative
                // one.
                if (U_ResourceCount <= 0)
                {
                    throw new NumberOfResourceslessZeroException(
                        Translation.GetTranslatedMessage("CT_PF_ORSC_ResourceCountLessZero"));
                }

                // A subcontractor needs both a vendor and an item, so a vendor with an empty item
                // code still throws.
                if (U_RscType == ResourceType.Subcontractor)
                {
                    if (string.IsNullOrEmpty(U_VendorCode) || string.IsNullOrEmpty(U_ItemCode))
                    {
                        throw new Exception(Translation.GetTranslatedMessage("CT_PF_Resource_SubcontractResourceVendorItemAreRequired"));
                    }
                }

                CheckIfLinkedToolIsDifferentThanTool();
                // A true result is treated as a repeated linked tool code and rejected.
                if (CheckIfToolsAreNotDuplicate())
                {
                    throw new UDOException("Linked tool codes must not be repeated.", "Resource");
                }
                ValidateCyclesHasPositiveNumber();
                ValidateTimesHavePositiveValue();
                ValidateRunTimeHasFixedValueWhenHasCycleOn();
                ValidateWarehouses();
                ValidateTimeRates();

                // The default and alternative items are checked for inactivity only when the
                // activity flag is exactly "U".
                if (!string.IsNullOrEmpty(U_Activity) && U_Activity == "U")
                {
                    ValidateInactivityInDefaultItems();
                    ValidateInactivityInAlternativeItems();
                }

                if (U_Infinite == YesNoType.Yes && U_RscType == ResourceType.Labour)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_ResourceCannotBeInfiniteForLabour"), "Resource");
                }

                // The variables are derived only after every validation has passed, so a rejected
                // resource never reaches this step.
                SetSqlVariables();
                string generatedCode = GenerateCode();
                // Code and Name both receive the same generated value.
                Code = generatedCode;
                Name = generatedCode;

                ValidateNewCosting();
                return base.BeforeAdd();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void SetWarningSqlVariable()
        {
            try
            {
                if (U_IsWarnSqlEnabled == YesNoType.Yes)
                {
                    U_WarningSqlVariable = U_WarningSqlQuery;
                    return;
                }
                // An undefined table or an empty field clears the variable to an empty string
                // instead of building a partial reference.
                if (U_WarningTable == ResourcePlanningInformationTableType.Undefined || string.IsNullOrEmpty(U_WarningField))
                {
                    U_WarningSqlVariable = "";
                    return;
                }

                string tableName = GetSqlVariableTableName();
                // A table type that has no mapping yields an empty name, which also clears the
                // variable.
                if (string.IsNullOrEmpty(tableName))
                {
                    U_WarningSqlVariable = "";
                    return;
                }

                U_WarningSqlVariable = string.Format("{0}.{1}", tableName, U_WarningField);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Maps each supported warning table type to its table name; any other value returns an
        /// empty string.
        /// </summary>
        private string GetSqlVariableTableName()
        {
            if (U_WarningTable == ResourcePlanningInformationTableType.ManufacturingOrder)
            {
                return "@OMOR";
            }
            if (U_WarningTable == ResourcePlanningInformationTableType.Operation)
            {
                return "@MOR12";
            }
            if (U_WarningTable == ResourcePlanningInformationTableType.Resource)
            {
                return "@MOR16";
            }
            if (U_WarningTable == ResourcePlanningInformationTableType.Dynamic)
            {
                return "@Dyn";
            }
            return "";
        }

        /// <summary>
        /// The resource's own warning variable is set first, then each planning information line
        /// derives its own variable.
        /// </summary>
        private void SetSqlVariables()
        {
            SetWarningSqlVariable();
            foreach (IResourcePlanningInformation planningInformation in PlanningInformation)
            {
                planningInformation.SetSqlVariable();
            }
        }

        /// <summary>
        /// The rate enums are compared as integers, so any value above 3, such as 4, is rejected
        /// with a rate-specific message.
        /// </summary>
        private void ValidateTimeRates()
        {
            if ((int) U_QueueRate > 3)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceQueueRateInvalid"));
            }
            if ((int) U_SetupRate > 3)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceSetupRateInvalid"));
            }
            if ((int) U_StockRate > 3)
            {
                throw new Exception(Translation.GetTranslatedMessage("CT_PF_ResourceStockRateInvalid"));
            }
        }

        /// <summary>
        /// On failure nothing runs, not even the base AfterAdd.
        /// </summary>
        public override void AfterAdd(bool sucess)
        {
            try
            {
                if (sucess)
                {
                    Synchronize();
                    // Inside a bulk transaction no single calendar is added here; the bulk
                    // overload serves that case.
                    if (!BulkTransaction)
                    {
                        ResourceCallendarAdd(sucess);
                    }

                    base.AfterAdd(sucess);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// A nonzero result from Add throws. The catch then rewraps every exception, including that
        /// one, into the creation-failed message carrying the inner text.
        /// </summary>
        internal void ResourceCallendarAdd(bool sucess)
        {
            try
            {
                if (!sucess) return;

                IResourceCalendar resourceCalendar = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCalendar);
                resourceCalendar.U_ResourceCode = U_RscCode;
                if (resourceCalendar.Add() != 0)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Resource_ResourceCalendarEntryCreationFailedError"), "CT_PF_Resource");
                }
            }
            catch (Exception ex)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Resource_ResourceCalendarEntryCreationFailedException",
                            ex.Message), "CT_PF_Resource");
            }
        }

        /// <summary>
        /// Creates one calendar per resource code and submits them together in a single Process
        /// call on the supplied connection. Any failure is rewrapped in the same way as in the
        /// single overload.
        /// </summary>
        internal void ResourceCallendarAdd(bool sucess, IEnumerable<string> rescodes, DbConnection connection)
        {
            try
            {
                if (!sucess) return;

                BulkUdoContainer<IResourceCalendar> bulkUdoContianer = new BulkUdoContainer<IResourceCalendar>(Token);
                foreach (var rescode in rescodes)
                {
                    IResourceCalendar resourceCalendar = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ResourceCalendar);
                    resourceCalendar.U_ResourceCode = rescode;
                    bulkUdoContianer.Set(resourceCalendar);
                }
                bulkUdoContianer.Process(connection);
            }
            catch (Exception ex)
            {
                throw new UDOException(Translation.GetTranslatedMessage("CT_PF_Resource_ResourceCalendarEntryCreationFailedException",
                    ex.Message), "CT_PF_Resource");
            }
        }

        #endregion Methods
    }
}
