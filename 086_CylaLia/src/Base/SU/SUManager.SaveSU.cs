/*
 * Saves one business item as a header record with child lines through the company's general
 * service for "CT_WMS_OSTU", and returns one SimpleBusinessItem for each nonzero content line
 * written. The method first decides between insert and update and loads or creates the
 * GeneralData. It then copies mapped header properties and user fields, can prune or flatten
 * lines, and writes one or more child lines per content item. A content item whose code matches a
 * nested license plate is saved recursively. After Update or Add, a new unit gets its generated
 * Code. The finally block deletes zero-quantity child rows unless the unit's status is "C".
 */
using CylaLia.Base.Managers;
using CylaLia.Core.DI.Tools;
using CylaLia.Core2.Beans;
using CylaLia.WebAPI.Model;
using CylaLia.WebAPI.Model.BO;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Tools.Extensions;
using System;
using System.Linq;
using System.Collections.Generic;
using CylaLia.BaseLayer.DI;
using CylaLia.Base.Session;
using CylaLia.Base.ServiceLayer;
using CylaLia.Base.CustomConfig;
using CylaLia.Core2;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.SU;
using CylaLia.Base.Extensions.Warehouse;

namespace CylaLia.Base.SU
{
    public partial class SUManager
    {
        /// <summary>
        /// Returns the collected items, including those from nested saves. setDefaultStatus forces
        /// status "O" and saveToDraft forces "DR". canSaveZeroQtyItem keeps zero-quantity content
        /// lines. removeMissingItems prunes stored lines whose item code is gone. useSelectedQty
        /// subtracts SelectedQty from Quantity. forcedStatusForNewSU applies only on the insert
        /// path.
        /// </summary>
        public List<SimpleBusinessItem> SaveSU(BusinessItem su, bool setDefaultStatus = false, bool saveToDraft = false, bool canSaveZeroQtyItem = false, WMSSession session = null, bool removeMissingItems = false, bool useSelectedQty = true, string forcedStatusForNewSU = null)
        {
            // The finally block disposes this company service on every path, including when an
            // exception is thrown.
            var service = Connection.Company.GetCompanyService();
            var sULicensePlatesItemsService = service.GetGeneralService("CT_WMS_OSTU");
            GeneralData sULicensePlatesItemsData = null;
            GeneralData sULicensePlatesItemLineData = null;
            GeneralDataCollection sULicensePlatesItemLines = null;
            var sulicenses = new List<SimpleBusinessItem>();
            bool isToUpdate = false;
            // Holds the internal record key. On insert it stays empty until Add returns the
            // generated Code. The zero-quantity cleanup in finally uses whatever value it holds at
            // that point.
            var suCode = string.Empty;
            var withNoLock = Connection.GetWithNoLock();

            try
            {
                var suCodeName = su.Header.GetValue<string>("SUCode");
                // An explicit InDB header flag decides insert or update. The database lookup by
                // SUCode runs only when the flag is absent.
                if (su.Header.Count(p => p.Name.Equals("InDB", StringComparison.InvariantCultureIgnoreCase)) > 0)
                    isToUpdate = su.Header.GetValue<bool>("InDB");
                else
                    isToUpdate = Connection.SUExistsSUCode(suCodeName);


                if (isToUpdate)
                {
                    var sULicensePlatesItemsParams = (GeneralDataParams)sULicensePlatesItemsService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                    // Resolves the internal Code from the U_Code column. Single quotes in the name
                    // are doubled before it is placed in the SQL text, and the no-lock hint fills
                    // slot {1} after the table name.
                    suCode = Connection.ExecuteScalar<string>(string.Format("SELECT \"Code\" FROM \"@CT_WMS_OSTU\" {1} WHERE \"U_Code\" = N'{0}'", suCodeName?.Replace("'", "''"), withNoLock));

                    sULicensePlatesItemsParams.SetProperty("Code", suCode);
                    sULicensePlatesItemsData = sULicensePlatesItemsService.GetByParams(sULicensePlatesItemsParams);
                    // Copies the stored Code back onto the item so the returned items built below
                    // carry it.
                    su["Code"] = sULicensePlatesItemsData.GetProperty("Code");
                }
                else
                {
                    // A new unit may reuse an SSCC that already exists only when the existing
                    // unit's status is "C". Any other status throws, and the catch block below
                    // wraps the message.
                    string ssccCode = su.GetValue<string>("SSCC",null);
                    if (Connection.SSCCCodeExist(ssccCode))
                    {
                        var status = Connection.GetSUStatus(ssccCode);
                        if (!status.EqualsICIC("C"))
                            throw new Exception(string.Format(Connection.Translator().Translate("SSCC Code {0} already exists"), ssccCode));
                    }

                    sULicensePlatesItemsData = (GeneralData)sULicensePlatesItemsService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
                    if (!string.IsNullOrEmpty(ssccCode))
                        sULicensePlatesItemsData.SetProperty("U_SSCC", ssccCode);

                    if (!string.IsNullOrEmpty(suCodeName))
                        sULicensePlatesItemsData.SetProperty("U_Code", suCodeName);

                    // When a new unit has both an SSCC and a code, it gets the default status even
                    // if the caller did not ask for one.
                    setDefaultStatus = setDefaultStatus || (!string.IsNullOrEmpty(ssccCode) && !string.IsNullOrEmpty(suCodeName));

                    // A forced status takes priority. Clearing setDefaultStatus stops both the "O"
                    // assignment below and the later header override from replacing it.
                    if (!string.IsNullOrEmpty(forcedStatusForNewSU))
                    {
                        sULicensePlatesItemsData.SetProperty("U_Status", forcedStatusForNewSU);
                        setDefaultStatus = false;
                        su["Status"] = forcedStatusForNewSU;
                    }

                    sULicensePlatesItemsData.SetProperty("U_Parent", "");

                    if (setDefaultStatus)
                    {
                        sULicensePlatesItemsData.SetProperty("U_Status", "O");
                    }
                    // Cleared so the record gets its Code from the code generator after Add, not
                    // from the caller's item.
                    su["Code"] = "";
                } 

                // These run in order, so saveToDraft wins over the default status. The values
                // reach the record only through the header copy below, and only when Status maps
                // to a DBField.
                if (setDefaultStatus)
                    su["Status"] =  "O";
                if (saveToDraft)
                    su["Status"] = "DR";

                int binAbs = su["BinAbs"];
                string binCode = su["BinCode"];

                // Fills a missing BinCode from BinAbs before the header copy, so the derived code
                // can be persisted with the rest.
                if (binAbs > 0 && string.IsNullOrEmpty(binCode))
                {
                    su["BinCode"] = Connection.BinCode(binAbs);
                }

                // Copies only header properties that the business object maps to a DBField and
                // that the item actually carries, matched case-insensitively.
                foreach (var prp in su.BusinessObject.Header)
                {
                    if (!string.IsNullOrEmpty(prp.DBField) && ((List<BusinessProperty>)su.Header).Exists(k => k.Name.EqualsICIC(prp.Name)))
                    {
                        sULicensePlatesItemsData.SetProperty(prp.DBField, su.Header[prp.Name]);
                    }
                }
                // Writes each non-null user field not listed in IgnoredUDFColumns. A failure is
                // logged and skipped, so one bad field does not stop the save.
                foreach (var bp in su.UserFields)
                {
                    if (bp.Value != null)
                        if (!IgnoredUDFColumns.Contains(bp.Name))
                        {
                            try
                            {
                                SetUDFForSuHeader(bp, sULicensePlatesItemsData);
                            }
                            catch (Exception udfEx)
                            {
                                _log.Error(udfEx.Message);
                            }
                        }
                }
                sULicensePlatesItemLines = sULicensePlatesItemsData.Child("CT_WMS_STU1");
                // Line counter for the SULine value of returned items. It starts at 1 and grows by
                // one for each nested unit and each nonzero group.
                var lineId = 1;

                if (isToUpdate)
                {
                    // Pruning runs only when the record has more stored lines than the item has
                    // content lines. With equal counts nothing is removed. The loop runs backward
                    // so Remove(i) cannot shift lines not yet visited. Example: stored A, B, C and
                    // incoming A, C removes B.
                    if (removeMissingItems && (sULicensePlatesItemLines.Count > su.Childs[0].Properties.Count))
                    {
                        var squery = su.Childs[0].Properties.Select(k => (string)k["ItemCode"]).ToList();
                        for (int i = sULicensePlatesItemLines.Count - 1; i >= 0; i--)
                        {
                            sULicensePlatesItemLineData = sULicensePlatesItemLines.Item(i);
                            var itemCode = (string)sULicensePlatesItemLineData.GetProperty("U_ItemCode");
                            if (!squery.Any(k => k.EqualsICIC(itemCode)))
                                sULicensePlatesItemLines.Remove(i);
                        }
                    }
                }

                // The clone is taken before the zero-quantity sublines are removed below.
                // FlattenSU receives both the original and this clone.
                var clonedBi = su.Clone() as BusinessItem;
                var flatten = false;

                if (isToUpdate)
                {
                    // Zero-quantity sublines are dropped only when some item has more than one
                    // subline. If any item still has several, the flattened clone is written
                    // instead of the original.
                    if (su.Childs[0].Properties.Exists(x => x.SubLines.Count > 1))
                    {
                        su.Childs[0].Properties.ForEach(w => w.SubLines.RemoveAll(k => k.GetValue<double>("Quantity") == 0));
                    }
                    if (su.Childs[0].Properties.Exists(x => x.SubLines.Count > 1))
                    {
                        flatten = true;
                        FlattenSU(su, clonedBi);
                    }
                }

                var suBi = su;
                if (flatten)
                    suBi = clonedBi;

                for (int lineIndex = 0; lineIndex < suBi.Childs[0].Properties.Count; lineIndex++)
                {
                    var item = suBi.Childs[0].Properties[lineIndex];
                    string itemCode = (string)item["ItemCode"];
                    // ItemType defaults to "IT". ManageType falls back to the item master lookup
                    // when the line does not carry it.
                    string itemType = item.Properties.Exists(prp => prp.Name.EqualsICIC("ItemType")) ? (string)item["ItemType"] : "IT";
                    string manageType = item.Properties.Exists(prp => prp.Name.EqualsICIC("ManageType")) ? (string)item["ManageType"] : string.Empty;

                    if (string.IsNullOrEmpty(manageType))
                    {
                        manageType = ItemUtils.GetItemManageType(this.Connection.Token, itemCode);
                    }

                    // -1 means no WMS line number. It is used only to set U_DraftLineNum when
                    // saving a draft.
                    int lineNum = item.Properties.Exists(prp => prp.Name.EqualsICIC("WMSLineNum")) ? (int)item["WMSLineNum"] : -1;
                    double quantity = item.GetValue<double>("Quantity");

                    // Only exact zero is skipped. Negative quantities pass and later produce "OUT"
                    // items.
                    if (canSaveZeroQtyItem || quantity != 0)
                    {
                        // An item with manage type "N" and no sublines gets one synthetic subline
                        // carrying the whole quantity, with an empty DistNumber and AbsEntry 0.
                        // The grouping below then yields a single group with an empty key.
                        if (manageType.EqualsICIC("N") && item.SubLines.Count == 0)
                        {
                            SubBusinessItemContainer slne = new SubBusinessItemContainer();
                            slne["Quantity"] = item["Quantity"];
                            slne["DistNumber"] = "";
                            slne["AbsEntry"] = 0;
                            item.SubLines.Add(slne);
                        }

                        // Items without sublines are written only when their UoM is "STU". All
                        // other items need at least one subline.
                        if (!(item.SubLines.Count == 0 && !item["UoM"].ToString().Equals("STU", StringComparison.InvariantCultureIgnoreCase)))
                        {
                            // On update, lines are reused by position, so the stored line at the
                            // same index is overwritten. Indexes past the stored count add new
                            // lines.
                            if (isToUpdate && lineIndex < sULicensePlatesItemLines.Count)
                            {
                                sULicensePlatesItemLineData = sULicensePlatesItemLines.Item(lineIndex);
                            }
                            else
                            {
                                sULicensePlatesItemLineData = sULicensePlatesItemLines.Add();
                            }

                            var val_f = sULicensePlatesItemLineData.GetProperty("LineId");
                            // An item code matching a nested license plate's SUCode marks a nested
                            // unit. It is written as one line with quantity 1 and type "SU".
                            var suItem = suBi.LicensePlates.FirstOrDefault(s => s["SUCode"].Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));
                            if (suItem != null)
                            {
                                // Parent is set before the recursive call, so the nested save's
                                // header copy can persist it.
                                suItem["Parent"] = suCodeName;
                                sULicensePlatesItemLineData.SetProperty("U_ItemCode", itemCode);
                                sULicensePlatesItemLineData.SetProperty("U_Quantity", 1);
                                sULicensePlatesItemLineData.SetProperty("U_ManageType", "N");
                                sULicensePlatesItemLineData.SetProperty("U_SnOrBtnAbs", 0);
                                sULicensePlatesItemLineData.SetProperty("U_ItemType", "SU");
                                sULicensePlatesItemLineData.SetProperty("U_DistNumber", "");
                                lineId = lineId + 1;
                                // The recursive save passes the same flags but not
                                // forcedStatusForNewSU. Selected quantities are ignored when the
                                // nested unit is marked fully picked.
                                var suFullyPicked = ((BusinessItem)suItem).Header.Exists(k => k.Name.EqualsICIC("SUFullyPicked")) && suItem["SUFullyPicked"];
                                sulicenses.AddRange(SaveSU(suItem,setDefaultStatus, saveToDraft, canSaveZeroQtyItem, session, removeMissingItems, useSelectedQty: useSelectedQty && !suFullyPicked));
                            }
                            else
                            {
                                // Serialized items need SerializationEnabled in the custom
                                // configuration and a live service-layer connection for this
                                // session. Otherwise the save throws.
                                if (Connection.IsSerializationInstalled)
                                {
                                    if (ItemsExtensions.IsSerializedItem(Connection, itemCode))
                                    {
                                        if (!CustomConfigurationManager.GetReader(Connection).ReadBoolValue("SerializationEnabled"))
                                            throw new Exception(Connection.Translator().Translate("Serialization is disabled"));

                                        if (!ServiceLayerConnection.IsServiceLayerConnected(Connection, session))
                                            throw new Exception(Connection.Translator().Translate("Cannot connect to CylaLia AppEngine"));
                                    }
                                }

                                // Sublines with a DistNumber, or with AbsEntry 0, are grouped by
                                // DistNumber. Sublines with a positive AbsEntry, a DistNumber
                                // property and an empty DistNumber go into the extra groups below.
                                var group = item.SubLines
                                    .Where(k => !String.IsNullOrEmpty(k["DistNumber"]) || k.GetValue<int>("AbsEntry",0)==0)
                                    .GroupBy(slne => slne.GetValue<string>("DistNumber")).ToList();


                                var subLinesWithDistNumber = item.SubLines
                                    .Where(k => k.GetValue<int>("AbsEntry", 0) > 0 && k.Properties.Exists(z => z.Name.EqualsICIC("DistNumber")) && String.IsNullOrEmpty(k["DistNumber"])).ToList();
                                if (subLinesWithDistNumber.Count > 0)
                                {
                                    // Each such subline is keyed as EmptySerialName plus its
                                    // AbsEntry, so each AbsEntry gets its own line. Example:
                                    // sublines ("B1", 2), ("B1", 3) and ("", AbsEntry 7, 1) give
                                    // groups "B1" totalling 5 and EmptySerialName+"7" totalling 1.
                                    var egroup = subLinesWithDistNumber.GroupBy(slne => ($"{EmptySerialManager.EmptySerialName}{Convert.ToString(slne.GetValue<int>("AbsEntry"))}"));
                                    if (subLinesWithDistNumber != null)
                                        group.AddRange(egroup);
                                }

                                // Re-reads the manage type from the item master, replacing any
                                // value taken from the line.
                                manageType = ItemUtils.GetItemManageType(this.Connection.Token, itemCode);
                                var firstLine = false;

                                // The first group fills the line chosen above, whether reused or
                                // newly added. After firstLine becomes true, each further group
                                // adds a fresh child line.
                                foreach (var groupItem in group)
                                {
                                    if (firstLine)
                                        sULicensePlatesItemLineData = sULicensePlatesItemLines.Add();

                                    var lineAlreadyExist = !firstLine && ((string)sULicensePlatesItemLineData.GetProperty("U_ItemCode")).EqualsICIC(itemCode);

                                    sULicensePlatesItemLineData.SetProperty("U_ItemCode", itemCode);
                                    // With useSelectedQty and a SelectedQty property present, a
                                    // subline contributes Quantity minus SelectedQty; otherwise it
                                    // contributes Quantity. Example: Quantity 10 and SelectedQty 4
                                    // contribute 6.
                                    var quan = groupItem.Sum(sl =>
                                    {
                                        if (useSelectedQty)
                                        {
                                            if (sl.Properties.Count(pr => pr.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                            {
                                                return sl.GetValue<double>("Quantity") - sl.GetValue<double>("SelectedQty");
                                            }
                                        }

                                        return sl.GetValue<double>("Quantity");
                                    });

                                    double sum = quan;

                                    // The stored quantity may be zero or negative. Zero rows are
                                    // removed by the delete in finally.
                                    sULicensePlatesItemLineData.SetProperty("U_Quantity", quan);
                                    sULicensePlatesItemLineData.SetProperty("U_ManageType", manageType);
                                    sULicensePlatesItemLineData.SetProperty("U_ItemType", itemType);
                                    var firstGgroup = groupItem.First();
                                    // The serial or batch entry comes from the first subline's
                                    // AbsEntry, falls back to AbsEntryToSU, and is 0 when neither
                                    // is present or positive.
                                    var objAbsEntry = firstGgroup.Properties.Count(pp => pp.Name.Equals("AbsEntry", StringComparison.InvariantCultureIgnoreCase)) == 0 ? 0 : firstGgroup.GetValue<int>("AbsEntry");
                                    if (objAbsEntry <= 0)
                                        objAbsEntry = firstGgroup.Properties.Count(pp => pp.Name.Equals("AbsEntryToSU", StringComparison.InvariantCultureIgnoreCase)) == 0 ? 0 : firstGgroup.GetValue<int>("AbsEntryToSU");

                                    sULicensePlatesItemLineData.SetProperty("U_SnOrBtnAbs", objAbsEntry);
                                    // Keys from the empty-serial groups are stored as an empty
                                    // DistNumber, while real batch or serial numbers are stored as
                                    // they are.
                                    sULicensePlatesItemLineData.SetProperty("U_DistNumber", !groupItem.Key.StartsWith(EmptySerialManager.EmptySerialName) ? groupItem.Key : string.Empty);
                                    if (saveToDraft)
                                    {
                                        if (lineNum != -1)
                                            sULicensePlatesItemLineData.SetProperty("U_DraftLineNum", lineNum);
                                    }

                                    firstLine = true;

                                    // Only nonzero groups produce a returned item. The sign sets
                                    // the direction and the quantity is stored as an absolute
                                    // value. Example: -3 gives SULineQty 3 and Direction "OUT".
                                    if (sum != 0)
                                    {
                                        SimpleBusinessItem license = new SimpleBusinessItem();
                                        license.Header.Add(new BusinessProperty() { Name = "ItemCode", Value = itemCode });
                                        license.Header.Add(new BusinessProperty() { Name = "WhsCode", Value = su["WhsCode"] });
                                        // For a new unit this is still the empty Code at this
                                        // point. It is replaced after Add.
                                        license.Header.Add(new BusinessProperty() { Name = "SUCode", Value = su["Code"] });
                                        license.Header.Add(new BusinessProperty() { Name = "SULine", Value = lineId });
                                        license.Header.Add(new BusinessProperty() { Name = "SULineQty", Value = Math.Abs(sum) });
                                        license.Header.Add(new BusinessProperty() { Name = "Direction", Value = sum > 0 ? "IN" : "OUT" });
                                        // The OriginalSU fields are copied only when the first
                                        // subline of the group carries them.
                                        if (firstGgroup.Properties.Count(pr => pr.Name.Equals("OriginalSU", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                            license.Header.Add(new BusinessProperty() { Name = "OriginalSU", Value = firstGgroup.GetValue<string>("OriginalSU") });
                                        if (firstGgroup.Properties.Count(pr => pr.Name.Equals("OriginalSULn", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                            license.Header.Add(new BusinessProperty() { Name = "OriginalSULn", Value = firstGgroup.GetValue<int>("OriginalSULn") });
                                        if (firstGgroup.Properties.Count(pr => pr.Name.Equals("OriginalSUQty", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                            license.Header.Add(new BusinessProperty() { Name = "OriginalSUQty", Value = firstGgroup.GetValue<double>("OriginalSUQty") });

                                        // -1 is sent when the content line has no DocLineNum.
                                        int docLineNum = -1;
                                        if (item.Properties.Count(pr => pr.Name.Equals("DocLineNum", StringComparison.InvariantCultureIgnoreCase)) > 0)
                                        {
                                            docLineNum = item.GetValue<int>("DocLineNum");
                                        }
                                        license.Header.Add(new BusinessProperty() { Name = "DocLineNum", Value = docLineNum });

                                        AddSerializationDatainfo(su, firstGgroup, license);


                                        // Stamps the same lineId on every subline of the group,
                                        // linking those sublines to the returned item's SULine.
                                        groupItem.ToList().ForEach(ln =>
                                        {
                                            ln["LineId"] = lineId;
                                        });
                                        sulicenses.Add(license);
                                        lineId = lineId + 1;
                                    }
                                }
                            }
                        }
                    }
                }

                // Existing records are updated in place. New ones get a generated Code, are added,
                // and are then flagged InDB so a later save of this item takes the update path
                // without a lookup.
                if (isToUpdate)
                {
                    sULicensePlatesItemsService.Update(sULicensePlatesItemsData);
                }
                else
                {
                    var oCodeGenerator = new UDOCodeGeneratorEx(CoreManager.GetUDO(this.Connection.Token, "CT_WMS_OSTU"), false);
                    sULicensePlatesItemsData.SetProperty("Code", oCodeGenerator.NextCode());
                    var newSU = sULicensePlatesItemsService.Add(sULicensePlatesItemsData);
                    su["InDB"] = true;
                    // The Code is read back from the Add result, and the items collected in
                    // sulicenses are rewritten with it in place of the empty value they were built
                    // with.
                    suCode = (string)newSU.GetProperty("Code");
                    su["Code"] = suCode;
                    foreach (var l in sulicenses)
                    {
                        l.Header["SUCode"] = suCode;
                    }
                }

                // Raises any error the company connection reports after the save. The catch block
                // below wraps it.
                if (Connection.Company.GetLastErrorCode() > 0)
                    throw new Exception($"License plate saving error with SAP code: {Connection.Company.GetLastErrorCode()} and message: {Connection.Company.GetLastErrorDescription()}");
            }
            catch (Exception ex)
            {
                // Logs the full exception, then throws a new exception whose translated text
                // carries only ex.Message.
                _log.Error(ex, "Error while saving SU: {0}",ex.ToString() +ex.StackTrace );
                Console.WriteLine(ex.ToString() + ex.StackTrace);
                throw new Exception(string.Format(Connection.Translator().Translate("Error while saving SU: {0}"), ex.Message));
            }
            finally
            {
                // Runs on success and failure. The zero-quantity child rows of this Code are
                // deleted only when the company connection reports no error and the unit's status
                // is not "C".
                var error = Connection.Company.GetLastErrorDescription();
                if (Connection.Company.GetLastErrorCode() == 0)
                {
                    if (!su.Header.GetValue<string>("Status").Equals("C", StringComparison.InvariantCultureIgnoreCase))
                    {
                        Connection.ExecuteQuery("DELETE FROM \"@CT_WMS_STU1\" WHERE \"Code\" = '" + suCode?.Replace("'", "''") + "' AND \"U_Quantity\" = 0");
                    }
                }
                service.Dispose();
            }
            // Holds this unit's items and those appended from nested saves, in the order their
            // lines were processed.
            return sulicenses;
        }
    }
}
