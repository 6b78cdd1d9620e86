/*
 * Helpers for storage units (license plates) that can nest other units. They reload stored units
 * while keeping the caller's header values, total batch quantities per bin across nested units,
 * and push a parent's bin down the tree. They also collect codes of fully picked or fully selected
 * nested units, build an empty unit from a template file, map WMS transactions to UDF header
 * config types, and detect serialized items anywhere in a unit. Recursion runs either over
 * LicensePlates or over item rows whose ItemType is "SU". Several methods read Childs[0] as the
 * item rows, which is the "Items" sub-item that GetEmptyStorageUnit adds.
 */
using CylaLia.Base.Extensions;
using CylaLia.Base.Tools;
using CylaLia.Base.UDF;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
        public List<LicensePlate> GetLicensePlateFromShortValue(WMSConnection conn, List<LicensePlate> listLicensePlateShowSource, bool checkIfIsShort = true)
        {
            SUManager suManager = new SUManager(conn);
            List<LicensePlate> listLicensePlateShow = new List<LicensePlate>();
            foreach (LicensePlate licensePlate in listLicensePlateShowSource)
            {
                // With checkIfIsShort set, a plate that already carries item rows counts as
                // needing refresh, and it is passed through unchanged instead of being reloaded.
                bool needToRefresh = checkIfIsShort && licensePlate.Childs.Count > 0 && licensePlate.Childs[0].Properties.Count > 0;
                // Only plates flagged InDB (false when the flag is absent) and not needing refresh
                // are reloaded from the manager by their SUCode.
                if (licensePlate.GetValue("InDB", false) && !needToRefresh)
                {
                    LicensePlate suIntoLP = suManager.GetSU(licensePlate["SUCode"]);
                    // Incoming header values overwrite same-named properties on the reloaded unit,
                    // and properties it lacks are appended, so the caller's header takes
                    // precedence.
                    foreach (var prp in licensePlate.Header)
                    {
                        if (suIntoLP.Header.Exists(prp2 => prp2.Name.Equals(prp.Name)))
                            suIntoLP[prp.Name] = prp.Value;
                        else
                            suIntoLP.Header.Add(prp);
                    }

                    // The output keeps input order, with exactly one entry per source plate.
                    listLicensePlateShow.Add(suIntoLP);
                }
                else
                    listLicensePlateShow.Add(licensePlate);
            }

            return listLicensePlateShow;
        }


        public double SumQtyForBatchAndBinInSUList(List<LicensePlate> listSU, string itemCode, string batchNumber, int binAbsEntry)
        {
            double sum = 0;
            // Only top-level units whose BinAbs equals binAbsEntry are summed. BinAbs defaults to
            // 0 when missing, so a binAbsEntry of 0 also matches units without a bin.
            foreach (var su in listSU.Where(s => s.GetValue("BinAbs", 0) == binAbsEntry))
            {
                sum += SumQtyForBatchAndBinInSU(su, itemCode, batchNumber, binAbsEntry);
            }

            return sum;
        }
        /// <summary>
        /// Walks the rows of the Items child. Rows of type SU recurse into the nested plate whose
        /// SUCode matches the row's ItemCode case-insensitively. binAbsEntry is only passed down
        /// and is not compared at this level.
        /// </summary>
        public double SumQtyForBatchAndBinInSU(LicensePlate licensePlate, string itemCode, string batchNumber, int binAbsEntry)
        {
            double sum = 0;
            foreach (var v in licensePlate.Childs[0].Properties)
            {
                string itemCodeChildSU = v["ItemCode"];
                if (v.Properties["ItemType"].ToString().Equals("SU", StringComparison.InvariantCultureIgnoreCase))
                {
                    sum += SumQtyForBatchAndBinInSU(licensePlate.LicensePlates.FirstOrDefault(prp => prp.Header["SUCode"].Equals(itemCodeChildSU, StringComparison.InvariantCultureIgnoreCase)), itemCode, batchNumber, binAbsEntry);
                    continue;
                }

                if (itemCodeChildSU.Equals(itemCode, StringComparison.InvariantCultureIgnoreCase))
                    sum += v.SubLines.Where(prp => prp.Properties["DistNumber"].Equals(batchNumber, StringComparison.InvariantCultureIgnoreCase)).Sum(prp => (double)prp.Properties["Quantity"]);
            }

            return sum;
        }
        /// <summary>
        /// Recursively overwrites BinAbs and BinCode on every nested plate, at any depth, with the
        /// values of the direct parent.
        /// </summary>
        public void CopyBinAbsFromParentToChildSU(BusinessItem parent)
        {
            foreach (var lp in parent.LicensePlates)
            {
                lp["BinAbs"] = parent["BinAbs"];
                lp["BinCode"] = parent["BinCode"];
                if (lp.LicensePlates.Count > 0)
                    CopyBinAbsFromParentToChildSU(lp);
            }
        }

        /// <summary>
        /// Collects the SUCode of each nested unit flagged SUFullyPicked, then descends into every
        /// nested unit whether flagged or not. The current level's codes come first, followed by
        /// each child's codes in order.
        /// </summary>
        public static List<string> GetSuCodesFromSu(BusinessItem su)
        {
            var listSuCodes = new List<string>();
            if (su.LicensePlates.Count > 0)
            {
                string[] codesFromCurrentSu = su.LicensePlates.Where(s => s.Header.GetValue<bool>("SUFullyPicked")).Select(s => s.Header.GetValue<string>("SUCode")).ToList().ToArray();
                listSuCodes.AddRange(codesFromCurrentSu);
                foreach (LicensePlate child in su.LicensePlates)
                {
                    listSuCodes.AddRange(GetSuCodesFromSu(child));
                }
            }

            return listSuCodes;
        }
        public static List<string> GetFullySelectedSUCodesFromSU(BusinessItem su)
        {
            var listSuCodes = new List<string>();
            if (su.LicensePlates.Count > 0)
            {
                // Only nested units with some child whose first row's Quantity differs from its
                // SelectedQty are considered, and entries that share an SUCode are grouped
                // together.
                foreach (var itemSU in su.LicensePlates.Where(s => s.Childs.Any(c => c.Properties[0].Properties.GetValue<double>("Quantity") != c.Properties[0].Properties.GetValue<double>("SelectedQty"))).GroupBy(s => s.Header.GetValue<string>("SUCode")))
                {
                    // Within one SUCode, rows are grouped by WMSLineNum. A line matches when the
                    // Quantity of its first entry equals the SelectedQty summed over all entries;
                    // for example, Quantity 10 with SelectedQty 4 and 6 sums to 10 and matches.
                    var groups = itemSU.ToList().Select(s => s.Childs[0].Properties).GroupBy(p => (object)p[0].Properties["WMSLineNum"]);
                    double rowQty = 0;
                    double rowSelectedQty = 0;
                    foreach (var group in groups)
                    {
                        var groupList = group.ToList();
                        rowQty = groupList.FirstOrDefault()[0].Properties["Quantity"];
                        rowSelectedQty = groupList.Sum(i => i[0].Properties.GetValue<double>("SelectedQty"));
                        // Checking stops at the first mismatching line, so the code is added only
                        // when every line compared matched.
                        if (rowQty != rowSelectedQty)
                            break;
                    }

                    if (rowQty == rowSelectedQty)
                        listSuCodes.Add(itemSU.Key);
                }

                // Recursion covers all nested units, including those that did not qualify at this
                // level.
                foreach (LicensePlate child in su.LicensePlates)
                    listSuCodes.AddRange(GetFullySelectedSUCodesFromSU(child));
            }

            return listSuCodes;
        }
        public static LicensePlate GetEmptyStorageUnit()
        {
            BusinessObject bo = null;
            XmlSerializer serializer = BusinessItemTools.BusinessObjectSerializer;
            // The template BOLicensePlate.xml is read from the business objects folder and
            // deserialized with the shared BusinessObject serializer.
            using (XmlReader reader = XmlReader.Create(System.IO.Path.Combine(FileTools.GetBusinessObjectsFolder(), @"LicensePlates\BOLicensePlate.xml")))
                bo = (BusinessObject)serializer.Deserialize(reader);

            LicensePlate du = new LicensePlate(bo);
            du["Code"] = "";
            du["U_Code"] = "";
            du["SUCode"] = "";
            du["DocumentType"] = "SU";
            // The empty "Items" sub-item becomes Childs[0], where the other methods expect the
            // unit's item rows.
            du.Childs.Add(new SubBusinessItem() { Id = "Items" });

            return du;
        }
        public static UDFConfigReader.ConfigTransactionType GetUDFConfigTransactionTypeForSUHeader(TransactionWMS transactionWMS)
        {
            // GoodsReceiptPO and Precount share one header config, and OutgoingDelivery and Sales
            // share another; any other transaction falls through to Empty.
            switch (transactionWMS)
            {
                case TransactionWMS.GoodsReceiptPO:
                case TransactionWMS.Precount:
                    return UDFConfigReader.ConfigTransactionType.UDFGoodsReceiptPOSUHeader;
                case TransactionWMS.SystemStockTransfer:
                    return UDFConfigReader.ConfigTransactionType.UDFSUWizardSUHeader;
                case TransactionWMS.NewSU:
                    return UDFConfigReader.ConfigTransactionType.UDFNewSUHeader;
                case TransactionWMS.ProductivePicking:
                    return UDFConfigReader.ConfigTransactionType.UDFSUPickAndPackSUHeader;
                case TransactionWMS.StorageUnitCreation:
                    return UDFConfigReader.ConfigTransactionType.UDFSUCreationSUHeader;
                case TransactionWMS.OutgoingDelivery:
                case TransactionWMS.Sales:
                    return UDFConfigReader.ConfigTransactionType.UDFDeliverySUHeader;
            }

            return UDFConfigReader.ConfigTransactionType.Empty;
        }
        public static bool SUContainsSerializedItem(BusinessItem su, WMSConnection conn, SUManager manager)
        {
            // Returns true at the first row whose item is serialized (checked only when
            // serialization is installed), or whose ItemType is SU and whose stored unit, loaded
            // via GetSU with both flags false, recursively contains one.
            foreach (SubBusinessItemContainer v in su.Childs[0].Properties)
            {
                string itemCodeChildSU = v.GetValue<string>("ItemCode");
                if (conn.IsSerializationInstalled && conn.IsSerializedItem(itemCodeChildSU))
                    return true;
                if (v.GetValue<string>("ItemType", "").EqualsICIC("SU") && SUContainsSerializedItem(manager.GetSU(itemCodeChildSU, false, false), conn, manager))
                    return true;
            }

            return false;
        }
    }
}
