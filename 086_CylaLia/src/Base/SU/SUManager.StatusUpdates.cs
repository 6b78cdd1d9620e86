/*
 * Walks storage units and the units nested inside them, matching a line's ItemCode against a
 * nested unit's SUCode, with a unit's lines held in Childs[0]. UpdateListSUStatusCreated takes the
 * units whose header Status is CR and recursively sets each one, and every nested unit reached
 * through its lines, to status O. GetIREntries flattens a unit tree into one list of
 * SimpleBusinessItem entries, all with Direction OUT. Nested units are expanded in place by
 * recursion, and plain item lines become one entry per DistNumber group.
 */
namespace CylaLia.Base.SU
{
    using System.Collections.Generic;
    using System.Linq;

    using CylaLia.Core.DI.Tools;
    using CylaLia.WebAPI.Model.BusinessItem;

    public partial class SUManager
    {
        /// <summary>
        /// The status filter applies only to the units passed in; nested units are reached by
        /// recursion whatever their own status.
        /// </summary>
        public void UpdateListSUStatusCreated(IEnumerable<LicensePlate> listSU)
        {
            foreach (var su in listSU.Where(prp => prp.Header["Status"].ToString().Equals("CR", System.StringComparison.InvariantCultureIgnoreCase)))
            {
                this.UpdateSUStatusDraft(su);
            }
        }

        /// <summary>
        /// Nested units are set before the unit that holds them, so the unit's own Code gets O
        /// last; lines with no matching nested unit are passed over.
        /// </summary>
        private void UpdateSUStatusDraft(LicensePlate su)
        {
            // Update Subs.
            foreach (var line in su.Childs[0].Properties)
            {
                // If several nested units share a SUCode, only the first one is updated.
                var itemLicensePlate = su.LicensePlates.FirstOrDefault(s => s["SUCode"].Equals(line["ItemCode"], System.StringComparison.InvariantCultureIgnoreCase));
                if (itemLicensePlate != null)
                {
                    this.UpdateSUStatusDraft(itemLicensePlate);
                }
            }

            this.UpdateSUStatus(su["Code"], "O");
        }

        public List<SimpleBusinessItem> GetIREntries(BusinessItem su)
        {
            var result = new List<SimpleBusinessItem>();
            // When the unit has a Type, it contributes its own entry with quantity 1 and -1 for
            // SULine and DocLineNum, ahead of its lines.
            var itemCode = su["Type"];
            if (!string.IsNullOrEmpty(itemCode))
            {
                // header line
                var itemCodeResult = new SimpleBusinessItem();
                itemCodeResult.Header.Add(new BusinessProperty { Name = "ItemCode", Value = itemCode });
                itemCodeResult.Header.Add(new BusinessProperty { Name = "WhsCode", Value = su["WhsCode"] });
                itemCodeResult.Header.Add(new BusinessProperty { Name = "SUCode", Value = su["Code"] });
                itemCodeResult.Header.Add(new BusinessProperty { Name = "SULine", Value = -1 });
                itemCodeResult.Header.Add(new BusinessProperty { Name = "SULineQty", Value = 1 });
                itemCodeResult.Header.Add(new BusinessProperty { Name = "Direction", Value = "OUT" });
                itemCodeResult.Header.Add(new BusinessProperty { Name = "DocLineNum", Value = -1 });

                result.Add(itemCodeResult);
            }

            var lines = su.Childs[0].Properties.Count;
            for (int index = 0; index < lines; index++)
            {
                var line = su.Childs[0].Properties[index];
                var lnItemCode = line["ItemCode"];
                // A line matching a nested unit yields that unit's full entries (its own Type
                // entry and its lines) instead of a quantity entry.
                var itemLicensePlate = su.LicensePlates.FirstOrDefault(s => s["SUCode"].Equals(lnItemCode, System.StringComparison.InvariantCultureIgnoreCase));
                if (itemLicensePlate != null)
                {
                    result.AddRange(this.GetIREntries(itemLicensePlate));
                }
                else
                {
                    var licensePlateLines = line.SubLines;

                    // Sublines sharing a DistNumber merge into one entry; for example, sublines
                    // A:2, A:3 and B:1 give two entries, A with 5 and B with 1.
                    var groupedLines = licensePlateLines.GroupBy(slne => slne.GetValue<string>("DistNumber"));

                    ItemUtils.GetItemManageType(this.Connection.Token, lnItemCode);

                    foreach (var bachLines in groupedLines)
                    {
                        var qty = bachLines.Sum(sl => sl.GetValue<double>("Quantity"));
                        // -1 marks that no subline in the group carries SelectedQty.
                        var selectedQty = -1d;
                        if (bachLines.Any(si => si.Properties.Count(bp => bp.Name.Equals("SelectedQty", System.StringComparison.InvariantCultureIgnoreCase)) > 0))
                        {
                            selectedQty = bachLines.Sum(sl => sl.GetValue<double>("SelectedQty"));
                        }

                        // The group's first subline supplies the LineId used for both SULine and
                        // OriginalSULn.
                        var lsLine = bachLines.First();
                        if (lsLine.Properties.Count(pp => pp.Name.Equals("AbsEntry", System.StringComparison.InvariantCultureIgnoreCase)) != 0)
                        {
                            lsLine.GetValue<int>("AbsEntry");
                        }

                        var itemResult = new SimpleBusinessItem();
                        itemResult.Header.Add(new BusinessProperty { Name = "ItemCode", Value = lnItemCode });
                        itemResult.Header.Add(new BusinessProperty { Name = "WhsCode", Value = su["WhsCode"] });
                        itemResult.Header.Add(new BusinessProperty { Name = "SUCode", Value = su["Code"] });
                        itemResult.Header.Add(new BusinessProperty { Name = "SULine", Value = lsLine["LineId"] });
                        // A selected total replaces the full quantity, zero included; for example,
                        // qty 5 with selected 2 gives SULineQty 2, while OriginalSUQty keeps 5.
                        itemResult.Header.Add(new BusinessProperty { Name = "SULineQty", Value = selectedQty > -1 ? selectedQty : qty });
                        itemResult.Header.Add(new BusinessProperty { Name = "Direction", Value = "OUT" });
                        itemResult.Header.Add(new BusinessProperty { Name = "DocLineNum", Value = line["DocLineNum"] });

                        itemResult.Header.Add(new BusinessProperty { Name = "OriginalSU", Value = su["Code"] });
                        itemResult.Header.Add(new BusinessProperty { Name = "OriginalSULn", Value = lsLine["LineId"] });
                        itemResult.Header.Add(new BusinessProperty { Name = "OriginalSUQty", Value = qty });
                        result.Add(itemResult);
                    }
                }
            }

            // Entries come out depth-first in line order, with each unit's own entry before its
            // lines.
            return result;
        }
    }
}
