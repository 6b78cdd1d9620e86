/*
 * Moves the contents of an SU into an inventory transfer document whose Childs[0] holds the source
 * lines and Childs[1] the destination lines. First, the SU's own Type item gets one more unit on a
 * source line and a matching destination line, with bin allocations where the warehouses use bins.
 * Then the SU's content lines are filtered and their quantities normalised. Nested SUs are handled
 * by recursion into the same document; other items add their quantity and batch or serial sublines
 * to matching source and destination lines, and AddBins is called for each. The document, the SU
 * and its nested units are all changed in place.
 */
using System;
using System.Linq;
using CylaLia.Base.Session;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.WebAPI.Tools.Extensions;
using static CylaLia.Base.Extensions.BusinessItemExtensions;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.ServiceLayer;
using CylaLia.Tools.WMSConfiguration;
using Newtonsoft.Json;

namespace CylaLia.Base.SU
{
    public partial class SUTools
    {
        /// <summary>
        /// The document must already hold at least two child collections. Besides the values read
        /// below, the SU supplies content lines in Childs[0] and nested units in LicensePlates.
        /// cardCode is only passed on to line creation, and session only to the service layer
        /// check.
        /// </summary>
        public void AddSUContentToInventoryTransfer(BusinessItem su, BusinessItem document, string toWhsCode, string cardCode = "", WMSSession session = null)
        {
            string fromWh = su["WhsCode"];
            var fromBinAbs = 0;
            var binCode = "";
            var toBinAbs = 0;
            su["ToWhsCode"] = toWhsCode;
            // The source bin is read only for bin-enabled warehouses; otherwise fromBinAbs stays
            // 0.
            if (this.Connection.BinEnabled(fromWh))
            {
                fromBinAbs = su.Header.GetValue<int>("BinAbs");
            }

            // Missing ToBinCode or ToBinAbs values are written onto the SU as empty or 0, so
            // binCode and toBinAbs stay "" and 0 and later reads find the property. ToBinCode is
            // matched case-insensitively, but ToBinAbs only by its exact name.
            if (su.Header.Where(p => p.Name.Equals("ToBinCode", StringComparison.InvariantCultureIgnoreCase)).Count() > 0)
            {
                binCode = su["ToBinCode"];
            }
            else {
                su["ToBinCode"] = "";
            }
            if (su.Header.Where(p => p.Name == "ToBinAbs").Count() > 0)
            {
                // Parsed through ToString, so a numeric or a string value both work.
                toBinAbs = int.Parse((su["ToBinAbs"]).ToString());

            }
            else {
                su["ToBinAbs"] = 0;
            }

            // Type is an item code for the unit itself; when it is empty this whole block is
            // skipped and only the contents are moved.
            string suType = su["Type"];
            if (!string.IsNullOrEmpty(suType))
            {
                var it = document.Childs[0].Properties.Where(c => c["ItemCode"].Equals(suType, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();


                if (it == null)
                {
                    // The line is looked up again after creation because AddItemToOutTeransaction
                    // does not return it.
                    CylaLia.Base.Tools.BusinessItemTools.AddItemToOutTeransaction(this.Connection, document, suType, fromWh, cardCode, "");

                    it = document.Childs[0].Properties.Where(c => c["ItemCode"].Equals(suType, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                }
                // Each call adds exactly one unit of the Type item, e.g. Quantity 2 becomes 3.
                double itQty = it.Properties["Quantity"];
                itQty++;

                if (fromBinAbs != 0)
                {
                    // Source allocations are merged by BinAbsEntry. A new allocation's LineId is
                    // its index in the list, so the third allocation added gets LineId 2.
                    SubBusinessItemContainer bn = it.BinAllocations.Where(bn1 => bn1["BinAbsEntry"] == fromBinAbs).FirstOrDefault();
                    if (bn == null)
                    {
                        bn = new SubBusinessItemContainer();
                        bn["BinAbsEntry"] = fromBinAbs;
                        bn["Quantity"] = 1;
                        it.BinAllocations.Add(bn);
                        bn["LineId"] = it.BinAllocations.Count - 1;
                    }
                    else
                    {
                        bn["Quantity"] += 1;
                    }
                }
                it.Properties["Quantity"] = itQty;
                // DisplayQty shows moved quantity over open quantity in the configured quantity
                // format, e.g. "3/5".
                it.Properties["DisplayQty"] = string.Format("{0}/{1}", itQty.ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)
                    , it.Properties["OpenQuantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo));
                it.Properties["WhsCode"] = fromWh;

                var it1 = document.Childs[1].Properties.Where(c => c["ItemCode"].Equals(suType, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                if (it1 == null)
                {
                    // Each property is copied into a new BusinessProperty, so the destination line
                    // does not share property objects with the source line.
                    var tvit = new SubBusinessItemContainer();
                    foreach (var prop in it.Properties)
                    {
                        var np = new BusinessProperty();
                        np.DataType = prop.DataType;
                        np.Name = prop.Name;
                        np.Required = prop.Required;
                        np.Value = prop.Value;
                        tvit.Properties.Add(np);
                    }

                    // A new destination line starts with PutQuantity 0 in the target warehouse, so
                    // DisplayQty reads copied Quantity over put quantity, e.g. "3/0".
                    double itQty1 = 0;
                    tvit["PutQuantity"] = itQty1;
                    tvit["WhsCode"] = toWhsCode;
                    tvit["DisplayQty"] = string.Format("{0}/{1}", tvit["Quantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)
                    , tvit["PutQuantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo));
                    document.Childs[1].Properties.Add(tvit);
                    it1 = tvit;
                }

                // Destination allocations are keyed by toBinAbs, which is 0 when the SU gave no
                // ToBinAbs. They are marked with BinAction "to" and, unlike source allocations,
                // get no LineId.
                if (Connection.BinEnabled(toWhsCode))
                {

                    var toBin = it1.BinAllocations.Where(bn => bn["BinAbsEntry"] == toBinAbs).FirstOrDefault();


                    if (toBin == null)
                    {
                        toBin = new SubBusinessItemContainer();
                        toBin["BinAbsEntry"] = toBinAbs;
                        toBin["Quantity"] = 1;
                        toBin["BinAction"] = "to";
                        it1.BinAllocations.Add(toBin);

                    }
                    else
                    {
                        toBin["Quantity"] += 1;
                    }
                }
            }

            // True when the source warehouse uses bins but the SU carries no bin, so each content
            // line's own first bin allocation is used instead.
            bool binFromLines = fromBinAbs <= 0 && this.Connection.BinEnabled(fromWh);

            // Keeps lines with a nonzero SelectedQty2, or a nonzero Quantity when SelectedQty2 is
            // absent, plus every nested SU line whatever its quantity. The filter runs over a
            // clone of the content collection.
            var toAdd = ((SubBusinessItemContainers)su.Childs[0].Properties.Clone()).Where(new Func<SubBusinessItemContainer, bool>(k => (k.Properties.Exists(z => z.Name.EqualsICIC("SelectedQty2")) ? k["SelectedQty2"] != 0f : k["Quantity"] != 0f) ||
                                (k.Properties.Exists(w => w.Name.EqualsICIC("ItemType"))
                                && k["ItemType"] == "SU"))).ToList();
            // When SelectedQty2 exists it replaces Quantity, and base units become SelectedQty2
            // times NumPerMsr (default 1): SelectedQty2 4 with NumPerMsr 12 gives 48. Sublines are
            // set the same way from their own SelectedQty2. If there are any sublines, the header
            // totals become their sums, e.g. sublines 1 and 3 give Quantity 4.
            toAdd.ForEach(k =>
            {
                if (k.Properties.Exists(z => z.Name.EqualsICIC("SelectedQty2")))
                {
                    var np = k.GetValue("NumPerMsr", 1.0);
                    k["Quantity"] = k["SelectedQty2"];
                    k["QuantityBaseUnits"] = k["SelectedQty2"] * np;
                    k.SubLines.ForEach(q =>
                    {
                        q["Quantity"] = q["SelectedQty2"];
                    });

                    k.SubLines.ForEach(q =>
                    {
                        q["QuantityBaseUnits"] = q["SelectedQty2"] * np;
                    });
                    if (k.SubLines.Count > 0)
                    {
                        k["Quantity"] = k.SubLines.Sum(subl => (double)subl["Quantity"]);
                        k["QuantityBaseUnits"] = k.SubLines.Sum(subl => (double)subl["QuantityBaseUnits"]);
                    }
                }


            });

            // Only an SU without a warehouse sets batchFound; the source warehouse and bin are
            // then taken from each matched document line instead.
            bool batchFound = false;
            if (String.IsNullOrEmpty(fromWh))
            {
                batchFound = true;
            }
            var selectedItemsInTeMainWh = toAdd.ToList();
            foreach (var k in selectedItemsInTeMainWh)
            {
                string itemType = k.Properties.Exists(w => w.Name.EqualsICIC("ItemType")) ? k["ItemType"] : string.Empty;
                string itemCode = k["ItemCode"];
                string uom = k["UoM"];
                bool needToAdd = false;

                if (binFromLines)
                {
                    // This overwrites fromBinAbs, and the value carries into later iterations and
                    // into the batch and serial loops.
                    fromBinAbs = k.BinAllocations.FirstOrDefault().Properties["BinAbsEntry"];
                }

                var qtyPerTransactions = k.GetValue<double>("Quantity");
                var qtyBaseUnitsPerTransactions = k.GetValue<double>("QuantityBaseUnits");

                // A nested SU is found by SUCode, given this SU's destination bin, and processed
                // recursively into the same document. Its line gets LinkedWMSLineNum -1 and none
                // of the per-item steps below.
                if (itemType.Equals("SU", StringComparison.InvariantCultureIgnoreCase))
                {
                    var childSu = su.LicensePlates.FirstOrDefault(s => s["SUCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));
                    childSu["ToBinAbs"] = toBinAbs;
                    childSu["ToBinCode"] = binCode;
                    AddSUContentToInventoryTransfer(childSu, document, toWhsCode, cardCode, session);
                    k["LinkedWMSLineNum"] = -1;
                    continue;
                }

                // Serialized items need the SerializationEnabled setting and a live service layer
                // connection. Otherwise a translated exception is thrown, leaving lines already
                // added in the document.
                if (Connection.IsSerializationInstalled && Connection.IsSerializedItem(itemCode))
                {
                    if (!CustomConfigurationManager.GetReader(Connection).ReadBoolValue("SerializationEnabled"))
                    {
                        throw new Exception(Connection.Translator().Translate("Serialization is disabled"));
                    }
                    if (!ServiceLayerConnection.IsServiceLayerConnected(Connection, session))
                    {
                        throw new Exception(Connection.Translator().Translate("Cannot connect to CylaLia AppEngine"));
                    }
                }

                SubBusinessItemContainer to = null;
                var wmsLineNum = k["WmsLineNum"];
                // Source lines match on ItemCode and UoM, case-insensitively. WmsLineNum is used
                // to choose among them only when more than one line matches and the content line's
                // WmsLineNum is not -1; otherwise the first match is taken.
                var count = document.Childs[0].Properties.Count(c => c["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) &&
                    c["UoM"].Equals(uom, StringComparison.InvariantCultureIgnoreCase));
                if (count > 1 && wmsLineNum != -1)
                {
                    to = document.Childs[0].Properties.Where(c => c["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) &&
                        c["UoM"].Equals(uom, StringComparison.InvariantCultureIgnoreCase) && c["WmsLineNum"] == wmsLineNum).
                        FirstOrDefault();
                }
                else
                {
                    to = document.Childs[0].Properties.Where(c => c["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) &&
                        c["UoM"].Equals(uom, StringComparison.InvariantCultureIgnoreCase)).
                        FirstOrDefault();
                }

                // With no match, a new source line is created. A match whose first bin allocation
                // is not fromBinAbs, or that has no allocations, is cleared instead.
                if (to == null)
                {
                    CylaLia.Base.Tools.BusinessItemTools.AddItemToOutTeransaction(this.Connection, document, itemCode, fromWh, cardCode, uom);
                }
                else if (!(to.BinAllocations.Count > 0 && to.BinAllocations[0].Properties["BinAbsEntry"] == fromBinAbs))
                {
                    to = null;
                }

                // Repeats the same lookup, so a line just created by AddItemToOutTeransaction is
                // found and a cleared match is selected again.
                count = document.Childs[0].Properties.Count(c => c["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) &&
                    c["UoM"].Equals(uom, StringComparison.InvariantCultureIgnoreCase));
                if (count > 1 && wmsLineNum != -1)
                {
                    to = document.Childs[0].Properties.Where(c => c["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) &&
                        c["UoM"].Equals(uom, StringComparison.InvariantCultureIgnoreCase) && c["WmsLineNum"] == wmsLineNum).
                        FirstOrDefault();
                }
                else
                {
                    to = document.Childs[0].Properties.Where(c => c["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) &&
                        c["UoM"].Equals(uom, StringComparison.InvariantCultureIgnoreCase)).
                        FirstOrDefault();
                }

                if (batchFound)
                {
                    // For an SU without a warehouse, the source warehouse and, if it uses bins,
                    // the PKL2BinAbs bin come from the matched line; both persist into later
                    // iterations.
                    fromWh = to["WhsCode"];
                    if (Connection.BinEnabled(fromWh))
                    {
                        fromBinAbs = (int)to["PKL2BinAbs"];
                    }
                }

                // Quantities accumulate onto the source line; the content line records that line's
                // WMSLineNum as its link.
                to["Quantity"] += qtyPerTransactions;
                to["QuantityBaseUnits"] += qtyBaseUnitsPerTransactions;
                k["LinkedWMSLineNum"] = to["WMSLineNum"];

                SubBusinessItemContainer toLine = null;
                // The destination line is matched by WmsLineNum when it is not -1. It falls back
                // to the first ItemCode and UoM match, and if none exists a copy of the source
                // line is created.
                if (wmsLineNum != -1)
                {
                    toLine = document.Childs[1].Properties.Where(c => c["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) &&
                        c["UoM"].Equals(uom, StringComparison.InvariantCultureIgnoreCase) && c["WmsLineNum"] == wmsLineNum).
                        FirstOrDefault();
                }
                if (toLine == null)
                {
                    toLine = document.Childs[1].Properties.Where(c => c["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) &&
                        c["UoM"].Equals(uom, StringComparison.InvariantCultureIgnoreCase)).
                        FirstOrDefault();
                }
                if (toLine == null)
                {
                    var tvit = new SubBusinessItemContainer();
                    foreach (var prop in to.Properties)
                    {
                        var np = new BusinessProperty();
                        np.DataType = prop.DataType;
                        np.Name = prop.Name;
                        np.Required = prop.Required;
                        np.Value = prop.Value;
                        tvit.Properties.Add(np);
                    }

                    double putQty = 0;
                    // Put quantities start at 0 and grow only as batches or serials are placed
                    // below.
                    tvit["PutQuantity"] = putQty;
                    tvit["PutQuantityBaseUnits"] = putQty;
                    tvit["WhsCode"] = toWhsCode;
                    tvit["DisplayQty"] = string.Format("{0}/{1}", tvit["Quantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)
                    , tvit["PutQuantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo));
                    document.Childs[1].Properties.Add(tvit);
                    toLine = tvit;
                }

                // toLineId and fromLineId are the subline indexes passed to AddBins; for items
                // without batches or serials they stay 0.
                int toLineId = 0;
                int fromLineId = 0;

                //BATCH
                if (k["ManageType"].ToString().Equals("B", StringComparison.InvariantCultureIgnoreCase) || k["ManageType"].ToString().Equals("BN", StringComparison.InvariantCultureIgnoreCase))
                {
                    foreach (var bt in k.SubLines)
                    {
                        string batch = bt["DistNumber"];
                        double qty = bt.GetValue<double>("Quantity");
                        double qtyBaseUnits = bt.GetValue<double>("QuantityBaseUnits");

                        // Each batch takes its source bin from the content line's bin allocation
                        // with the same LineId as the batch subline, if one exists. The value then
                        // persists for later batches.
                        if (fromBinAbs > 0)
                        {
                            var fromBin = k.BinAllocations.Where(new Func<SubBusinessItemContainer, bool>(k1 => k1["LineId"] == bt["LineId"])).FirstOrDefault();
                            if (fromBin != null)
                            {
                                fromBinAbs = fromBin["BinAbsEntry"];
                            }
                        }

                        // Batches are merged by DistNumber on the source line, and a new batch's
                        // LineId is its index. Merging into an existing batch sets needToAdd,
                        // which then stays true for the rest of this item.
                        var ba = to.SubLines.Where(b => b["DistNumber"].Equals(batch, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (ba == null)
                        {
                            ba = new SubBusinessItemContainer();
                            ba["DistNumber"] = batch;
                            ba["Quantity"] = qty;
                            ba["QuantityBaseUnits"] = qtyBaseUnits;
                            to.SubLines.Add(ba);
                            fromLineId = to.SubLines.Count - 1;
                            ba["LineId"] = fromLineId;
                        }
                        else
                        {
                            needToAdd = true;
                            ba["Quantity"] += qty;
                            ba["QuantityBaseUnits"] += qtyBaseUnits;
                            fromLineId = ba["LineId"];
                        }

                        // Every batch raises the destination line's put quantity by its own
                        // quantity and base units.
                        toLine["PutQuantity"] += qty;
                        toLine["PutQuantityBaseUnits"] += qtyBaseUnits;

                        // The same merge by DistNumber is done on the destination line, with its
                        // own LineId numbering.
                        ba = toLine.SubLines.Where(b => b["DistNumber"].Equals(batch, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        if (ba == null)
                        {
                            ba = new SubBusinessItemContainer();
                            ba["DistNumber"] = batch;
                            ba["Quantity"] = qty;
                            ba["QuantityBaseUnits"] = qtyBaseUnits;
                            toLine.SubLines.Add(ba);
                            toLineId = toLine.SubLines.Count - 1;
                            ba["LineId"] = toLineId;
                        }
                        else
                        {
                            ba["Quantity"] += qty;
                            ba["QuantityBaseUnits"] += qtyBaseUnits;
                            toLineId = ba["LineId"];
                        }

                        // AddBins runs once per batch, using the batch quantities and the subline
                        // indexes found above.
                        AddBins(toWhsCode, fromWh, fromBinAbs, toBinAbs, k, needToAdd, to, toLine, toLineId, fromLineId, qty, qtyBaseUnits);
                    }
                }
                //SERIALS
                else if (k["ManageType"].ToString().Equals("S", StringComparison.InvariantCultureIgnoreCase) || k["ManageType"].ToString().Equals("SN", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only sublines with a positive Quantity are moved. Each serial becomes a new
                    // subline of quantity 1 on both lines, with no merging, and its value is read
                    // from DistNumber if present, else from SerialNumber.
                    foreach (var bt in k.SubLines.Where(line => line["Quantity"] > 0).ToList())
                    {
                        if (fromBinAbs > 0)
                        {
                            var fromBin = k.BinAllocations.Where(new Func<SubBusinessItemContainer, bool>(k1 => k1["LineId"] == bt["LineId"])).FirstOrDefault();
                            if (fromBin != null)
                            {
                                fromBinAbs = fromBin["BinAbsEntry"];
                            }
                        }

                        string serialNumber = bt.Properties.Exists(p => p.Name.EqualsICIC("DistNumber")) ? "DistNumber" : "SerialNumber";
                        string batch = bt[serialNumber];

                        var bin = new SubBusinessItemContainer();
                        bin["SerialNumber"] = batch;
                        bin["Quantity"] = 1;
                        bin["QuantityBaseUnits"] = 1;

                        to.SubLines.Add(bin);
                        fromLineId = to.SubLines.Count - 1;
                        bin["LineId"] = fromLineId;
                        // PutQuantity rises by one per serial; PutQuantityBaseUnits is not changed
                        // here.
                        toLine["PutQuantity"] += 1;
                        //document to

                        bin = new SubBusinessItemContainer();
                        bin["SerialNumber"] = batch;
                        bin["Quantity"] = 1;
                        bin["QuantityBaseUnits"] = 1;
                        toLine.SubLines.Add(bin);
                        toLineId = toLine.SubLines.Count - 1;
                        bin["LineId"] = toLineId;

                        // AddBins runs once per serial with a quantity of one.
                        AddBins(toWhsCode, fromWh, fromBinAbs, toBinAbs, k, needToAdd, to, toLine, toLineId, fromLineId, 1d, 1d);
                    }
                }
                //NON BATCH
                else
                {
                    // Items with neither batches nor serials pass the whole line quantity to
                    // AddBins in one call, with both subline indexes at 0.
                    AddBins(toWhsCode, fromWh, fromBinAbs, toBinAbs, k, needToAdd, to, toLine, toLineId, fromLineId, qtyPerTransactions, qtyBaseUnitsPerTransactions);
                }
            }
        }
    }
}
