/*
 * Routes warehouse document work through the CT_WMS_SEMAPHOR database procedure, using CALL syntax
 * on HANA connections and EXEC otherwise. Each method reads its switches and the wait value from
 * the per-connection SemaphorManager, and most skip the call unless the semaphore is enabled. The
 * procedure's third argument selects the action: either a document type, to claim that document,
 * or the 'Refresh' and 'Decelerate' actions with filler arguments. Only the claim path looks at
 * the result, and it throws when the procedure returns 0.
 */
using CylaLia.Base.Managers;
using CylaLia.Base.Tools;
using CylaLia.Connection;
using System;

namespace CylaLia.Base.Tools
{
    public class SemaphorTools
    {
        private static SemaphorTools _semaphorTools { get; set; }

        /// <summary>
        /// Created on first access and reused by every later caller.
        /// </summary>
        public static SemaphorTools Manager
        {
            get
            {
                if (_semaphorTools == null)
                {
                    _semaphorTools = new SemaphorTools();
                }

                return _semaphorTools;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// it's becomes it''s. Null stays null and interpolates as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        public void RefreshSemaphor(CylaLia.Connection.WMSConnection conn, string baseDocType)
        {
            // All three settings must hold. The procedure then gets an empty address and user,
            // docEntry 0 and the configured wait value, and its result is discarded.
            if (SemaphorManager.Manager(conn).StatusEnabledSemaphor == true &&
                SemaphorManager.Manager(conn).TransactionCheckedInCustomConfig(baseDocType) &&
                SemaphorManager.Manager(conn).StatusEnabledWaitTime)
            {
                if (conn.IsHana)
                {
                    var result = conn.ExecuteScalar<int>($"CALL \"CT_WMS_SEMAPHOR\" ('', '', 'Refresh', 0, {SemaphorManager.Manager(conn).TimeWaitValue}) ");
                }
                else
                {
                    var result = conn.ExecuteScalar<int>($"EXEC \"CT_WMS_SEMAPHOR\" '', '', 'Refresh', 0, {SemaphorManager.Manager(conn).TimeWaitValue} ");
                }
            }
        }


        public void DecelerateSemaphorForUserAndDevId(CylaLia.Connection.WMSConnection conn, string addressIPv4, string userCodeWMS)
        {
            // Only the enabled switch is checked, so deceleration runs for any document type.
            if (SemaphorManager.Manager(conn).StatusEnabledSemaphor == true)
            {
                if (conn.IsHana)
                {
                    var result = conn.ExecuteScalar<int>($"CALL \"CT_WMS_SEMAPHOR\" ('{EscapeSql(addressIPv4)}', '{EscapeSql(userCodeWMS)}', 'Decelerate', 0, 0) ");
                }
                else
                {
                    var result = conn.ExecuteScalar<int>($"EXEC \"CT_WMS_SEMAPHOR\" '{EscapeSql(addressIPv4)}', '{EscapeSql(userCodeWMS)}', 'Decelerate', 0, 0 ");
                }
            }
        }



        /// <summary>
        /// Claims the document without checking any settings. A result of 0 means the document is
        /// already taken and raises an exception; any other value lets the caller proceed.
        /// </summary>
        public void ToPassBySemaphor(CylaLia.Connection.WMSConnection conn, string addressIPv4, string userCodeWMS, string baseDocType, int docEntry)
        {
            int result = -1;
            if (conn.IsHana)
            {
                result = conn.ExecuteScalar<int>($"CALL  \"CT_WMS_SEMAPHOR\" ('{EscapeSql(addressIPv4)}', '{EscapeSql(userCodeWMS)}', '{EscapeSql(baseDocType)}', {docEntry}, {SemaphorManager.Manager(conn).TimeWaitValue}) ");
            }
            else
            {
                result = conn.ExecuteScalar<int>($"EXEC  \"CT_WMS_SEMAPHOR\" '{EscapeSql(addressIPv4)}', '{EscapeSql(userCodeWMS)}', '{EscapeSql(baseDocType)}', {docEntry}, {SemaphorManager.Manager(conn).TimeWaitValue} ");
            }

            if (result == 0)
            {
                throw new Exception("This Inventory Transfer Request has already been booked.");
            }
        }


        /// <summary>
        /// Claims only when the semaphore is enabled and the document type is checked in the custom
        /// config. Otherwise it returns without calling the procedure.
        /// </summary>
        public void ToPassBySemaphorWithValidation(CylaLia.Connection.WMSConnection conn, string addressIPv4, string userCodeWMS, string baseDocType, int docEntry)
        {
            if (SemaphorManager.Manager(conn).StatusEnabledSemaphor == true &&
                SemaphorManager.Manager(conn).TransactionCheckedInCustomConfig(baseDocType))
            {
                ToPassBySemaphor(conn, addressIPv4, userCodeWMS, baseDocType, docEntry);
            }
        }
    }
}
