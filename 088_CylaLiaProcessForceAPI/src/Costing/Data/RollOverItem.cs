/*
 * Builds, for one item, a record of its valuation method and its revisions read from the
 * @CT_PF_IDT1 table, each flagged as costing default or not. GetRollOverItem maps the item's
 * evaluation type code to a ValuationMethod, then queries rows by parent item code and adds one
 * Revision per row.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Tools;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Costing.Data
{
    public class RollOverItem
    {
        public string ItemCode { get; set; }
        public List<Revision> Revisions { get; set; }
        public ValuationMethod ValuationMethod { get; set; }

        #region constructors
        /// <summary>
        /// Gives an empty Revisions list so GetRollOverItem can add to it without a null check.
        /// </summary>
        public RollOverItem()
        {
            Revisions = new List<Revision>();
        }

        /// <summary>
        /// Revisions is replaced by the argument after this() runs, so a null argument leaves it
        /// null.
        /// </summary>
        public RollOverItem(string itemCode, List<Revision> revisions, ValuationMethod valuationMethod) : this()
        {
            ItemCode = itemCode;
            Revisions = revisions;
            ValuationMethod = valuationMethod;
        }

        #endregion


        public static RollOverItem GetRollOverItem(string token, string ItemCode)
        {
            string itemEvaluationType = ItemUtils.GetItemEvaluationType(token, ItemCode);

            QueryManager qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_IDT1";
            qm.SetSimpleResultFields("U_Code", "U_IsCostingDefault");
            qm.SetSimpleWhereFields("U_ParentItemCode");

            ItemUtils.ItemDetails.GetListOfRevisonsForItem(token, ItemCode);

            RollOverItem roi = new RollOverItem();
            roi.ItemCode = ItemCode;

            // Code "S" maps to Standard and "A" to MovingAverage, and any other value, null
            // included, falls to FIFO.
            switch (itemEvaluationType)
            {
                case "S":
                    roi.ValuationMethod = ValuationMethod.Standard;
                    break;
                case "A":
                    roi.ValuationMethod = ValuationMethod.MovingAverage;
                    break;
                default:
                    roi.ValuationMethod = ValuationMethod.FIFO;
                    break;
            }

            var res = qm.ExecuteSimpleParameters(token, ItemCode);

            using (res)
            {
                // Reads RecordCount rows in order, advancing the cursor after each; field 0 is
                // U_Code, and field 1, U_IsCostingDefault, gives true only for "Y".
                for (int i = 0; i < res.RecordCount; i++)
                {
                    roi.Revisions.Add(new Revision(res.Fields.Item(0).Value, res.Fields.Item(1).Value == "Y"));
                    res.MoveNext();
                }
            }

            return roi;
        }

    }
}
