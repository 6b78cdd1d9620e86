/*
 * Computes line quantities for a WMS business item from its sub-lines and its tree of license
 * plates. SumSubLineQty adds the in-memory sub-line quantity for a line and batch to a database
 * sum over the storage units whose codes GetSUCodes collects from the plate tree. GetQty gives the
 * unsaved quantity of a line that is still open for a bin. GetSUAbsEntry walks the same plate tree
 * as GetSUCodes to gather storage unit entries for one item.
 */
using CylaLia.Base.Extensions;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        /// <summary>
        /// Returns the quantity already counted for a WMS line and batch number: the matching
        /// sub-lines held in memory plus, when a batch number is given, the storage unit lines
        /// stored in the database under this item's plate codes.
        /// </summary>
        public static double SumSubLineQty(WMSConnection conn, BusinessItem value, int wmsLineNum, string distNumber = "")
        {
            double sum = 0;

            // The Exists check ensures that the FirstOrDefault below finds a line, so it does not
            // yield null there; sub-lines then match on DistNumber, ignoring case.
            if (value.Childs.Count > 0 && value.Childs[0].Properties.Exists(prp => prp.Properties["WMSLineNum"] == wmsLineNum))
            {
                sum += value.Childs[0].Properties.Where(prp => prp.Properties["WMSLineNum"] == wmsLineNum).FirstOrDefault().SubLines.Where(prp => prp.Properties.GetValue<string>("DistNumber").Equals(distNumber, StringComparison.InvariantCultureIgnoreCase)).Sum(prp => (Double)prp["Quantity"]);
            }

            // Quotes each code for the SQL IN list and doubles any single quote, so A,B'C becomes
            // 'A','B''C'.
            string suCodes = string.Join(",", GetSUCodes(value).Split(',').Select(s => s = "'" + s.Replace("'", "''") + "'").ToArray());

            // Without a batch number the database is not queried, and only the in-memory sum is
            // returned.
            if (!string.IsNullOrEmpty(suCodes) && !string.IsNullOrEmpty(distNumber))
            {
                // distNumber is escaped the same way before it goes into the N'' literal.
                string q = @"
SELECT SUM(T0.""Qty"") FROM (
SELECT T1.""U_Quantity"" AS ""Qty"" FROM ""@CT_WMS_OSTU"" T0
    INNER JOIN ""@CT_WMS_STU1"" T1 ON T1.""Code"" = T0.""Code""
 WHERE T0.""Code"" IN (" + suCodes + @") AND T1.""U_DistNumber"" = N'" + distNumber.Replace("'", "''") + @"' ) T0
";
                sum += conn.ExecuteScalar<double>(q);
            }
            return sum;
        }

        /// <summary>
        /// Returns the SUCode of every license plate in the item's tree as a comma-separated
        /// string: each top-level plate, then each of its children followed by that child's
        /// descendants in breadth-first order.
        /// </summary>
        private static string GetSUCodes(BusinessItem value)
        {
            List<string> suCodeList = new List<string>();
            // Holds the plates still waiting in the breadth-first walk; it is empty whenever the
            // inner loop breaks, so it can be reused for the next child.
            List<LicensePlate> queue = new List<LicensePlate>();
            foreach (var lp in value.LicensePlates)
            {
                suCodeList.Add(lp.Header.GetValue<string>("SUCode"));
                foreach (var plp in lp.LicensePlates)
                {
                    var current = plp;
                    suCodeList.Add(current.Header.GetValue<string>("SUCode"));
                    while (true)
                    {
                        foreach (var item in current.LicensePlates)
                        {
                            suCodeList.Add(item.Header.GetValue<string>("SUCode"));
                            queue.Add(item);
                        }
                        // The walk ends only when no queued plate remains; otherwise current takes
                        // the oldest queued plate.
                        if (queue.Count == 0)
                            break;
                        current = queue[0];
                        queue.Remove(current);
                    }
                }
            }
            return string.Join(",", suCodeList.ToArray());
        }

        /// <summary>
        /// Returns the quantity of a line still to be placed, or 0 when no line is found; a
        /// WMSLineNum of -1 means the line is looked up by item code, ignoring case.
        /// </summary>
        public static double GetQty(BusinessItem value, int WMSLineNum, string itemCode, int binAbs)
        {
            double result = 0;
            if (value.Childs.Count > 0 && value.Childs[0].Properties.Count > 0)
            {
                var line = WMSLineNum != -1
                    ? value.Childs[0].Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == WMSLineNum)
                    : value.Childs[0].Properties.FirstOrDefault(p => p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));

                if (line != null)
                {
                    // Sub-lines carrying an SUCode property count as already put on storage units.
                    var saveQty = line.SubLines.Where(s => s.Properties.Exists(p => p.Name.Equals("SUCode", StringComparison.InvariantCultureIgnoreCase))).Sum(sl => sl.GetValue<double>("Quantity"));

                    // With bin allocations, only the sub-lines allocated to bin binAbs are
                    // counted; without them, every sub-line is.
                    var lineIds = line.BinAllocations.Count > 0
                        ? line.BinAllocations.Where(k => k["BinAbsEntry"] == binAbs).Select(z => (int)z["LineId"]).ToList()
                        : line.SubLines.Select(z => (int)z["LineId"]).ToList();

                    // Sub-lines flagged InDb are skipped, and a missing flag reads as false.
                    var x = line.SubLines.Where(k => lineIds.Contains(k.GetValue<int>("LineId")) && !k.GetValue<bool>("InDb", false));

                    // The quantities of the unsaved matching sublines, minus the quantity already
                    // put on storage units. For example, sublines of 3 and 2 and a saveQty of 2
                    // give 3. The result can be negative.
                    result += x.Sum(sl => sl.GetValue<double>("Quantity")) - saveQty;
                }
            }
            return result;
        }
        /// <summary>
        /// Collects the AbsEntry values from the sub-lines of the first container matching
        /// itemCode, compared case-sensitively, in every license plate of the tree, walked in the
        /// same order as GetSUCodes, and returns them comma-separated.
        /// </summary>
        public static string GetSUAbsEntry(BusinessItem value, string itemCode)
        {
            List<long> result = new List<long>();
            List<LicensePlate> queue = new List<LicensePlate>();
            foreach (var lp in value.LicensePlates)
            {
                // Childs[0].Properties is cast to a list; a plate with no container for the item
                // adds nothing.
                var suContainer = ((List<SubBusinessItemContainer>)lp.Childs[0].Properties).Where(p=>p.GetValue<string>("ItemCode").Equals(itemCode)).FirstOrDefault();
                List<long> inboundLineSUAbsEntries = suContainer?.SubLines.Select(p=>p.GetValue<long>("AbsEntry")).ToList();
                if (inboundLineSUAbsEntries != null)
                {
                    result.AddRange(inboundLineSUAbsEntries);
                }

                foreach (var plp in lp.LicensePlates)
                {
                    var current = plp;
                    var suSubContainer = ((List<SubBusinessItemContainer>)current.Childs[0].Properties).Where(p => p.GetValue<string>("ItemCode").Equals(itemCode)).FirstOrDefault();
                    List<long> suAbsEntries = suSubContainer?.SubLines.Select(p => p.GetValue<long>("AbsEntry")).ToList();
                    if (suAbsEntries != null)
                    {
                        result.AddRange(suAbsEntries);
                    }

                    while (true)
                    {
                        foreach (var item in current.LicensePlates)
                        {
                            var plpSUContainer = ((List<SubBusinessItemContainer>)item.Childs[0].Properties).Where(p => p.GetValue<string>("ItemCode").Equals(itemCode)).FirstOrDefault();
                            List<long> plpSUAbsEntries = plpSUContainer?.SubLines.Select(p => p.GetValue<long>("AbsEntry")).ToList();
                            if (plpSUAbsEntries != null)
                            {
                                result.AddRange(plpSUAbsEntries);
                            }
                            queue.Add(item);
                        }
                        if (queue.Count == 0)
                            break;
                        current = queue[0];
                        queue.Remove(current);
                    }
                }
            }
            return string.Join(",", result.ToArray());
        }

    }
}
