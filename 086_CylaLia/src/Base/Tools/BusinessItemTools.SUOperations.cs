/*
 * Maintains the storage units (license plates) attached to a business item, and their picked
 * quantities. AddSUToParent either appends a new unit or merges picked quantities into a unit
 * already present with the same Code, then recomputes that unit's SUFullyPicked flag. A new unit
 * marked fully picked is selected through the recursive SelectAllItemsInSU.
 * RecalculateSUQtyForDifferentUoM rescales an incoming unit's quantities into the parent line's
 * unit of measure. GetTransactionWMS reads the transaction mode with a fallback, and
 * AddBinAbsToSublines copies bin entries onto sublines by LineId.
 */
using CylaLia.Base.Extensions;
using CylaLia.Barcode.Decoder;
using CylaLia.Core2.DI;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Model.Enums;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using CylaLia.Base.SU;

namespace CylaLia.Base.Tools
{
    public partial class BusinessItemTools
    {
        private class WMSLineNumChange
        {
            public int OldWMSLineNum { get; set; }
            public int NewWMSLineNum { get; set; }
        }

        private static NLog.Logger _log = LogManager.GetLogger(nameof(BusinessItemTools));
        /// <summary>
        /// fullyPicked decides between two cases: every line is selected in full, or the incoming
        /// unit's SelectedQty values are added onto an existing unit.
        /// </summary>
        public static void AddSUToParent(BusinessItem parent, LicensePlate su, bool fullyPicked = false)
        {
            var suList = parent.LicensePlates;
            // Units are matched by Code ignoring case, so codes that differ only in letter case
            // merge into one unit instead of being added twice.
            var existing = suList.FirstOrDefault(lpl => lpl.Header.GetValue<string>("Code").EqualsICIC(su.Header.GetValue<string>("Code")));

            if (existing == null)
            {
                // A new unit is added even when fullyPicked is false, and then keeps the
                // quantities it arrived with.
                if (fullyPicked)
                {
                    su["SUFullyPicked"] = true;
                    SelectAllItemsInSU(su);
                }
                suList.Add(su);
            }
            else
            {
                int lineId = 0;
                bool suFullyPicked = true;
                foreach (SubBusinessItemContainer line in (List<SubBusinessItemContainer>)existing.Childs[0].Properties)
                {
                    if (fullyPicked)
                    {
                        // In this branch only the first subline is set, and suFullyPicked stays
                        // true, so the unit ends up flagged as fully picked.
                        line["SelectedQty"] = line["Quantity"];
                        SubBusinessItemContainer subLine = line.SubLines.FirstOrDefault();
                        if (subLine != null)
                            subLine["SelectedQty"] = subLine["Quantity"];
                    }
                    else
                    {
                        // Reads the incoming SU's picked quantity from the line whose WMSLineNum
                        // equals the running lineId counter. That counter advances once per
                        // line.
                        var qty = su.Childs[0].Properties.FirstOrDefault((sbi) => sbi.GetValue<int>("WMSLineNum") == lineId)?.Properties.GetValue<double>("SelectedQty");

                        foreach (SubBusinessItemContainer subLine in line.SubLines)
                        {
                            // The same incoming quantity is added to every subline of the line.
                            // For example, a line with two sublines and a qty of 3 gains 6 in
                            // total.
                            subLine["SelectedQty"] += qty.Value;
                        }
                        lineId++;

                        // The line total is rebuilt from its sublines rather than incremented. For
                        // example, sublines at 2 and 4 give a SelectedQty of 6.
                        line["SelectedQty"] = line.SubLines.Sum((ln) => ln.GetValue<double>("SelectedQty"));

                        // Any line whose selection differs from its Quantity, above or below,
                        // clears the fully picked flag for the whole unit.
                        if (line["Quantity"] != line["SelectedQty"])
                        {
                            suFullyPicked = false;
                        }
                    }
                }
                existing["SUFullyPicked"] = suFullyPicked;
            }
        }

        /// <summary>
        /// Marks the unit with the AddSU action and selects the full Quantity on every line and
        /// subline. It then recurses into each nested unit, so the whole tree ends up selected.
        /// </summary>
        private static void SelectAllItemsInSU(LicensePlate su)
        {
            su["UserSetAction"] = ActionAtTransactionEndEnum.AddSU.ToString();

            foreach (SubBusinessItemContainer line in (List<SubBusinessItemContainer>)su.Childs[0].Properties)
            {
                line["SelectedQty"] = line["Quantity"];
                if (line.SubLines != null)
                {
                    foreach (SubBusinessItemContainer subLine in (List<SubBusinessItemContainer>)line.SubLines)
                    {
                        subLine["SelectedQty"] = subLine["Quantity"];
                    }
                }
            }

            if (su.LicensePlates.Any())
            {
                foreach (LicensePlate subsu in su.LicensePlates)
                {
                    SelectAllItemsInSU(subsu);
                }
            }
        }

        public static TransactionWMS GetTransactionWMS(BusinessItem value)
        {
            try
            {
                // Any exception while reading TransactionWMS yields None, the same result as when
                // the value is absent.
                return value.GetValue("TransactionWMS", TransactionWMS.None);
            }
            catch (Exception)
            {
                return TransactionWMS.None;
            }
        }

        /// <summary>
        /// Conversion runs only for parent lines whose UoM is not STU and whose NumPerMsr, which
        /// defaults to 1 when missing, is not 1. The first incoming line with the same ItemCode
        /// (ignoring case) and a different UoM is divided by that factor and takes the parent's
        /// UoM.
        /// </summary>
        public static void RecalculateSUQtyForDifferentUoM(BusinessItem value, LicensePlate suToAdd)
        {
            foreach (SubBusinessItemContainer line in (List<SubBusinessItemContainer>)value.Childs[0].Properties)
            {
                string itemCode = line["ItemCode"];
                string primaryUom = line["UoM"];
                if (!primaryUom.Equals("STU"))
                {
                    var primaryNumPerMsr = line.GetValue<double>("NumPerMsr", 1.0);
                    if (primaryNumPerMsr != 1)
                    {
                        var subLine = suToAdd.Childs[0].Properties.FirstOrDefault((sbi) => sbi.GetValue<string>("ItemCode").Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));
                        if (subLine != null && !((string)subLine["UoM"]).Equals(primaryUom))
                        {
                            // For example, Quantity 24 with NumPerMsr 12 becomes 2, rounded to the
                            // configured quantity precision with halves rounded away from zero.
                            subLine["Quantity"] = Math.Round(subLine["Quantity"] / primaryNumPerMsr, (int)FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);
                            subLine["UoM"] = primaryUom;

                            // Sublines are divided by the same factor, but their UoM is left as it
                            // was.
                            foreach (SubBusinessItemContainer subSubLine in subLine.SubLines)
                            {
                                subSubLine["Quantity"] = Math.Round(subSubLine["Quantity"] / primaryNumPerMsr, (int)FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sublines that already carry a cc property are skipped. The others take BinAbsEntry from
        /// the first bin allocation with a matching LineId, and stay unchanged when none matches.
        /// </summary>
        public static void AddBinAbsToSublines(SubBusinessItemContainer itm)
        {
            foreach (SubBusinessItemContainer line in itm.SubLines)
            {
                if (!((List<BusinessProperty>)line.Properties).Exists(prp => prp.Name.EqualsICIC("cc")))
                {
                    int lineId = (int)line["LineId"];
                    var binAbs = itm.BinAllocations.FirstOrDefault(x => (int)x.Properties["LineId"] == lineId);
                    if (binAbs != null)
                        line["BinAbs"] = binAbs["BinAbsEntry"];
                }
            }
        }
    }
}
