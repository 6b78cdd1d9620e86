using System;
using System.Collections.Generic;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Linq;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Custom;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.Queries;

namespace CylaLia.PDC.Data.Model.PickAndPack.History
{
    /// <summary>
    /// What was already moved for one manufacturing order: one line per item and base line of the order, with the
    /// transactions (pick order or pick receipt lines) that moved it. The issue manager reads it to compute what is
    /// left to issue; the pick-and-pack window shows it as the document history.
    /// </summary>
    public abstract class MaterialHistory
    {
        protected MaterialHistory(UDFITems udfItems, int docEntry)
        {
            UDFItems = udfItems;
            DocEntry = docEntry;
            Lines = new ObservableCollection<MaterialHistoryLine>();
        }

        public int DocEntry { get; }

        public UDFITems UDFItems { get; }

        public ObservableCollection<MaterialHistoryLine> Lines { get; }

        /// <summary>
        /// Runs the history query with the order's entry (the query's @DocEntry) and groups its rows by item and
        /// base line.
        /// </summary>
        protected void Load(Query query)
        {
            var text = QueryBase.GetQuery(query, BaseModel.Configuration.IsHana).Replace("@DocEntry", DocEntry.ToString());
            var rows = BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>(text).Result;
            foreach (var row in rows)
            {
                var transaction = new MaterialHistoryTransaction
                {
                    DocEntry = (int)Number(row.DocEntry.Value),
                    DocNum = (int)Number(row.DocNum.Value),
                    OprCode = Convert.ToString(row.OprCode.Value),
                    MovedQuantity = Number(row.MovedQuantity.Value)
                };
                string itemCode = Convert.ToString(row.ItemCode.Value);
                int baseLine = (int)Number(row.BaseLine.Value);
                var line = Lines.FirstOrDefault(p => p.ItemCode == itemCode && p.BaseLine == baseLine);
                if (line == null)
                {
                    line = new MaterialHistoryLine { ItemCode = itemCode, BaseLine = baseLine };
                    Lines.Add(line);
                }
                line.Transactions.Add(transaction);
            }
        }

        // The server sends the values as text (or as numbers); both read the same.
        internal static double Number(object value)
        {
            return BaseModel.GetDouble(Convert.ToString(value, CultureInfo.InvariantCulture), 0d);
        }
    }

    public class MaterialHistoryLine
    {
        public string ItemCode { get; set; }

        public int BaseLine { get; set; }

        public List<MaterialHistoryTransaction> Transactions { get; } = new List<MaterialHistoryTransaction>();

        public double MovedQuantity => Transactions.Sum(p => p.MovedQuantity);
    }

    public class MaterialHistoryTransaction
    {
        public int DocEntry { get; set; }

        public int DocNum { get; set; }

        public string OprCode { get; set; }

        public double MovedQuantity { get; set; }
    }

    /// <summary>
    /// The pick order lines (issues) made for the order's item lines.
    /// </summary>
    public class IssueMaterialHistory : MaterialHistory
    {
        public IssueMaterialHistory(UDFITems udfItems, int docEntry) : base(udfItems, docEntry)
        {
            Load(Query.GetIssueInventoryHistory);
        }
    }

    /// <summary>
    /// The pick receipt lines made for the order's product, co-product and scrap lines.
    /// </summary>
    public class ReceiptMaterialHistory : MaterialHistory
    {
        public ReceiptMaterialHistory(UDFITems udfItems, int docEntry) : base(udfItems, docEntry)
        {
            Load(Query.GetReceiptInventoryHistory);
        }
    }
}
