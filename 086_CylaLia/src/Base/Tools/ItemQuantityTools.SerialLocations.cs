/*
 * Works out how much serial-managed stock is actually free in bin locations by subtracting
 * committed quantities read from the SAP serial, bin and allocation tables.
 * PrepareListLocationRealAvailableQty gets per-bin allocated totals from
 * GetListLocationWithAllocatedQtySerials, lowers each matching location's OnHandQty, copies the
 * result into the other quantity fields, and removes locations left with nothing.
 * GetRealAvailableQtyForSerialAndBin returns the free quantity of one serial in one bin, and can
 * also net out open storage units. Manager hands out one shared ManageSerial instance.
 */
using CylaLia.Base.Extensions;
using System;
using CylaLia.Tools.Documents;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.Connection;

namespace CylaLia.Base.Tools
{
    public partial class ItemQuantityTools
    {
        public partial class ManageSerial
        {
            private static ManageSerial _manager { get; set; }
            public static ManageSerial Manager
            {
                get
                {
                    // The instance is created on first access and reused on every later call.
                    if (_manager == null)
                    {
                        _manager = new ManageSerial();
                    }
                    return _manager;
                }
            }
            private List<SimpleBusinessItem> GetListLocationWithAllocatedQtySerials(TransactionWMS transaction, WMSConnection conn, string itemCode, string whsCode)
            {
                // When the matching configuration flag is set, an empty list is returned, so no
                // bin gets reduced for that transaction type.
                if (transaction == TransactionWMS.STOCK_TRANSFER && CustomConfig.CustomConfigurationManager.GetReader(conn).ReadBoolValue("chbStockTransferSkipSAPAllocationQuantity"))
                {
                    return new List<SimpleBusinessItem>();
                }
                if (transaction == TransactionWMS.SALES_DELIVERY && CustomConfig.CustomConfigurationManager.GetReader(conn).ReadBoolValue("DeliverySkipSAPAllocationQuantity"))
                {
                    return new List<SimpleBusinessItem>();
                }
                // Sums the committed quantity per bin code for the item in the warehouse and keeps
                // only bins whose total is positive. Single quotes are doubled before insertion,
                // so O'Neil becomes O''Neil.
                string query = string.Format(@"
SELECT SUM(T1.""CommitQty"") AS ""AllocQty"", T3.""BinCode"" FROM ""OSRN"" T0 
    INNER JOIN ""OSRQ"" T1 ON T0.""SysNumber"" = T1.""SysNumber"" AND T1.""ItemCode"" = T0.""ItemCode""
    INNER JOIN ""OSBQ"" T2 ON T2.""SnBMDAbs"" = T0.""AbsEntry""
    INNER JOIN ""OBIN"" T3 ON T3.""AbsEntry"" = T2.""BinAbs""
WHERE T0.""ItemCode"" = N'{0}'
    AND T1.""WhsCode"" = N'{1}'
GROUP BY 
        T3.""BinCode""
HAVING SUM(T1.""CommitQty"") > 0
", itemCode?.Replace("'", "''"), whsCode?.Replace("'", "''"));
                int len;
                return conn.ExecuteList(query, out len);
            }
            /// <summary>
            /// Adjust qty on list with allocated qty for BinLocations
            /// </summary>
            public void PrepareListLocationRealAvailableQty(TransactionWMS transaction, WMSConnection conn, List<SimpleBusinessItem> listLocation, string itemCode, string whsCode, BusinessItem value)
            {
                // A positive PickAbsEntry on value leaves the list untouched.
                if (value != null && value.GetValue<int>("PickAbsEntry", -1) > 0)
                {
                    return;
                }
                var listFromSAP = GetListLocationWithAllocatedQtySerials(transaction, conn, itemCode, whsCode);
                // These are the field names that get overwritten with the adjusted OnHandQty.
                var fieldsName = ListFieldsNameToChangeQty(listLocation);
                foreach (var itm in listLocation)
                {
                    // SAP rows are matched to locations by BinCode equality.
                    var foundLoc = listFromSAP.FirstOrDefault(prp => prp.Header["BinCode"].Equals(itm.Header["BinCode"]));
                    if (foundLoc != null)
                    {
                        // Example: OnHandQty 5 with AllocQty 3 leaves 2.
                        itm.Header["OnHandQty"] -= foundLoc.Header["AllocQty"];
                        if (transaction == TransactionWMS.SALES_ORDER)
                        {
                            // For sales orders, serial-managed ("S") quantities already selected
                            // on license plates in this bin are added back. Continuing the
                            // example, 2 plus 1 selected gives 3.
                            double qtyLicensePlate = value.LicensePlates
                                .Where(whs => whs["BinAbs"] == itm.Header["AbsEntry"])
                                .SelectMany(w => w.Childs)
                                .SelectMany(e => e.Properties)
                                .Where(w => w.GetValue<string>("ManageType").EqualsICIC("S"))
                                .Sum(it => it.GetValue<double>("SelectedQty"));
                            itm.Header["OnHandQty"] += qtyLicensePlate;
                        }
                        foreach (var fld in fieldsName)
                        {
                            // The other quantity fields get the same adjusted value so they agree
                            // with OnHandQty.
                            itm.Header[fld] = itm.Header["OnHandQty"];
                        }
                    }
                    //NOTE: If no location in stock, the call should not return this location.
                }
                // Every location at zero or below is dropped, including unmatched ones whose stock
                // was already non-positive.
                listLocation.RemoveAll(prp => prp.Header["OnHandQty"] <= 0);
            }

            public double GetRealAvailableQtyForSerialAndBin(WMSConnection conn, string itemCode, string serialNumber, int binAbsEntry, bool withoutSU = true)
            {
                StringBuilder query = new StringBuilder();
                // Only on-hand rows where the serial's commit quantity is null or zero are
                // counted. {2} is the bin AbsEntry.
                query.Append(@"
SELECT SUM(T0.""OnHandQty"") FROM (
SELECT T2.""OnHandQty"" FROM ""OSRN"" T0
    INNER JOIN ""OSRQ"" T1 ON T1.""SysNumber"" = T0.""SysNumber"" AND T1.""ItemCode"" = T0.""ItemCode""
    INNER JOIN ""OSBQ"" T2 ON T2.""SnBMDAbs"" = T1.""MdAbsEntry""
    INNER JOIN ""OBIN"" T3 ON T3.""AbsEntry"" = T2.""BinAbs""
WHERE 
    T0.""ItemCode"" = N'{0}'
    AND T0.""DistNumber"" = N'{1}'
    AND (T1.""CommitQty"" IS NULL OR T1.""CommitQty"" = 0)
    AND T3.""AbsEntry"" = {2}");
                if (withoutSU)
                {
                    // Quantities of the serial held in open ("O") storage units in the same bin
                    // are added as negative rows, so the outer SUM nets them out. Example: 1 on
                    // hand minus 1 in an open unit gives 0.
                    query.Append(@" UNION ALL
SELECT -T1.""U_Quantity"" AS ""OnHandQty"" FROM ""@CT_WMS_OSTU"" T0
    INNER JOIN ""@CT_WMS_STU1"" T1 ON T1.""Code"" = T0.""Code""
WHERE
    T0.""U_Status"" = 'O'
    AND T0.""U_BinAbs"" = {2} 
    AND T1.""U_ItemCode"" = N'{0}'
    AND T1.""U_ManageType"" = 'S'
    AND T1.""U_DistNumber"" = N'{1}'");
                }
                // Closes the derived table that the outer SUM reads from.
                query.Append(@")
T0");

                // Item code and serial are quote-escaped, while the bin number is inserted as an
                // integer.
                string queryFormated = string.Format(query.ToString(), itemCode?.Replace("'", "''"), serialNumber?.Replace("'", "''"), binAbsEntry);
                return conn.ExecuteScalar<double>(queryFormated);
            }
        }
    }
}
