/*
 * Merges the contents of an SU business item into the lines of a document business item, and calls
 * itself again for each SU nested inside it. An SU that has a Type is first counted as one piece
 * of that item, on a matching line or on a newly added one, unless its header carries SUAction
 * "3". Each content row is then matched to a document line through a chain of keys, or a new line
 * is added through BusinessItemTools.AddItemToOutTeransaction. The row's quantity is then copied
 * onto that line as sub lines and bin allocations, according to the row's management type. The
 * card code found on matched lines is carried from row to row and written back to the SU after
 * each row.
 */
using CylaLia.Base.CustomConfig;
using CylaLia.Base.Extensions;
using CylaLia.Base.ServiceLayer;
using CylaLia.Base.Tools;
using CylaLia.Connection;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Tools.Extensions;
using System;
using System.Linq;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
        /// <summary>
        /// docWMSLineNum and docItemCodeToMatch work together: when a content row's item code
        /// equals docItemCodeToMatch, that row goes to the line whose WMSLineNum equals
        /// docWMSLineNum, whatever that line's item is. cardCode starts as a filter for matching
        /// lines and may be replaced by the card code of a matched line; when it is empty, new
        /// lines take the document's CardCode. session is used only to check the Service Layer
        /// connection for serialized items.
        /// </summary>
        public void AddSUContentToDocument(BusinessItem su, BusinessItem document, string cardCode = "", int docWMSLineNum = -1, string docItemCodeToMatch = "", Session.WMSSession session = null)
        {
            // The document's first child holds its lines. Every lookup and every added line below
            // goes through this collection, so lines added by AddItemToOutTeransaction are
            // expected to appear here.
            SubBusinessItem baseTransSubBusinessItem = document.Childs[0];
            TransactionWMS docTransactionType = (TransactionWMS) document["TransactionWMS"];
            dynamic whsCode = su["WhsCode"];
            // Bin entry of the SU; zero means no bin, and then no bin allocations are written.
            int BinAbs = su.Header.GetValue<int>("BinAbs");
            string itemCodeToMatch = docItemCodeToMatch;
            // True only when the SU header has an SUAction property whose value prints as "3". In
            // that case the SU itself is not counted as a piece, and content rows with a
            // SelectedQty of 0 are skipped.
            Boolean docHasSelectedQty = su.Header.FirstOrDefault(pr => pr.Name.Equals("SUAction", StringComparison.InvariantCultureIgnoreCase) &&
                    pr.Value.ToString() == "3") != null;
            string suType = su["Type"];
            // The SU itself is counted as one unit of the item named by its Type; for example, an
            // SU of type PALLET adds 1 to the PALLET line.
            if (!String.IsNullOrEmpty(suType) && !docHasSelectedQty)
            {
                SubBusinessItemContainer baseTransactionLine = null;
                // Prefers a line of the Type item in the SU's warehouse, then any line of that
                // item, before adding a new one.
                baseTransactionLine = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                    p.Properties["ItemCode"].Equals(suType, StringComparison.InvariantCultureIgnoreCase) &&
                    p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));
                if (baseTransactionLine == null)
                {
                    baseTransactionLine = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                        p.Properties["ItemCode"].Equals(suType, StringComparison.InvariantCultureIgnoreCase));
                }
                if (baseTransactionLine == null)
                {
                    // The new line is then found again by item, card code and warehouse, with the
                    // explicit card code taking precedence over the document's CardCode.
                    BusinessItemTools.AddItemToOutTeransaction(Connection, document,
                        suType, whsCode, string.IsNullOrEmpty(cardCode) ? (string)document["CardCode"] : cardCode);
                    baseTransactionLine = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                        p.Properties["ItemCode"].Equals(suType, StringComparison.InvariantCultureIgnoreCase) &&
                        p.Properties["CardCode"].Equals(string.IsNullOrEmpty(cardCode) ? (string)document["CardCode"] : cardCode, StringComparison.InvariantCultureIgnoreCase)
                        && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)
                        );
                }
                // Example: a line with Quantity 2 and OpenQuantity 5 becomes 3, gets a sub line of
                // 1 carrying the SUCode, and shows a DisplayQty of the form 3/5.
                double quantity = baseTransactionLine.Properties["Quantity"];
                quantity++;
                SubBusinessItemContainer newSub = new SubBusinessItemContainer();
                newSub["Quantity"] = 1;
                newSub["DistNumber"] = "";
                newSub["AbsEntry"] = 0;
                newSub["SUCode"] = su["SUCode"];
                // The bin allocation here has no LineId, unlike the allocations added for content
                // rows below.
                if (BinAbs != 0)
                {
                    SubBusinessItemContainer newBinAllocationSub = new SubBusinessItemContainer();
                    newBinAllocationSub["BinAbsEntry"] = BinAbs;
                    newBinAllocationSub["Quantity"] = 1;
                    baseTransactionLine.BinAllocations.Add(newBinAllocationSub);
                }
                baseTransactionLine.SubLines.Add(newSub);
                baseTransactionLine.Properties["Quantity"] = quantity;
                baseTransactionLine.Properties["DisplayQty"] =
                    string.Format("{0}/{1}", (quantity).ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo),
                    baseTransactionLine.Properties["OpenQuantity"]
                    .ToString(CylaLia.Tools.WMSConfiguration.FormattingSapSettings.Manager.QtyNumberFormatInfo));
                baseTransactionLine.Properties["WhsCode"] = whsCode;
            }
            // Each row of the SU's first child is one content entry: either an item with
            // quantities or, when ItemType is "SU", a nested SU.
            foreach (SubBusinessItemContainer subItem in su.Childs[0].Properties)
            {
                string itemType = subItem.GetValue("ItemType", string.Empty);
                string itemCode = subItem["ItemCode"];

                // Both line numbers default to -1 when the row lacks the property, which sends the
                // matching below down the paths that ignore them.
                int draftLineNum = subItem.Properties.Exists(prp => prp.Name.EqualsICIC("DraftLineNum")) ? (int)subItem["DraftLineNum"] : -1;
                int WMSLineNumFromSU = subItem.Properties.Exists(prp => prp.Name.EqualsICIC("WMSLineNum")) ? (int)subItem["WMSLineNum"] : -1;

                if (itemType.Equals("SU", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A nested SU is looked up among this SU's LicensePlates by SUCode and
                    // processed with the same arguments, so its rows land on the same document.
                    // Its CardCode, if its header has one, then becomes the card code for the rest
                    // of this SU's rows.
                    var linkedSu = su.LicensePlates.FirstOrDefault(s => s["SUCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));
                    AddSUContentToDocument(linkedSu, document, cardCode, docWMSLineNum, docItemCodeToMatch, session);
                    cardCode = !linkedSu.Header.Exists(p => p.Name.Equals("CardCode", StringComparison.InvariantCultureIgnoreCase)) ? cardCode : ((BusinessItem)linkedSu)["CardCode"];
                    su["CardCode"] = cardCode;
                    continue;
                }

                SubBusinessItemContainer gtlnFromContent = null;

                // With SUAction "3", a row whose SelectedQty is 0 is left out entirely, including
                // the card code write at the end of the loop.
                if (docHasSelectedQty && subItem.Properties.Exists(k => k.Name.EqualsICIC("SelectedQty")) && subItem["SelectedQty"] == 0)
                    continue;

                // Serialized items need both the SerializationEnabled setting and a Service Layer
                // connection. Otherwise the whole call stops with a translated exception, and
                // lines already changed by earlier rows stay as they are.
                if (this.Connection.IsSerializationInstalled && ItemsExtensions.IsSerializedItem(this.Connection, itemCode))
                {
                    if (!CustomConfigurationManager.GetReader(this.Connection).ReadBoolValue("SerializationEnabled"))
                        throw new Exception(this.Connection.Translator().Translate("Serialization is disabled"));
                    if (!ServiceLayerConnection.IsServiceLayerConnected(this.Connection, session))
                        throw new Exception(this.Connection.Translator().Translate("Cannot connect to CylaLia AppEngine"));
                }
                gtlnFromContent = null;
                // Line matching tries three keys in order. First comes the caller's fixed line
                // when the item matches docItemCodeToMatch. Next comes the base document entry and
                // line, when the row carries valid ones. Last comes item and warehouse, plus the
                // card code when one is known.
                if (!string.IsNullOrEmpty(itemCodeToMatch) && itemCode.Equals(itemCodeToMatch, StringComparison.InvariantCultureIgnoreCase))
                {
                    gtlnFromContent = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                        p.Properties["WMSLineNum"] == docWMSLineNum);
                }
                else
                {
                    // Both base references must exist and be in range before they are used as
                    // keys: the entry must be above 0 and the line number 0 or more.
                    if (subItem.Properties.Count(p => p.Name.Equals("BaseDocEntry", StringComparison.InvariantCultureIgnoreCase)) > 0 &&
                        subItem.Properties.Count(p => p.Name.Equals("BaseDocLineNum", StringComparison.InvariantCultureIgnoreCase)) > 0 &&
                        subItem.GetValue<int>("BaseDocEntry") > 0 && subItem.GetValue<int>("BaseDocLineNum") > -1)
                    {
                        gtlnFromContent = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                            p.Properties["BaseDocEntry"] == subItem.GetValue<int>("BaseDocEntry")
                            && p.Properties["BaseDocLineNum"] == subItem.GetValue<int>("BaseDocLineNum")
                            );
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(cardCode))
                        {

                            // Without a draft line number, the row's own WMSLineNum is tried first
                            // together with item, card and warehouse. If that fails, item, card
                            // and warehouse alone are used, taking the first such line.
                            if (draftLineNum == -1)
                            {
                                gtlnFromContent = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                                    p.Properties["WMSLineNum"] == WMSLineNumFromSU
                                    && p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)
                                    && p.Properties["CardCode"].Equals(cardCode, StringComparison.InvariantCultureIgnoreCase)
                                    && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)
                                    );
                                if (gtlnFromContent == null)
                                {
                                    gtlnFromContent = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                                        p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)
                                        && p.Properties["CardCode"].Equals(cardCode, StringComparison.InvariantCultureIgnoreCase)
                                        && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)
                                        );
                                }
                            }
                            else
                            {
                                // With a draft line number, only a line whose WMSLineNum equals it
                                // qualifies; there is no fallback here.
                                gtlnFromContent = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                                    p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)
                                    && p.Properties["CardCode"].Equals(cardCode, StringComparison.InvariantCultureIgnoreCase)
                                    && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)
                                    && p.Properties["WMSLineNum"] == draftLineNum);
                            }

                        }
                        else
                        {
                            // Same two paths as above, but without the card code filter.
                            if (draftLineNum == -1)
                            {
                                gtlnFromContent = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                                    p.Properties["WMSLineNum"] == WMSLineNumFromSU
                                    && p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)
                                    && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)
                                    );
                                if (gtlnFromContent == null)
                                {
                                    gtlnFromContent = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                                        p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)
                                        && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)
                                        );
                                }
                            }
                            else
                            {
                                gtlnFromContent = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                                    p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)
                                    && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)
                                    && p.Properties["WMSLineNum"] == draftLineNum);
                            }
                        }
                    }
                }
                // Units per measure of the matched line; 1 when no line was matched or the line
                // lacks NumPerMsr.
                double NumPerMsr = gtlnFromContent != null ? gtlnFromContent.GetValue("NumPerMsr", 1.0) : 1;
                bool qtyRecalculationRequired = false;
                // A unit mismatch only matters when the line's factor is not 1. Outside goods
                // issues the match is dropped, so a new line in the row's unit is added. For goods
                // issues the line is kept, and the row's quantities are divided by the factor
                // instead.
                if (NumPerMsr != 1 && gtlnFromContent != null && !gtlnFromContent.GetValue("UoM", "").EqualsICIC(subItem.GetValue("UoM", "")))
                {
                    if (docTransactionType != TransactionWMS.GoodsIssue)
                    {
                        gtlnFromContent = null;
                    }
                    else
                        qtyRecalculationRequired = true;
                }

                // The added line carries the row's UoM and is found again with that UoM in the
                // key, so it is not confused with a line of the same item in another unit.
                if (gtlnFromContent == null)
                {
                    BusinessItemTools.AddItemToOutTeransaction(Connection, document,
                            itemCode, whsCode, string.IsNullOrEmpty(cardCode) ? (string)document["CardCode"] : cardCode, subItem.GetValue("UoM", ""));
                    gtlnFromContent = baseTransSubBusinessItem.Properties.FirstOrDefault(p =>
                            p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) &&
                            p.Properties["CardCode"].Equals(string.IsNullOrEmpty(cardCode) ? (string)document["CardCode"] : cardCode, StringComparison.InvariantCultureIgnoreCase)
                            && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase)
                            && p.GetValue("UoM", "").EqualsICIC(subItem.GetValue("UoM", ""))
                            );
                }
                if (gtlnFromContent != null)
                {
                    // A matched line's CardCode replaces the running card code, so later rows of
                    // this SU match lines with that card code.
                    cardCode = !gtlnFromContent.Properties.Exists(p => p.Name.Equals("CardCode", StringComparison.InvariantCultureIgnoreCase)) ? cardCode : gtlnFromContent["CardCode"];
                    // Records on the content row which document line it was merged into.
                    subItem["LinkedWMSLineNum"] = gtlnFromContent["WMSLineNum"];
                    // Lines found by the fixed line number or by the base document were not
                    // filtered by warehouse, so a line with a different non-empty warehouse stops
                    // the call here.
                    if (!string.IsNullOrEmpty(gtlnFromContent["WhsCode"]) &&
                        !gtlnFromContent["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase))
                    {
                        throw new Exception("Selected Storage Unit warehouse do not match warehouse for item: " + gtlnFromContent["ItemCode"]);
                    }

                    // The line's running quantity is already in the line's unit; only the
                    // amounts added below are converted.
                    double Quantity = gtlnFromContent.Properties["Quantity"];

                    // ManageType falls back to ManType. N means plain quantity, B means batches
                    // and S means serials. Any other value adds no quantity, but the line's
                    // quantity and display fields are still rewritten below.
                    string manageType = subItem.GetValue("ManageType", "");
                    if (string.IsNullOrEmpty(manageType))
                        manageType = subItem.GetValue<string>("ManType");
                    if (manageType.Equals("N", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The amount comes from the row's sub lines if it has any, summing
                        // SelectedQty where a sub line has it and Quantity otherwise. Without sub
                        // lines it is the row's SelectedQty, or else the row's Quantity.
                        double sumQtyToAdd = 0.0;
                        if (subItem.SubLines.Any())
                            sumQtyToAdd = subItem.SubLines.Sum(ln => (ln.Properties.Count(pr => pr.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase)) > 0) ? ln.GetValue<double>("SelectedQty") : ln.GetValue<double>("Quantity"));
                        else if (subItem.Properties.Exists(k => k.Name.EqualsICIC("SelectedQty")))
                        {
                            sumQtyToAdd = subItem.GetValue<double>("SelectedQty");
                        }
                        else
                        {
                            sumQtyToAdd = subItem.GetValue<double>("Quantity");
                        }

                        if (qtyRecalculationRequired)
                        {
                            // Example: 30 pieces with NumPerMsr 12 and QtyPrecision 2 give 2.5; 5
                            // pieces give 0.41666…, which rounds to 0.42.
                            sumQtyToAdd = (double)Math.Round((decimal)sumQtyToAdd / (decimal)NumPerMsr, FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);
                        }
                        Quantity += sumQtyToAdd;

                        // The whole amount becomes one sub line without a batch or serial number.
                        SubBusinessItemContainer newSub = new SubBusinessItemContainer();
                        newSub["Quantity"] = sumQtyToAdd;
                        newSub["DistNumber"] = "";
                        newSub["AbsEntry"] = 0;
                        newSub["SUCode"] = su["SuCode"];
                        gtlnFromContent.SubLines.Add(newSub);
                        // LineId is the new sub line's index in the line's SubLines. The bin
                        // allocation gets the same LineId, which ties the two together.
                        int newLineId = gtlnFromContent.SubLines.Count() - 1;
                        newSub["LineId"] = newLineId;
                        if (BinAbs > 0)
                        {
                            newSub["BinAbs"] = BinAbs;
                            SubBusinessItemContainer newBinAllocationSub = new SubBusinessItemContainer();
                            newBinAllocationSub["BinAbsEntry"] = BinAbs;
                            newBinAllocationSub["Quantity"] = sumQtyToAdd;
                            newBinAllocationSub["LineId"] = newLineId;
                            gtlnFromContent.BinAllocations.Add(newBinAllocationSub);
                        }
                    }
                    else
                    if (manageType.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Each batch sub line of the row is copied to the line, one copy per
                        // batch.
                        foreach (SubBusinessItemContainer subl in subItem.SubLines)
                        {
                            // When converting, the sub line's Quantity is rewritten in the line's
                            // unit. SelectedQty, when present, then replaces it as the amount to
                            // add.
                            double qty = subl.GetValue<double>("Quantity");
                            if (qtyRecalculationRequired)
                            {
                                qty = (double)Math.Round((decimal)qty / (decimal)NumPerMsr, FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);
                                subl["Quantity"] = qty;
                            }
                            var property = false;
                            if (subl.Properties.Count(pr => pr.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase)) > 0)
                            {
                                qty = subl.Properties["SelectedQty"];
                                if (qtyRecalculationRequired)
                                {
                                    qty = (double)Math.Round((decimal)qty / (decimal)NumPerMsr, FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);
                                    subl["SelectedQty"] = qty;
                                }
                                property = true;
                            }
                            Quantity += qty;
                            // A selected batch keeps only the selected amount as its Quantity and
                            // loses SelectedQty. It also records where it came from: the SU header
                            // Code, the row's WMSLineNum and the row's full Quantity.
                            if (property)
                            {
                                subl["Quantity"] = qty;
                                subl.Properties.RemoveAll(ln => ln.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase));
                                subl["OriginalSU"] = su.Header.GetValue<string>("Code");
                                subl["OriginalSULn"] = subItem.GetValue<int>("WMSLineNum");
                                subl["OriginalSUQty"] = subItem.GetValue<double>("Quantity");
                            }

                            // SUCode is set on the row's own sub line before cloning, so both the
                            // SU content and the copy carry it.
                            subl["SUCode"] = su["SUCode"];
                            SubBusinessItemContainer newSub = subl.Clone() as SubBusinessItemContainer;
                            gtlnFromContent.SubLines.Add(newSub);
                            int newLineId = gtlnFromContent.SubLines.Count() - 1;
                            newSub["LineId"] = newLineId;
                            if (BinAbs > 0)
                            {
                                newSub["BinAbs"] = BinAbs;
                                var newBinAllocationSub = new SubBusinessItemContainer();
                                newBinAllocationSub["BinAbsEntry"] = BinAbs;
                                newBinAllocationSub["Quantity"] = qty;
                                newBinAllocationSub["LineId"] = newLineId;
                                gtlnFromContent.BinAllocations.Add(newBinAllocationSub);
                            }
                        }
                    }
                    else
                    if (manageType.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Serial sub lines are not converted by NumPerMsr. Each one is copied only
                        // when its SelectedQty, or its Quantity when SelectedQty is absent, is
                        // nonzero.
                        foreach (SubBusinessItemContainer subl in subItem.SubLines)
                        {
                            var qty = subl.Properties.Exists(k => k.Name.EqualsICIC("SelectedQty")) ? subl["SelectedQty"] : subl["Quantity"];
                            if (qty != 0)
                            {
                                // Each copied serial sub line counts as one piece on the line.
                                Quantity++;
                                SubBusinessItemContainer newSub = subl.Clone() as SubBusinessItemContainer;
                                gtlnFromContent.SubLines.Add(newSub);
                                int newLineId = gtlnFromContent.SubLines.Count() - 1;
                                newSub["LineId"] = newLineId;
                                newSub["SUCode"] = su["SUCode"];
                                if (BinAbs > 0)
                                {
                                    newSub["BinAbs"] = BinAbs;
                                    SubBusinessItemContainer newBinAllocationSub = new SubBusinessItemContainer();
                                    newBinAllocationSub["BinAbsEntry"] = BinAbs;
                                    newBinAllocationSub["Quantity"] = 1;
                                    newBinAllocationSub["LineId"] = newLineId;
                                    gtlnFromContent.BinAllocations.Add(newBinAllocationSub);
                                }
                            }
                        }
                    }

                    // The row's user fields are passed to AddUDFsToLine for the matched line.
                    if (subItem.UserFields.Count > 0)
                    {
                        AddUDFsToLine(gtlnFromContent, subItem.UserFields);
                    }

                    // The running total is written back with DisplayQty as quantity over open
                    // quantity, and the line takes the SU's warehouse.
                    gtlnFromContent.Properties["Quantity"] = Quantity;
                    gtlnFromContent.Properties["DisplayQty"] =
                        string.Format("{0}/{1}", Quantity.ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo),
                        gtlnFromContent.Properties["OpenQuantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo));
                    gtlnFromContent.Properties["WhsCode"] = whsCode;
                    // A DisplayQty property is appended to every sub line of the line, including
                    // sub lines added by earlier rows or earlier calls.
                    gtlnFromContent.SubLines.ForEach(sl => sl.Properties.Add(new BusinessProperty()
                    {
                        Name = "DisplayQty",
                        Value = string.Format("{0}", sl["Quantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo))
                    }));

                }
                // Written after every row that reaches here, even one with no matched line, so the
                // SU ends with the last card code in use.
                su["CardCode"] = cardCode;
            }
        }
    }
}
