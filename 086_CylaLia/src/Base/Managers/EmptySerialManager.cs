/*
 * Handles serial-number records that exist in the database with no serial value (DistNumber null),
 * called empty serials here, for warehouse transactions. It builds SQL to page through or count
 * such records by item, warehouse and bin. It maps placeholder labels that start with
 * EmptySerialName back to record entries, and finds an entry in a line's BinData child. It also
 * fills the BusinessItem that drives the empty-serial wizard workflow. One instance is created on
 * first use and shared through Manager, and the class keeps no other state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Net.Http;
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Base.CustomQuery;
using CylaLia.Tools.CustomQuery.Configuration;
using CylaLia.Tools.Documents;
using CylaLia.Tools;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.UI.Workflows;
using CylaLia.WebAPI.Tools;
using CylaLia.WebAPI.Tools.Extensions;
using CylaLia.Base.Tools;
using CylaLia.WMS.API;


namespace CylaLia.Base.Managers
{
    public class EmptySerialManager
    {
        #region Construction

        private static EmptySerialManager _emptySerialManager;

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static EmptySerialManager Manager
        {
            get
            {
                if (_emptySerialManager == null)
                {
                    _emptySerialManager = new EmptySerialManager();
                }
                return _emptySerialManager;
            }
        }
        #endregion

        /// <summary>
        /// Marks a display string as a placeholder for an empty serial; IsSerialEmpty and the
        /// string overload of GetDistNuberAbsEntryAndSerial both depend on this exact prefix.
        /// </summary>
        public static readonly string EmptySerialName = "AbsEntry: ";

        /// <summary>
        /// Returns the AbsEntry values of available empty serials for the line, skipping
        /// excludeAbs, with at most pageSize rows requested from ExecuteList.
        /// </summary>
        public List<int> GetListEmptySerialAbs(WMSConnection conn, HttpRequestMessage request, TransactionWMS transactionWMS, BusinessItem parent, BusinessItem value, List<int> excludeAbs, int pageSize)
        {
            // Uses the lookup variant with properties when conn.IsPFInstalled is set.
            var queryType = conn.IsPFInstalled ? QueryTypeEnum.ITEMS_SERIALS_AVAILABLE_EMPTY_WITH_PROPERTIES_LOOKUP : QueryTypeEnum.ITEMS_SERIALS_AVAILABLE_EMPTY;
            // Stores the allocation SQL fragment on value before value is handed to GetQuery.
            value["SerialAllocQty"] = SerialTools.GetAllocValueSQL(transactionWMS, conn);

            var query = CustomQueryManager.Manager.GetQuery(conn, request, transactionWMS, queryType, parent, value, null, value.UserFields, false);
            var onHandQry = "SUM(T0.\"OnHandQty\")";
            var qtyCalculateQry = conn.IsHana ? "SUM(T0.\"OnHandQty\" - IFNULL(T0.\"AllocQty\", 0))" : "SUM(T0.\"OnHandQty\" - ISNULL(T0.\"AllocQty\", 0))";
            // Turns the on-hand sum into on-hand minus allocated, with a missing allocation
            // counted as 0; HANA uses IFNULL and SQL Server uses ISNULL. The swap only works where
            // the generated text holds that exact fragment.
            query = query.Replace(onHandQry, qtyCalculateQry);

            // Wraps the generated query as a subquery, joins bin quantities on AbsEntry, and keeps
            // rows with no DistNumber whose Field2 is not 'Allocated'.
            query = $"select T1.\"AbsEntry\",T1.\"DistNumber\",T1.\"OnHandQty\",T1.\"Field1\",T1.\"Field2\",T2.\"BinAbs\",T2.\"WhsCode\" from ( {query} ) as \"T1\" LEFT JOIN \"OSBQ\" T2 ON T2.\"SnBMDAbs\" = T1.\"AbsEntry\" where \"DistNumber\" is null and \"Field2\" <> 'Allocated'";

            if (parent["BinEnabled"])
            {
                // Applies the bin filter only for bin-enabled parents; a parent without
                // BinAbsEntry filters on bin 0.
                query += $" and T2.\"BinAbs\" = {parent.GetValue<int>("BinAbsEntry", 0)}";
            }
            // An empty list skips the clause, because "not in()" would not be valid SQL; for
            // example, [5, 9] adds "not in(5,9)".
            if (excludeAbs.Count > 0)
            {
                query += $" and T1.\"AbsEntry\" not in({string.Join(",", excludeAbs)})";
            }

            return conn.ExecuteList(query, out _, out _, 0, pageSize).Select(k => (int)k.Header["AbsEntry"]).ToList();
        }
        /// <summary>
        /// Counts serial rows of one item in one warehouse: rows without a DistNumber when
        /// countEmpty is true, rows with one otherwise. A binAbs of 0 or less leaves bins
        /// unfiltered.
        /// </summary>
        public int GetCountEmptySerials(WMSConnection conn, string itemCode, string whsCode, int binAbs, bool countEmpty = true)
        {
            QueryManager q = new QueryManager();
            var qry = @"
            SELECT count(*) FROM ""OSRN"" T0 
		    INNER JOIN ""OSRQ"" T1 ON T0.""SysNumber"" = T1.""SysNumber"" AND T1.""ItemCode"" = T0.""ItemCode""
		    LEFT JOIN ""OSBQ"" T2 ON T2.""SnBMDAbs"" = T0.""AbsEntry""
		WHERE  T0.""ItemCode"" = @ItemCode
	        AND T1.""WhsCode"" = @WhsCode ";

            if (binAbs > 0)
            {
                qry += @" AND T2.""BinAbs"" = @BinAbs";
                q.AddParameter("BinAbs", binAbs);
            }
            if (countEmpty)
            {
                qry += @" AND T0.""DistNumber"" is null";
            }
            else
            {
                qry += @" AND T0.""DistNumber"" is not null";
            }


            // Values are passed as parameters, unlike the string-built query in
            // GetListEmptySerialAbs.
            q.CommandText = qry;
            q.AddParameter("ItemCode", itemCode);
            q.AddParameter("WhsCode", whsCode);
            using (var rs = q.Execute(conn.Token))
            {
                // The count is the first column of the single result row.
                return rs.Fields.Item(0).Value;
            }
        }

        /// <summary>
        /// Looks up serial by DistNumber, ignoring case, in the BinData child of from. A match with
        /// a positive AbsEntry is returned directly. A match without one falls through to the blank
        /// result. When nothing matches, the row whose AbsEntry equals from's AbsEntry is used,
        /// keeping the given serial as DistNumber.
        /// </summary>
        public DistNumberAbs GetDistNuberAbsEntryAndSerial(BusinessItem from, string serial)
        {
            DistNumberAbs result = new DistNumberAbs();
            var binData = from.Childs.Where(k => k.Id.EqualsICIC("BinData")).FirstOrDefault();

            if (binData != null)
            {
                var selected = binData.Properties.Where(k => ((string)k["DistNumber"]).EqualsICIC(serial)).FirstOrDefault();

                if (selected != null && selected.Properties.Exists(k => k.Name.EqualsICIC("AbsEntry")) && selected["AbsEntry"] > 0)
                {
                    result.AbsEntry = (int)selected["AbsEntry"];
                    result.DistNumber = selected["DistNumber"];
                    return result;
                }
                else if (selected == null)
                {
                    // Rows without an AbsEntry field are skipped, and from's missing AbsEntry
                    // counts as 0.
                    var ci = binData.Properties.Where(k => k.Properties.Exists(d => d.Name.EqualsICIC("AbsEntry")) && k.GetValue<int>("AbsEntry", -1).Equals(from.GetValue<int>("AbsEntry", 0))).FirstOrDefault();
                    if (ci != null)
                    {
                        result.AbsEntry = (int)ci["AbsEntry"];
                        result.DistNumber = serial;
                        return result;
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Turns a placeholder label such as "AbsEntry: 42" back into AbsEntry 42 with an empty
        /// serial. A string without the prefix returns AbsEntry -1 and the string itself as DistNumber.
        /// </summary>
        public DistNumberAbs GetDistNuberAbsEntryAndSerial(string serial)
        {
            DistNumberAbs result = new DistNumberAbs();
            if (IsSerialEmpty(serial))
            {
                // For "AbsEntry: 42" the 10-character prefix is cut off and 42 is parsed; text
                // that won't parse leaves AbsEntry at 0.
                int.TryParse(serial.Substring(EmptySerialManager.EmptySerialName.Length), out int absEntry);
                result.AbsEntry = absEntry;
                result.DistNumber = string.Empty;
            }
            else
            {
                result.DistNumber = serial;
            }

            return result;
        }

        /// <summary>
        /// The comparison is case-sensitive, and a null serial throws.
        /// </summary>
        public bool IsSerialEmpty(string serial)
        {
            return serial.StartsWith(EmptySerialName);
        }

        /// <summary>
        /// Fills a BusinessItem from the line header and item details, then has the controller
        /// build the workflow from the named XML file in the Common workflow folder.
        /// </summary>
        public Workflow GetStandardSerializationWorkflow(
            BaseController controller, BusinessItem lineData, int OnHandQuantity,
            int Quantity = 0, int Position = 0, string fileNameEmptySerialWizzard = "EmptySerialWizzard.xml", bool addChildsFrom = false,
            string excludeFromLicensePlates = "", bool showEditSerials = true)
        {

            BusinessItem bi = new BusinessItem();
            string path = Path.Combine(CylaLia.Tools.FileTools.GetWorkflowFolder(10, 10),
                string.Format("Common/{0}", fileNameEmptySerialWizzard)); ;

            var sbi = controller.Connection.GetItemDetails(lineData.Header.GetValue<string>("ItemCode"));
            // Takes TransactionWMS from the header when it is present; otherwise parses
            // TransactionType by member name, and Enum.Parse throws if that name is not a member.
            bi["TransactionWMS"] = (lineData.Header.Exists(k => k.Name.EqualsICIC("TransactionWMS")) ? lineData.Header.GetValue<TransactionWMS>("TransactionWMS") : (TransactionWMS)Enum.Parse(typeof(TransactionWMS), lineData.Header.GetValue<string>("TransactionType")));
            bi["WMSLineNum"] = lineData.Header["WMSLineNum"];
            bi["ItemCode"] = sbi.Header["ItemCode"];
            bi["ItemName"] = sbi.Header["ItemName"];
            bi["UoM"] = sbi.Header["UoM"];
            bi["WhsCode"] = lineData.Header.GetValue<string>("WhsCode");
            bi["Type"] = lineData.Header.GetValue<string>("Type");
            bi["WhsCode"] = lineData.Header.GetValue<string>("WhsCode");
            bi["DisplayQty"] = OnHandQuantity;
            bi["OnHandQuantity"] = OnHandQuantity;
            bi["Quantity"] = Quantity;
            bi["Position"] = Position;
            bi["PositionInfo"] = "";
            bi["SerialsCompleted"] = false;
            bi["EmptySerialEdit"] = string.Empty;
            // Prefers BinAbsEntry, then BinAbs, and uses -1 when neither exists.
            bi["BinAbsEntry"] = lineData.Header.Exists(k => k.Name.EqualsICIC("BinAbsEntry")) ? lineData.Header.GetValue<int>("BinAbsEntry") : (lineData.Header.Exists(k => k.Name.EqualsICIC("BinAbs")) ? lineData.Header.GetValue<int>("BinAbs") : -1);
            bi["WhsCode"] = lineData.Header.GetValue<string>("WhsCode");
            // True if either BinEnabled or FromBinEnabled is present and set.
            bi["BinEnabled"] = (lineData.Header.Exists(k => k.Name.EqualsICIC("BinEnabled")) && lineData.Header.GetValue<bool>("BinEnabled")) || (lineData.Header.Exists(k => k.Name.EqualsICIC("FromBinEnabled")) && lineData.Header.GetValue<bool>("FromBinEnabled"));
            // The quantity field is shown only when more than one unit is on hand.
            bi["ShowQunatity"] = OnHandQuantity > 1;
            bi["CountOfPack"] = bi["Quantity"];
            bi["ExcludeFromLicensePlates"] = excludeFromLicensePlates;
            bi["ShowEmptyMethod"] = true;
            bi["ShowEditSerials"] = showEditSerials;

            if (addChildsFrom)
            {
                bi.Childs.AddRange(lineData.Childs);
            }

            // WMSLineNum must index an existing child; with 3 children, only 0 to 2 pass.
            if (lineData.Childs.Count - 1 >= lineData["WMSLineNum"])
            {
                var pbi = lineData.Childs[lineData["WMSLineNum"]];
                // WMSLineNumChild must be present, non-negative and within the child's rows.
                if (pbi != null && lineData.Header.Exists(k => k.Name.EqualsICIC("WMSLineNumChild"))
                    && ((SubBusinessItem)pbi).Properties.Count - 1 >= lineData["WMSLineNumChild"]
                    && lineData["WMSLineNumChild"] >= 0)
                {
                    var selected = (SubBusinessItemContainer)pbi.Properties[lineData["WMSLineNumChild"]];

                    if (selected != null)
                    {
                        if (selected.Properties.Exists(k => k.Name.EqualsICIC("AbsEntry")))
                        {
                            // Only for a single-unit line whose selected row carries InDB. It
                            // copies that row's AbsEntry and BinAbs, counts the child's InDB rows,
                            // and sets Position to the row index, overriding the Position
                            // argument.
                            if (selected.Properties.Exists(k => k.Name.EqualsICIC("InDB")) && OnHandQuantity == 1)
                            {
                                var count = ((SubBusinessItemContainers)pbi.Properties).Where(k => k.Properties.Exists(q => q.Name.EqualsICIC("InDB"))).Count();
                                bi["InDB"] = true;
                                bi["InDBCount"] = count;
                                bi["AbsEntry"] = (int)selected.Properties["AbsEntry"];
                                bi["BinAbs"] = (int)selected.Properties["BinAbs"];
                                bi["Position"] = lineData["WMSLineNumChild"];
                            }
                        }
                    }
                }
            }

            return controller.GetWorkflow(path, bi);
        }
    }

}
