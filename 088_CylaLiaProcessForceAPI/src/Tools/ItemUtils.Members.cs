using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools
{
    /// <summary>
    /// The fields, properties and lookups that the other ItemUtils pieces and their callers use and
    /// that no piece declares.
    /// </summary>
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Most codes one IN list of the batched item details lookups holds (set by the static
        /// constructor).
        /// </summary>
        protected static int MAX_NUMBER_OF_IN_QEURY_ITEMS;

        /// <summary>
        /// The branch (BPLId) of the connected user: the one branch the user is assigned to, else the
        /// branch of the user's defaults when the user is assigned to it; -1 when there is none, as
        /// GetBranchCode gives for a warehouse without branch.
        /// </summary>
        public static int GetBranchCodeFromBranchUser(string Token)
        {
            string userCode = ConnectionHolder.GetCompany(Token).UserName;
            var assigned = new List<int>();
            var qm = new QueryManager();
            qm.SimpleTableName = "USR6";
            qm.SetSimpleResultFields("BPLId");
            qm.SetSimpleWhereFields("UserCode");
            using (var rs = qm.ExecuteSimpleParameters(Token, userCode))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    assigned.Add(Convert.ToInt32(rs.Fields.Item("BPLId").Value));
                    rs.MoveNext();
                }
            }
            if (assigned.Count == 1)
                return assigned[0];

            string defaults = QueryManager.ExecuteSimpleQuery<string>(Token, "OUSR", "DfltsGroup", "USER_CODE", userCode);
            if (!string.IsNullOrEmpty(defaults))
            {
                int defaultBranch = QueryManager.ExecuteSimpleQuery<int>(Token, "OUDG", "BPLId", "Code", defaults);
                if (assigned.Contains(defaultBranch))
                    return defaultBranch;
            }
            return -1;
        }

        public partial class ItemDetails
        {
            public static Dictionary<string, string> GetCountryNames(string token, IEnumerable<string> codes)
            {
                return GetNames(token, codes, "OCRY", "Code", "Name");
            }

            public static Dictionary<string, string> GetItemPhraseNames(string token, IEnumerable<string> codes)
            {
                return GetNames(token, codes, "@CT_PF_OIPH", "U_PhCode", "U_PhName");
            }

            public static Dictionary<string, string> GetTextNames(string token, IEnumerable<string> codes)
            {
                return GetNames(token, codes, "@CT_PF_OITX", "U_TxtCode", "U_TxtName");
            }

            /// <summary>
            /// Code => name for the given codes, in one query, as GetWarehouseNames and GetWordNames do.
            /// </summary>
            private static Dictionary<string, string> GetNames(string token, IEnumerable<string> codes, string table, string codeField, string nameField)
            {
                var result = new Dictionary<string, string>();
                if (!codes.Any())
                    return result;

                var qm = new QueryManager();
                qm.SimpleTableName = table;
                qm.SetSimpleResultFields(codeField, nameField);
                qm.SetSimpleWhereFields(codeField);
                using (var rs = qm.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(codes.Distinct())))
                {
                    for (int i = 0; i < rs.RecordCount; i++)
                    {
                        result[rs.Fields.Item(codeField).Value] = rs.Fields.Item(nameField).Value;
                        rs.MoveNext();
                    }
                }
                return result;
            }
        }

        public partial class Costing
        {
            /// <summary>
            /// Containers by connection token (AddContainer, GetContainer, RemoveContainer).
            /// </summary>
            private static Dictionary<string, IContainer> _containerCache;

            public partial class ResourceCostEntry
            {
                public double HourRate { get; set; }
                public double FixedCost { get; set; }
                public double VariableCost { get; set; }
            }

            public partial class ResourceCostingData
            {
                public ResourceCostEntry QueueCost { get; set; }
                public ResourceCostEntry SetupCost { get; set; }
                public ResourceCostEntry RunCost { get; set; }
                public ResourceCostEntry StockCost { get; set; }
            }
        }

        public partial class SubContracting
        {
            /// <summary>
            /// The procurement document that subcontracting creates (configuration U_ProDocType: "PR"
            /// is a purchase request, anything else a purchase order).
            /// </summary>
            public enum ProcurmentDocumentType
            {
                Order = 0,
                Request = 1
            }
        }

        public partial class ItemRevisionInfo
        {
            private static CylaLia.Core.DI.Attributes.EnumType _resourceStatusConverter;

            public string ItemCode { get; set; }
            public string RevisionCode { get; set; }
            public string ErrorMessage { get; set; }
            public RevisionStatus Status { get; set; }
            public DateTime? ValidFrom { get; set; }
            public DateTime? ValidTo { get; set; }
        }
    }
}
