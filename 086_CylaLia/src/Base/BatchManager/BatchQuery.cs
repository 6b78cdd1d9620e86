/*
 * Builds SQL condition fragments that filter rows by a numeric "Status" column or by a
 * "U_Revision" column. Each fragment starts with AND, so a caller appends it to an existing WHERE
 * clause. An optional table alias gets a dot appended and qualifies the columns. The
 * transaction-based overload reads a per-transaction setting through WorkflowStepSettings and
 * passes it to the enum overload. The revision method first asks the database for the item's
 * default revision.
 */
using CylaLia.Connection;
using System;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Documents.Enums;

namespace CylaLia.Base.BatchManager
{
    public class BatchQuery
    {
        /// <summary>
        /// Backing instance for Manager, created on the first read and returned on each later read.
        /// </summary>
        private static BatchQuery _manager {  get; set; }
        public static BatchQuery Manager
        {
            get
            {
                if (_manager == null)
                    _manager = new BatchQuery();

                return _manager;
            }
        }
        /// <summary>
        /// None keeps status 0, Locked also admits status 2, and NotAccesible also admits status 1.
        /// For example, Locked with tableID "T0" gives AND (T0."Status" = 0 OR T0."Status" = 2)
        /// plus a trailing space.
        /// </summary>
        public string PreparingQueryShowBatchWithStatus(ShowBatchLockedOrNotAccesibleStatusEnum option, string tableID = "")
        {
            var sb = "";
            if (!string.IsNullOrEmpty(tableID))
            {
                tableID += ".";
            }

            switch (option)
            {
                case ShowBatchLockedOrNotAccesibleStatusEnum.None:
                    sb = $"AND {tableID}\"Status\" = 0 ";
                    break;
                case ShowBatchLockedOrNotAccesibleStatusEnum.Locked:
                    sb = $"AND ({tableID}\"Status\" = 0 OR {tableID}\"Status\" = 2) ";
                    break;
                case ShowBatchLockedOrNotAccesibleStatusEnum.NotAccesible:
                    sb = $"AND ({tableID}\"Status\" = 0 OR {tableID}\"Status\" = 1) ";
                    break;
                // Here sb stays empty, as it does for any integer outside the enum, so the query
                // gets no status condition.
                case ShowBatchLockedOrNotAccesibleStatusEnum.LockedAndNotAccesible:
                    break;

            }

            return sb;

        }
        public string PreparingQueryShowBatchWithStatus(WMSConnection conn, TransactionWMS transactionWMS, string tableID = "") 
        {
            switch (transactionWMS)
            {
                case TransactionWMS.ARInvoices:
                    {
                        var showBatchStatus = WorkflowStepSettings.WorkflowStepSettings.Manager.GetValueShowBatchStatus(conn, TransactionWMS.ARInvoices);
                        // The stored setting is cast straight to the enum, so its numbers must
                        // match the enum's members.
                        return PreparingQueryShowBatchWithStatus((ShowBatchLockedOrNotAccesibleStatusEnum)showBatchStatus, tableID);
                    }
                case TransactionWMS.ReturnDeliveryDocuments:
                    {
                        var showBatchStatus = WorkflowStepSettings.WorkflowStepSettings.Manager.GetValueShowBatchStatus(conn, TransactionWMS.ReturnDeliveryDocuments);
                        return PreparingQueryShowBatchWithStatus((ShowBatchLockedOrNotAccesibleStatusEnum)showBatchStatus, tableID);
                    }    
                case TransactionWMS.RemovingSUFrom:
                    {
                        var showBatchStatus = WorkflowStepSettings.WorkflowStepSettings.Manager.GetValueShowBatchStatus(conn, TransactionWMS.RemovingSUFrom);
                        return PreparingQueryShowBatchWithStatus((ShowBatchLockedOrNotAccesibleStatusEnum)showBatchStatus, tableID);
                    }
                    
                // All three of these transactions get the None fragment, which keeps status 0
                // only.
                case TransactionWMS.PutAway:
                case TransactionWMS.PickAndPack:
                case TransactionWMS.TransferringSU:
                    {
                        var showBatchStatus = WorkflowStepSettings.WorkflowStepSettings.Manager.GetValueShowBatchStatus(conn, TransactionWMS.RemovingSUFrom);
                        return PreparingQueryShowBatchWithStatus(ShowBatchLockedOrNotAccesibleStatusEnum.None, tableID);
                    }
                // Any other transaction gets the empty fragment and therefore no status filter.
                default:
                    return PreparingQueryShowBatchWithStatus(ShowBatchLockedOrNotAccesibleStatusEnum.LockedAndNotAccesible, tableID);
            }
        }

        public string PreparingQueryRevisionPickingBasedOnBaseDoc(WMSConnection conn, string itemCode, string revisionCode = "", string tableID = "") 
        {
            if (!string.IsNullOrEmpty(tableID))
            {
                tableID += ".";
            }

            // Doubling the single quotes keeps the item code inside the SQL literal, and a null
            // item code interpolates as empty. The lookup picks the revision marked U_Default =
            // 'Y' for that parent item.
            var queryRevisionBasedOnBase = $"SELECT T1.\"U_Code\" FROM \"@CT_PF_OIDT\" T0 INNER JOIN \"@CT_PF_IDT1\" T1 ON T1.\"Code\" = T0.\"Code\" WHERE T1.\"U_ParentItemCode\" = '{itemCode?.Replace("'", "''")}' AND T1.\"U_Default\" = 'Y'";
            var revisionCodeBasedOnBase = conn.ExecuteScalar<string>(queryRevisionBasedOnBase);
            // If no revision is requested, or the requested one equals the default, both default
            // and blank revisions match; otherwise only the requested one matches. For example,
            // with default B, "" or "B" gives the B-or-blank condition, while "C" gives only 'C'.
            if ((!string.IsNullOrEmpty(revisionCode)&&revisionCode.Equals(revisionCodeBasedOnBase)) || string.IsNullOrEmpty(revisionCode))
            {

                // COALESCE makes a NULL revision compare as blank. If the lookup yields null, both
                // comparisons are against ''.
                return $"AND (COALESCE({tableID}\"U_Revision\", '') = '{revisionCodeBasedOnBase?.Replace("'", "''")}' OR COALESCE({tableID}\"U_Revision\", '') = '')" ;
            }
            else 
            {
                return $"AND COALESCE({tableID}\"U_Revision\", '') = '{revisionCode.Replace("'", "''")}'";
            }
        }
  
    }
}
