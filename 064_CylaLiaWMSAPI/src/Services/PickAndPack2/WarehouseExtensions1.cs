/*
 * Extension methods on WMSConnection that each run a single ExecuteScalar query and return one
 * value. The values describe warehouses, the company, items, and serial and batch numbers, read
 * from the OWHS, OADM, OITM, OSRN and OBTN tables. String arguments pass through a parameter
 * helper before they go into the SQL text. The boolean helpers compare a returned flag with "Y"
 * ignoring case, and GetManageSerialMethodOnReleaseOnly builds on two of the other lookups. The
 * batch and serial entry lookups drop the item filter when no item code is given.
 */
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Tools.CustomConfig;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WMS.API.Extensions;
using CylaLia.WMS.API.Services.PickAndPack;
using System;

namespace CylaLia.WMS.API.Services.PickAndPack2
{
    public static class WarehouseExtensions1
    {
        public static string WhsName(this WMSConnection connection, string whsCode)
        {
            return connection.ExecuteScalar<string>($"SELECT \"WhsName\" FROM \"OWHS\" WHERE \"WhsCode\" = {Parameters.ParseParameter(whsCode)}");
        }

        public static bool BinEnabled(this WMSConnection connection, string whsCode)
        {
            // True only when the warehouse's BinActivat flag is Y in either case; this comparison
            // uses the invariant culture.
            return connection.ExecuteScalar<string>($"SELECT T0.\"BinActivat\" FROM \"OWHS\" T0 WHERE T0.\"WhsCode\" = {Parameters.ParseParameter(whsCode)}")
                .Equals("Y", StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsAllowPickListWithEmptyBinLocation(this WMSConnection connection)
        {
            // Reads the company-wide EmptyPKL flag from OADM, whose single row serves every
            // warehouse; the comparison uses the current culture.
            return connection.ExecuteScalar<string>("SELECT \"EmptyPKL\" FROM \"OADM\"").Equals("Y", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Finds the serial's SysNumber by item and serial text; GetSysNumberForItemSerialNumber
        /// runs the same filter with its conditions in the other order.
        /// </summary>
        public static int SysNumberForSerialNumber(this WMSConnection connection, string itemCode, string serialNumber)
            => connection.ExecuteScalar<int>($"SELECT \"SysNumber\" FROM \"OSRN\" WHERE \"ItemCode\" = {Parameters.ParseParameter(itemCode)} AND \"DistNumber\" = {Parameters.ParseParameter(serialNumber)}");

        /// <summary>
        /// The entry number goes into the SQL text directly, inside quotes, instead of through the
        /// parameter helper.
        /// </summary>
        public static int SysNumberForSerialAbsEntry(this WMSConnection connection, string itemCode, int absEntry)
         => connection.ExecuteScalar<int>($"SELECT \"SysNumber\" FROM \"OSRN\" WHERE \"ItemCode\" = {Parameters.ParseParameter(itemCode)} AND \"AbsEntry\" = '{absEntry}'");
        public static int GetSysNumberForItemSerialNumber(this WMSConnection connection, string itemCode, string serialNumber)
            => connection.ExecuteScalar<int>(
                    @$"SELECT ""SysNumber"" FROM ""OSRN"" WHERE ""DistNumber"" = {Parameters.ParseParameter(serialNumber)} AND ""ItemCode"" = {Parameters.ParseParameter(itemCode)}");

        public static bool IsCatchWeightItem(this WMSConnection connection, string itemCode)
        {
            // Only batch-managed items can qualify, so a serial or unmanaged item gives no row and
            // the method returns false.
            string Query = @$"
SELECT ""U_CTCatchWeight"" FROM ""OITM"" WHERE ""ManBtchNum"" = 'Y' AND ""ItemCode"" = {Parameters.ParseParameter(itemCode)}";
            return string.Equals(connection.ExecuteScalar<string>(Query), "Y", StringComparison.CurrentCultureIgnoreCase);
        }

        public static string GetInventoryUoM(this WMSConnection connection, string itemCode)
        {
            // The LEFT JOIN keeps the item row even when no OUOM row matches. The unit entry is
            // then NULL, and because NULL != -1 is not true the CASE returns '', as it does for
            // entry -1.
            return connection.ExecuteScalar<string>(@$"SELECT CASE WHEN iuom.""UomEntry"" != -1 THEN iuom.""UomCode"" ELSE '' END AS ""IUoMCode"" 
            FROM ""OITM"" i 
            LEFT JOIN ""OUOM"" iuom ON iuom.""UomEntry"" = i.""IUoMEntry"" 
            WHERE ""ItemCode"" = {Parameters.ParseParameter(itemCode)}");
        }

        public static string GetManageType(this WMSConnection connection, string itemCode)
        {
            // Batch management is checked first, so an item flagged for both batch and serial
            // gives 'B'; an item with neither flag gives 'N'.
            return connection.ExecuteScalar<string>(
$"SELECT CASE WHEN \"ManBtchNum\" = 'Y' THEN 'B' WHEN \"ManSerNum\" = 'Y' THEN 'S' ELSE 'N' END  FROM \"OITM\" WHERE \"ItemCode\" = {Parameters.ParseParameter(itemCode)}");
        }

        public static string GetManageMethod(this WMSConnection connection, string itemCode)
        {
            return connection.ExecuteScalar<string>(
$"SELECT \"MngMethod\" FROM \"OITM\" WHERE \"ItemCode\" = {Parameters.ParseParameter(itemCode)}");
        }
        public static int GetIssuePriBy(this WMSConnection connection, string itemCode)
        {
            return connection.ExecuteScalar<int>(
$"SELECT \"IssuePriBy\" FROM \"OITM\" WHERE \"ItemCode\" = {Parameters.ParseParameter(itemCode)}");
        }

        public static bool GetManageSerialMethodOnReleaseOnly(this WMSConnection connection, string itemCode)
        {
            // True only for serial-managed items whose MngMethod is R. The && operator
            // short-circuits, so the second query runs only when the method is R.
            return connection.GetManageMethod(itemCode).Equals("R", StringComparison.CurrentCultureIgnoreCase) && connection.GetManageType(itemCode).Equals("S", StringComparison.CurrentCultureIgnoreCase);
        }
        /// <summary>
        /// Returns the batch's OBTN AbsEntry. With a null or empty item code the match is on batch
        /// number alone, so a batch number shared by several items can match more than one row.
        /// </summary>
        public static int BatchAbs(this WMSConnection connection, string itemCode, string distNumber)
        {
            if(!string.IsNullOrEmpty(itemCode) )
            {
               var res = connection.ExecuteScalar<int>($"SELECT T0.\"AbsEntry\" FROM \"OBTN\" T0 WHERE T0.\"ItemCode\" = {ParamBuilder.ParseParameter(itemCode)} AND T0.\"DistNumber\" = {ParamBuilder.ParseParameter(distNumber)}");
                return  res;
            }
            return connection.ExecuteScalar<int>($"SELECT T0.\"AbsEntry\" FROM \"OBTN\" T0 WHERE T0.\"DistNumber\" = {ParamBuilder.ParseParameter(distNumber)}");
        }
        /// <summary>
        /// The serial counterpart of BatchAbs, with the same fallback to a serial-number-only match
        /// when itemCode is empty.
        /// </summary>
        public static int SerialAbs(this WMSConnection connection, string itemCode, string distNumber)
        {
            if (!string.IsNullOrEmpty(itemCode))
            {
                return connection.ExecuteScalar<int>($"SELECT T0.\"AbsEntry\" FROM \"OSRN\" T0 WHERE T0.\"ItemCode\" = {ParamBuilder.ParseParameter(itemCode)} AND T0.\"DistNumber\" = {ParamBuilder.ParseParameter(distNumber)}");
            }

            return connection.ExecuteScalar<int>($"SELECT T0.\"AbsEntry\" FROM \"OSRN\" T0 WHERE T0.\"DistNumber\" = {ParamBuilder.ParseParameter(distNumber)}");
        }
    }
}
