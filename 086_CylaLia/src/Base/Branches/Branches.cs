/*
 * Reads the company's multiple-branches flag from OADM. When the flag is on, it loads the branches
 * linked to the connected user and turns them into an OR-joined SQL filter on BPLid, exposed as
 * QueryWhereValidateForBranch. The flag is held in a static property, so every instance and the
 * static BranchEnabled share it. A static helper also sets a document's branch from the branches
 * of its line warehouses.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Base.Extensions;
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;

namespace CylaLia.Base.Branches
{
    /// <summary>
    /// Holds one branch row as loaded by LoadListBranches: its BPLId and BPLName.
    /// </summary>
    internal class Branch
    {
        public int BranchId { get; private set; }
        public string BranchName { get; private set; }

        public Branch(int BranchId, string BranchName)
        {
            this.BranchId = BranchId;
            this.BranchName = BranchName;
        }
    }

    public class Branches
    {
        private WMSConnection conn { get; set; }
        private List<Branch> ListBranches { get; set; }
        /// <summary>
        /// Stays null when multiple branches are off, because PreparingQueryValidateForBranch only
        /// assigns it when the flag is set.
        /// </summary>
        public string QueryWhereValidateForBranch { get; private set; }
        /// <summary>
        /// Static and shared by all instances; SetStatusBranches and BranchEnabled write it, and
        /// the loading and filter-building steps read it.
        /// </summary>
        private static bool EnableMultiplyBranches { get; set; }
        private static bool BranchSettingInit { get; set; } = false;

        public Branches(WMSConnection conn, string tableID = "")
        {
            this.conn = conn;
            ListBranches = new List<Branch>();
            if (!string.IsNullOrEmpty(tableID))
            {
                // The trailing dot lets the alias prefix the column, so "T0" becomes "T0." and
                // gives T0."BPLid"; an empty alias leaves the column unqualified.
                tableID += ".";
            }
            // The flag must be set first, because loading the list and building the filter both do
            // nothing while it is false.
            SetStatusBranches();
            LoadListBranches();
            PreparingQueryValidateForBranch(tableID);
        }

        public static bool BranchEnabled(WMSConnection conn)
        {
            // While BranchSettingInit is false, the flag is read from OADM again and written to
            // the shared static before it is returned; "Y" in any letter case means enabled.
            if (!BranchSettingInit)
                if (conn.ExecuteScalar<string>(@"SELECT ""MltpBrnchs"" FROM ""OADM""").Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                {
                    bool tmp = true;
                    EnableMultiplyBranches = tmp;
                    return tmp;
                }
                else
                {
                    bool tmp = false;
                    EnableMultiplyBranches = tmp;
                    return tmp;
                }
            else
                return EnableMultiplyBranches;
        }

        private void SetStatusBranches()
        {
            bool result = false;
            string sql = string.Format(@"SELECT ""MltpBrnchs"" FROM ""OADM"" ");

            if (conn.ExecuteScalar<string>(sql).Equals("Y", StringComparison.InvariantCultureIgnoreCase))
            {
                result = true;
            }
            EnableMultiplyBranches = result;
        }

        /// <summary>
        /// Załaduj listę oddziałów użytkownika
        /// </summary>
        private void LoadListBranches()
        {
            if (EnableMultiplyBranches)
            {
                string sql = $@"
SELECT T0.""BPLId"", T2.""BPLName"" FROM USR6 T0
INNER JOIN OUSR T1 ON T1.""USERID"" = '{conn.Company.UserSignature}'
INNER JOIN OBPL T2 ON T2.""BPLId"" = T0.""BPLId""
WHERE T0.""UserCode"" = T1.""USER_CODE"" ";

                // Each row's Header gives the BPLId and BPLName of one branch that USR6 links to
                // the user's code.
                var listaBranchy = conn.ExecuteList(sql, out _);

                foreach (var item in listaBranchy)
                {
                    ListBranches.Add(new Branch(item.Header["BPLId"], item.Header["BPLName"]));
                }
            }
        }


        /// <summary>
        /// Przygotuj string where do  query, aby pobierać wszystkie dane w rekordzie query dla użytkowanika
        /// </summary>
        private void PreparingQueryValidateForBranch(string tableID)
        {
            if (EnableMultiplyBranches)
            {
                // counter is compared with the list size so that OR goes between items but not
                // after the last one.
                int counter = 1;
                QueryWhereValidateForBranch = "(";
                foreach (var branch in ListBranches)
                {
                    QueryWhereValidateForBranch += $@"{tableID}""BPLid"" = '{branch.BranchId}'";
                    if (counter != ListBranches.Count)
                        QueryWhereValidateForBranch += " OR ";
                    counter++;
                }
                // With branches 1 and 3 and alias T0 the result is (T0."BPLid" = '1' OR T0."BPLid"
                // = '3'); an empty list yields ().
                QueryWhereValidateForBranch += ")";
            }
        }

        public static void AssignBranchToDocument(WMSConnection conn, Documents doc)
        {
            var warehouses = doc.Lines;
            Dictionary<string, int> whs_bpl = new Dictionary<string, int>();
            List<int> bpls = new List<int>();

            for (int i = 0; i < warehouses.Count; i++)
            {
                warehouses.SetCurrentLine(i);
                var whs = warehouses.WarehouseCode;

                if (string.IsNullOrEmpty(whs)) continue;
                // Each distinct warehouse code is looked up once, and the dictionary keeps its
                // BPLid for later lines with the same code.
                if (!whs_bpl.ContainsKey(whs))
                {
                    string sql = string.Format(@"SELECT ""BPLid"" FROM ""OWHS"" WHERE ""WhsCode"" = '{0}'", whs.Replace("'", "''"));
                    int bplId = conn.ExecuteScalar<int>(sql);
                    whs_bpl.Add(whs, bplId);
                    // A BPLid of 0 is not counted as a branch, and each id is kept only once.
                    if (bplId != 0 && (!bpls.Any(x => x == bplId)))
                        bpls.Add(bplId);
                }
            }

            // Documents whose line warehouses fall in two or more branches are rejected, for
            // example warehouses in branches 2 and 5.
            if (bpls.Count > 1)
                throw new Exception(conn.Translator().Translate("Document warehouses contains different branches"));

            // With one branch found, that branch is assigned; with none, FirstOrDefault gives 0.
            doc.BPL_IDAssignedToInvoice = bpls.FirstOrDefault();
        }
    }
}
