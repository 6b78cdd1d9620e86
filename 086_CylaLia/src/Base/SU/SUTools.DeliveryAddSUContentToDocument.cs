/*
 * Merges the contents of an SU into the lines of an outgoing document, recursing into nested SUs
 * listed in su.LicensePlates. Each content row of the SU's first child is matched to a line of the
 * document's first child, or a new line is created for it. The row's quantities are then appended
 * as sublines and bin allocations according to the row's management type ("N", "B" or "S"), and
 * the line's Quantity and DisplayQty are rewritten. The cardCode parameter is reassigned from each
 * matched line, so it steers matching for later rows and nested SUs, and it is copied back to
 * su["CardCode"] after every row.
 */
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Serials;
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
        /// Expects document.Childs[0] and su.Childs[0] to exist and document to carry a
        /// TransactionWMS value. An empty cardCode makes line matching ignore the customer until a
        /// matched line supplies one. Results land in document and in the SU rows themselves, for
        /// example LinkedWMSLineNum and rewritten subline quantities; nothing is returned.
        /// </summary>
        public void DeliveryAddSUContentToDocument(BusinessItem su, BusinessItem document, string cardCode = "", int docWMSLineNum = -1, string docItemCodeToMatch = "", CylaLia.Base.Session.WMSSession session = null)
        {
            SubBusinessItem mainLine = document.Childs[0];
            TransactionWMS transactionWMSType = (TransactionWMS)document["TransactionWMS"];
            dynamic whsCode = su["WhsCode"];
            object binCode = su["BinCode"];
            // True only when the header has an SUAction property whose value is the string "3"; in
            // that case rows whose SelectedQty is zero are skipped further down.
            bool hasSUption = su.Header.FirstOrDefault(pr => pr.Name.Equals("SUAction", StringComparison.InvariantCultureIgnoreCase) && pr.Value.ToString() == "3") != null;
            string SuType = su["Type"];
            foreach (SubBusinessItemContainer item in su.Childs[0].Properties)
            {
                // Read inside the loop so that a fallback bin chosen for one row does not carry
                // over to the next row.
                var binAbs = su.Header.GetValue<int>("BinAbs");
                string type = item.GetValue<string>("ItemType", string.Empty);
                string itemCode = item["ItemCode"];
                // A value of -1 marks each of these optional properties as absent, and the
                // matching code below tests for that value.
                int draftLineNum = item.Properties.Exists(prp => prp.Name.EqualsICIC("DraftLineNum")) ? (int)item["DraftLineNum"] : -1;
                int draftLineBinAbs = item.Properties.Exists(prp => prp.Name.EqualsICIC("DraftLineBinAbs")) ? (int)item["DraftLineBinAbs"] : -1;

                int LinkedBinAbs = -1;
                SubBusinessItemContainer firstSubline = item.SubLines.FirstOrDefault();
                if (firstSubline != null)
                    LinkedBinAbs = firstSubline.Properties.Exists(prp => prp.Name.EqualsICIC("BinAbsEntry")) ? (int)firstSubline["BinAbsEntry"] : -1;

                int WMSLineNumFromSU = item.Properties.Exists(prp => prp.Name.EqualsICIC("WMSLineNum")) ? (int)item["WMSLineNum"] : -1;
                // Bin precedence is header BinAbs, then DraftLineBinAbs, then the first subline's
                // BinAbsEntry. Example: header 0, draft 12 and subline 7 gives 12; header 0, draft
                // -1 and subline 7 gives 7.
                if (binAbs <= 0 && draftLineBinAbs > 0)
                    binAbs = draftLineBinAbs;
                if (binAbs <= 0 && LinkedBinAbs > 0)
                    binAbs = LinkedBinAbs;

                // A row of type "SU" is a nested SU: it is looked up by SUCode and processed by
                // the same method, with the cardCode as it stands at this point.
                if (type.Equals("SU", StringComparison.InvariantCultureIgnoreCase))
                {
                    var nestedSu = su.LicensePlates.FirstOrDefault(
                        s => s["SUCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase)) ;
                    DeliveryAddSUContentToDocument(nestedSu, document, cardCode, docWMSLineNum, docItemCodeToMatch, session);
                }
                else
                {
                    if (hasSUption && item.Properties.Exists(k => k.Name.EqualsICIC("SelectedQty")) && item["SelectedQty"] == 0) continue;
                    // Serialized items need the SerializationEnabled setting and a live
                    // service-layer connection, and either failure throws before any line is
                    // touched.
                    if (Connection.IsSerializationInstalled && Connection.IsSerializedItem(itemCode))
                    {
                        if (CylaLia.Base.CustomConfig.CustomConfigurationManager.GetReader(Connection).ReadBoolValue("SerializationEnabled") == false)
                            throw new Exception(Connection.Translator().Translate("Serialization is disabled"));
                        if (ServiceLayerConnection.IsServiceLayerConnected(Connection, session) == false)
                            throw new Exception(Connection.Translator().Translate("Cannot connect to CylaLia AppEngine"));
                    }


                    SubBusinessItemContainer documentLine = null;
                    // Line matching goes from most to least specific. A base document entry and
                    // line number are tried first. Otherwise a draft line number matches on
                    // WMSLineNum alone. Without one, WMSLineNum plus item, warehouse and (if
                    // known) customer are tried, then item, warehouse and customer without
                    // WMSLineNum.
                    if (item.Properties.Count(p => p.Name.Equals("BaseDocEntry", StringComparison.InvariantCultureIgnoreCase)) > 0
                        && item.Properties.Count(p => p.Name.Equals("BaseDocLineNum", StringComparison.InvariantCultureIgnoreCase)) > 0 && item.GetValue<int>("BaseDocEntry") > 0 && item.GetValue<int>("BaseDocLineNum") > -1)
                    {
                        documentLine = mainLine.Properties.FirstOrDefault(p => p.Properties["BaseDocEntry"] == item.GetValue<int>("BaseDocEntry") && p.Properties["BaseDocLineNum"] == item.GetValue<int>("BaseDocLineNum"));
                    }
                    else if (!string.IsNullOrEmpty(cardCode))
                    {
                        if (draftLineNum == -1)
                        {
                            documentLine = mainLine.Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == WMSLineNumFromSU && p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && p.Properties["CardCode"].Equals(cardCode, StringComparison.InvariantCultureIgnoreCase) && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));
                            if (documentLine == null)
                                documentLine = mainLine.Properties.FirstOrDefault(p => p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && p.Properties["CardCode"].Equals(cardCode, StringComparison.InvariantCultureIgnoreCase) && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));
                        }
                        else
                            documentLine = mainLine.Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == draftLineNum);
                    }
                    else if (draftLineNum == -1)
                    {
                        documentLine = mainLine.Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == WMSLineNumFromSU
                            && p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));
                        if (documentLine == null)
                            documentLine = mainLine.Properties.FirstOrDefault(p => p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase));
                    }
                    else
                        documentLine = mainLine.Properties.FirstOrDefault(p => p.Properties["WMSLineNum"] == draftLineNum);

                    // With no matched line the factor is 1, which keeps the unit check below from
                    // firing.
                    var NumPerMsr = (double)(documentLine?.GetValue<double>("NumPerMsr", 1d) ?? 1d);
                    var useUnitDifferneceInLines = false;
                    // True only when the matched line has a UseBaseUn property equal to "N"; a
                    // missing property or any other value gives false.
                    var useUnitDifference = documentLine == null ? false : !(documentLine?.Properties.Any(p => p.Name.EqualsICIC("UseBaseUn")) ?? false) ? false : documentLine.Properties.GetValue<string>("UseBaseUn").EqualsICIC("N");
                    // A unit factor other than 1 with a UoM on the line that differs from the
                    // row's UoM triggers this case. Non-issue transactions drop the match so a
                    // separate line is made in the row's UoM. Issues keep the line and, unless
                    // UseBaseUn is "N", divide quantities by NumPerMsr.
                    if (NumPerMsr != 1 && documentLine != null && !documentLine.GetValue<string>("UoM","").EqualsICIC(item.GetValue<string>("UoM", "")))
                    {
                        if (transactionWMSType != TransactionWMS.Issue)
                        {
                            documentLine = null;
                        }
                        else
                        {
                            useUnitDifferneceInLines = useUnitDifference == true ? false : true;
                        }
                    }


                    // The new line is found again by item, customer, warehouse and UoM. If that
                    // search still fails, documentLine stays null and the row adds nothing.
                    if (documentLine == null)
                    {
                        var crd = string.IsNullOrEmpty(cardCode) ? document["CardCode"] : cardCode;
                        Tools.BusinessItemTools.AddItemToOutTeransaction(Connection, document, itemCode, whsCode, crd, item.GetValue<string>("UoM", ""));
                        documentLine = mainLine.Properties.FirstOrDefault(p => p.Properties["ItemCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase) && p.GetValue<string>("CardCode", "").Equals(crd, StringComparison.InvariantCultureIgnoreCase) && p.Properties["WhsCode"].Equals(whsCode, StringComparison.InvariantCultureIgnoreCase) && p.GetValue<string>("UoM", "").EqualsICIC(item.GetValue<string>("UoM","")));
                    }
                    if (documentLine != null)
                    {
                        // The line's CardCode replaces the parameter, so later rows, nested SUs
                        // and su["CardCode"] use the customer of the last matched line.
                        cardCode = documentLine.Properties.Exists(p => p.Name.Equals("CardCode", StringComparison.InvariantCultureIgnoreCase)) ? documentLine["CardCode"] : cardCode;
                        // Records on the SU row which document line received it.
                        item["LinkedWMSLineNum"] = documentLine["WMSLineNum"];
                        // The line's running quantity is already in the line's unit; only the
                        // amounts added below are converted.
                        double quantity = documentLine.Properties["Quantity"];
                        // ManageType is preferred; ManType is read only when ManageType is missing
                        // or empty.
                        var manageType = item.GetValue<string>("ManageType", "");
                        if (string.IsNullOrEmpty(manageType))
                            manageType = item.GetValue<string>("ManType");

                        // The "N" branch adds exactly one subline per row, carrying the row's
                        // whole quantity with no batch or serial number.
                        if (manageType.Equals("N", StringComparison.InvariantCultureIgnoreCase))
                        {
                            double QtyFromSubline = (double)0;
                            double QtyFromBaseUnitsSubline = (double)0;
                            if (item.SubLines.Any())
                            {
                                // Each subline contributes SelectedQty when it has one, else
                                // Quantity. Example: one subline with SelectedQty 3 and another
                                // with only Quantity 5 gives 8.
                                QtyFromSubline = item.SubLines.Sum(ln =>
                                {
                                    if (ln.Properties.Count(pr => pr.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase)) > 0)  // for exceptions qunatity will be next to selected qty
                                        return ln.GetValue<double>("SelectedQty");
                                    else
                                        return ln.GetValue<double>("Quantity");
                                });
                            }
                            else
                            {
                                if (item.Properties.Exists(k => k.Name.EqualsICIC("SelectedQty")))
                                    QtyFromSubline = item.GetValue<double>("SelectedQty");
                                else
                                    QtyFromSubline = item.GetValue<double>("Quantity");

                                    // Base-unit quantity is taken only when the row has no
                                    // sublines; with sublines it stays 0 and no QuantityBaseUnits
                                    // is written.
                                    if (item.Properties.Exists(k => k.Name.EqualsICIC("QuantityBaseUnits")))
                                    QtyFromBaseUnitsSubline = item.GetValue<double>("QuantityBaseUnits");
                            }
                            // Conversion divides in decimal and rounds away from zero to the
                            // configured quantity precision. Example: 25 with NumPerMsr 12 and
                            // precision 2 gives 2.0833, which rounds to 2.08.
                            if (useUnitDifferneceInLines)
                                QtyFromSubline = (double)Math.Round((decimal)QtyFromSubline / (decimal)NumPerMsr, FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);

                            quantity += QtyFromSubline;

                            var sb = new SubBusinessItemContainer();
                            sb["Quantity"] = QtyFromSubline;
                            if (QtyFromBaseUnitsSubline != 0)
                                sb["QuantityBaseUnits"] = QtyFromBaseUnitsSubline;
                            // Empty DistNumber and AbsEntry 0 mark a subline with no batch or
                            // serial number.
                            sb["DistNumber"] = "";
                            sb["AbsEntry"] = 0;
                            sb["SUCode"] = su["SuCode"];
                            documentLine.SubLines.Add(sb);
                            // LineId is the new subline's index in the line's SubLines, and the
                            // bin allocation below carries the same LineId to tie the two
                            // together.
                            var documentLineId = documentLine.SubLines.Count - 1;
                            sb["LineId"] = documentLineId;
                            // A bin allocation is added only when a positive bin was found for
                            // this row, either from the header or from a fallback.
                            if (binAbs > 0)
                            {
                                sb["BinAbs"] = binAbs;
                                var binLine = new SubBusinessItemContainer();
                                binLine["BinAbsEntry"] = binAbs;
                                binLine["Quantity"] = QtyFromSubline;
                                    if (QtyFromBaseUnitsSubline != 0)
                                    binLine["QuantityBaseUnits"] = QtyFromBaseUnitsSubline;

                                binLine["LineId"] = documentLineId;
                                documentLine.BinAllocations.Add(binLine);
                            }
                        }
                        else if (manageType.Equals("B", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // In the "B" branch every subline of the row becomes its own document
                            // subline, keeping its own properties.
                            foreach (var v in item.SubLines)
                            {
                                // Quantity is converted and written back first; if SelectedQty
                                // exists, it then replaces this value.
                                double quantityFromSU = v.GetValue<double>("Quantity"); // after removing Quantity from UserFields we need dbl as this is just quantity
                                if (useUnitDifferneceInLines)
                                {
                                    quantityFromSU = (double)Math.Round((decimal)quantityFromSU / (decimal)NumPerMsr, FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);
                                    v["Quantity"] = quantityFromSU;
                                }
                                // When SelectedQty is present it becomes the subline's Quantity
                                // and is removed, and the source SU, row and original row quantity
                                // are recorded. Example: Quantity 10 and SelectedQty 4 becomes
                                // Quantity 4 with OriginalSUQty taken from the row's Quantity.
                                var setToZero = false;
                                if (v.Properties.Count(pr => pr.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                {
                                    quantityFromSU = v.Properties["SelectedQty"];
                                    if (useUnitDifferneceInLines)
                                    {
                                        quantityFromSU = (double)Math.Round((decimal)quantityFromSU / (decimal)NumPerMsr, FormattingSapSettings.Manager.QtyPrecision, MidpointRounding.AwayFromZero);
                                        v["SelectedQty"] = quantityFromSU;
                                    }

                                    setToZero = true;
                                }
                                // The running line quantity grows by the converted (and, when
                                // present, selected) amount.
                                quantity += quantityFromSU;
                                if (setToZero)
                                {
                                    v["Quantity"] = quantityFromSU;
                                    v.Properties.RemoveAll(ln => ln.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase));
                                    v["OriginalSU"] = su.Header.GetValue<string>("Code");
                                    v["OriginalSULn"] = item.GetValue<int>("WMSLineNum");
                                    v["OriginalSUQty"] = item.GetValue<double>("Quantity");
                                }
                                v["SUCode"] = su["SUCode"];
                                // A clone of the subline, not the SU's own subline object, is
                                // added to the document line.
                                SubBusinessItemContainer subSB = v.Clone() as SubBusinessItemContainer;
                                documentLine.SubLines.Add(subSB);
                                var documentLineId = documentLine.SubLines.Count - 1;
                                subSB["LineId"] = documentLineId;
                                if (binAbs > 0)
                                {
                                    subSB["BinAbs"] = binAbs;
                                    var binLine = new SubBusinessItemContainer();
                                    binLine["BinAbsEntry"] = binAbs;
                                    binLine["Quantity"] = quantityFromSU;
                                    // The bin allocation gets QuantityBaseUnits only when the
                                    // cloned subline already carries that property.
                                    if (subSB.Properties.Exists(k => k.Name.EqualsICIC("QuantityBaseUnits")))
                                        binLine["QuantityBaseUnits"] = subSB.GetValue<double>("QuantityBaseUnits");
                                    binLine["LineId"] = documentLineId;
                                    documentLine.BinAllocations.Add(binLine);
                                }
                            }
                        }
                        else if (manageType.Equals("S", StringComparison.InvariantCultureIgnoreCase))
                        {

                            // In the "S" branch each subline counts as one unit toward the line
                            // quantity.
                            foreach (var v in item.SubLines)
                            {
                                quantity = quantity + 1;
                                // The SelectedQty property is preferred over Quantity.
                                var q = v.Properties.Exists(k => k.Name.EqualsICIC("SelectedQty")) ? v["SelectedQty"] : v["Quantity"];
                                var serialExist = v.Properties.Any(p => p.Name.Equals("DistNumber"));
                                var serialNumber = serialExist ? v.Properties.GetValue<string>("DistNumber") : string.Empty;
                                // Serial numbers that Connection.SerialExists does not find are
                                // blanked on the SU subline before it is cloned.
                                if (!string.IsNullOrEmpty(serialNumber) && !Connection.SerialExists(serialNumber) && serialExist == true)  // corecting number when from previous transaction serail was used and transaction is coordinaed with sap transactons : to simplify proccess
                                {
                                    v["DistNumber"] = string.Empty;
                                }

                                // Only sublines whose SelectedQty, or Quantity when SelectedQty is
                                // missing, is not zero are copied to the document line.
                                if (q != 0)
                                {
                                    SubBusinessItemContainer subSB = v.Clone() as SubBusinessItemContainer;
                                    documentLine.SubLines.Add(subSB);
                                    var documentLineId = documentLine.SubLines.Count - 1;
                                    subSB["LineId"] = documentLineId;
                                    subSB["SUCode"] = su["SUCode"];
                                    if (binAbs > 0)
                                    {
                                        subSB["BinAbs"] = binAbs;
                                        var binLine = new SubBusinessItemContainer();
                                        binLine["BinAbsEntry"] = binAbs;
                                        // Each serial takes up a single unit of the bin.
                                        binLine["Quantity"] = 1;
                                        binLine["LineId"] = documentLineId;
                                        documentLine.BinAllocations.Add(binLine);
                                    }
                                }


                            }
                        }
                        // The row's user fields are passed to AddUDFsToLine for the matched line.
                        if (item.UserFields.Count > 0)
                            AddUDFsToLine(documentLine, item.UserFields);

                        // Quantity started from the line's own value, so after repeated calls it
                        // holds the total from every SU merged so far.
                        documentLine.Properties["Quantity"] = quantity;
                        // DisplayQty is the new total over OpenQuantity, both in the configured
                        // number format. Example: 8 and 10 give "8/10".
                        documentLine.Properties["DisplayQty"] = string.Format("{0}/{1}", quantity.ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo), documentLine.Properties["OpenQuantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo));
                        // A DisplayQty property is added to every subline of the line, including
                        // sublines added by earlier rows or calls.
                        documentLine.SubLines.ForEach(sl => sl.Properties.Add(new BusinessProperty() { Name = "DisplayQty", Value = string.Format("{0}", sl["Quantity"].ToString(FormattingSapSettings.Manager.QtyNumberFormatInfo)) }));
                    }
                }
                // Written after every row, even rows that were skipped or recursed into, so the SU
                // ends up holding the last cardCode in force.
                su["CardCode"] = cardCode;
            }
        }
    }
}
