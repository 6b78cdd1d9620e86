/*
 * Links a storage unit's child lines to batch or serial records taken from a document's inventory
 * transaction log, and checks a storage unit before it is delivered.
 * UpdateDocumentSUBatchesAndSerials walks the first child's property lines, queries distinct
 * numbers for each batch- or serial-managed item, and writes the matching AbsEntry onto each
 * sub-line. Each AbsEntry it assigns is also appended to the caller's used list, so later calls
 * can skip serials already taken. ValidateSuForDelivery rejects an SU holding batches in status 1
 * or 2, then applies the check chosen by the validation type. Both methods run their queries
 * through Connection, so it must be set first.
 */
using CylaLia.Connection;
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;
using CylaLia.Base.Extensions;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
        public WMSConnection Connection { get; set; }

        /// <summary>
		/// updates SU child serials and batches
		/// </summary>
		public void UpdateDocumentSUBatchesAndSerials(CylaLia.WebAPI.Model.BusinessItem.BusinessItem su, int docEntry, int docType, ref List<int> used)
        {
            foreach (CylaLia.WebAPI.Model.BusinessItem.SubBusinessItemContainer line in (List<CylaLia.WebAPI.Model.BusinessItem.SubBusinessItemContainer>)((List<CylaLia.WebAPI.Model.BusinessItem.SubBusinessItem>)su.Childs)[0].Properties)
            {
                // An empty or "N" ManageType marks an item with no batch or serial tracking, and
                // such lines are skipped.
                var manageType = line.GetValue<string>("ManageType", "");
                if (!string.IsNullOrEmpty(manageType) && !manageType.Equals("N", StringComparison.InvariantCultureIgnoreCase))
                {
                    string itemCode = line.GetValue<string>("ItemCode");
                    bool isCWManaged = Connection.IsCatchWeightItem(itemCode);
                    // Single quotes are doubled because the item code is placed directly inside
                    // the N'' literal of the query.
                    string escapedItemCode = itemCode?.Replace("'", "''");
                    // The two left joins with COALESCE let one query serve batch and serial items
                    // alike: whichever of OBTN or OSRN matches MdAbsEntry supplies the number and
                    // entry.
                    string query = $"SELECT DISTINCT COALESCE(T2.\"DistNumber\", T3.\"DistNumber\") AS \"DistNumber\", COALESCE(T2.\"AbsEntry\", T3.\"AbsEntry\") AS \"AbsEntry\"\r\nFROM \"OITL\" T0\r\nINNER JOIN \"ITL1\" T1 ON T0.\"LogEntry\" = T1.\"LogEntry\"\r\nLEFT JOIN \"OBTN\" T2 ON T1.\"MdAbsEntry\" = T2.\"AbsEntry\" AND T2.\"ItemCode\" = T0.\"ItemCode\"\r\nLEFT JOIN \"OSRN\" T3 ON T1.\"MdAbsEntry\" = T3.\"AbsEntry\" AND T3.\"ItemCode\" = T0.\"ItemCode\"\r\nWHERE T0.\"DocEntry\" = {docEntry} AND T0.\"DocType\" = {docType} AND T0.\"ItemCode\" = N'{escapedItemCode}'";
                    // Only non-batch items get the exclusion, which filters serial entries (T3),
                    // so a serial taken earlier is not offered again while batches can be reused;
                    // used {5,7} appends "and T3.AbsEntry not in(5,7)".
                    if (used != null && used.Count > 0 && !manageType.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                    {
                        query += $" and T3.\"AbsEntry\" not in({string.Join(",", used)})";
                    }
                    query += $" ORDER BY COALESCE(T2.\"AbsEntry\", T3.\"AbsEntry\"),COALESCE(T2.\"DistNumber\", T3.\"DistNumber\")";
                    int count = 0;
                    var sourceSubItems = Connection.ExecuteList(query, out count);

                    // The Readed flag marks result rows already consumed, so two sub-lines
                    // carrying the same DistNumber take different rows.
                    sourceSubItems.ForEach(r => r.Header["Readed"] = false);
                    foreach (CylaLia.WebAPI.Model.BusinessItem.SubBusinessItemContainer subitem in (List<CylaLia.WebAPI.Model.BusinessItem.SubBusinessItemContainer>)line.SubLines)
                    {
                        var distNumber = subitem.GetValue<string>("DistNumber");
                        // Picks the first unread row with an equal DistNumber; the ORDER BY on
                        // AbsEntry makes this choice repeatable.
                        var subItem = sourceSubItems.FirstOrDefault(r => (r.Header.GetValue<bool>("Readed") == false) && r.Header.GetValue<string>("DistNumber").Equals(distNumber));
                        if (subItem != null)
                        {
                            subitem["AbsEntry"] = subItem.Header.GetValue<int>("AbsEntry");
                            // used must not be null once any sub-line matches, because the entry
                            // is added to it without a check.
                            used.Add(subitem["AbsEntry"]);
                            // For catch-weight items the row stays unread, so every sub-line with
                            // that number resolves to the same AbsEntry.
                            if (!isCWManaged)
                            {
                                subItem.Header["Readed"] = true;
                            }
                        }
                    }
                }
            }
        }

        public bool ValidateSuForDelivery(CylaLia.WebAPI.Model.BusinessItem.BusinessItem su, CylaLia.WebAPI.Model.BusinessItem.BusinessItem document, DeliverySUValidation validationType)
        {
            // The batch status check runs whenever any line is batch-managed, before the
            // validation type is looked at, so it applies even for None.
            if (((List<SubBusinessItemContainer>)((List<SubBusinessItem>)su.Childs)[0].Properties).Count(pr => pr["ManageType"].ToString().Equals("B", StringComparison.InvariantCultureIgnoreCase)) > 0)
            {
                string query = string.Format("SELECT COUNT(*) FROM \"@CT_WMS_STU1\" T0\r\nINNER JOIN \"OBTN\" T1 ON T0.\"U_ItemCode\" = T1.\"ItemCode\" AND T0.\"U_DistNumber\" = T1.\"DistNumber\"\r\nWHERE T0.\"Code\" = '{0}' AND  T1.\"Status\" IN(1, 2)", Convert.ToString((object)su["Code"]).Replace("'", "''"));
                int lockedBatchCount = this.Connection.ExecuteScalar<int>(query);
                if (lockedBatchCount > 0)
                    throw new Exception("SU contains batches in status loced or not accesible");
            }
            if (validationType == DeliverySUValidation.None)
                return true;
            if (validationType == DeliverySUValidation.MatchSelectedWhs)
            {
                // Warehouse codes are compared ignoring case.
                if (!document["WhsCode"].Equals(su["WhsCode"], StringComparison.InvariantCultureIgnoreCase))
                    throw new Exception("Scanned SU warehouse does not match selected warehouse");
            }
            if (validationType == DeliverySUValidation.MatchAnyBaseDocumentLine)
            {
                bool matched = false;
                using (List<SubBusinessItemContainer>.Enumerator enumerator = ((List<SubBusinessItemContainer>)((List<SubBusinessItem>)su.Childs)[0].Properties).GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        SubBusinessItemContainer item = enumerator.Current;
                        if (!matched)
                        {
                            // The SU passes if at least one of its item codes appears on a
                            // document line in the SU's warehouse; once matched, remaining items
                            // are no longer checked.
                            int matchCount = ((List<SubBusinessItemContainer>)((List<SubBusinessItem>)document.Childs)[0].Properties).Count(p => p.Properties["ItemCode"].Equals(item["ItemCode"], StringComparison.InvariantCultureIgnoreCase) && p.Properties["WhsCode"].Equals(su["WhsCode"], StringComparison.InvariantCultureIgnoreCase));
                            if (matchCount > 0)
                                matched = true;
                        }
                    }
                }
                if (!matched)
                    throw new Exception("SU does not match any line from base document");
            }
            // The method returns true or throws; it never returns false.
            return true;
        }

    }
}
