/*
 * Turns a storage-unit business item into a header-and-lines record of the "CT_WMS_OSTU" object.
 * It loads the stored record when the unit already exists or starts a fresh one when it does not,
 * then queues the resulting add or update in the caller's suOperations list instead of saving
 * directly. Each item line becomes one stored row per serial/batch group, and every group with a
 * non-zero quantity also yields a SimpleBusinessItem describing an IN or OUT movement. Nested
 * units, found as license plates whose code equals a line's item code, go through a recursive call
 * sharing the same operation list, so their operations are queued before the parent's. A delete of
 * zero-quantity rows is queued last for each unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.Beans;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.SU;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Base.Managers;
using CylaLia.Base.Session;
using CylaLia.Base.CustomConfig;
using CylaLia.Base.ServiceLayer;
using CylaLia.Core.DI.Tools;
using CylaLia.WebAPI.Tools.Extensions;

namespace CylaLia.Base.SU
{
    public partial class SUManager
    {


        public List<SimpleBusinessItem> PrepareSUForSave(CompanyService cmpService, GeneralService genService, List<SUOperationsToDoInTransaction> suOperations, BusinessItem su, bool setDefaultStatus = false, bool saveToDraft = false, bool canSaveZeroQtyItem = false, WMSSession session = null, bool removeMissingItems=false,bool useSelectedQty=true,string forcedStatusForNewSU=null) {
			GeneralData suContainer = null;
			GeneralDataCollection suLines = null;
			var simpleBusinessItems = new List<SimpleBusinessItem>();
			// Holds only this unit's movements, unlike simpleBusinessItems, which also collects
			// nested units' results; it lets the SUCode be patched once a new code is generated.
			var ownSimpleBusinessItems = new List<SimpleBusinessItem>();
			// Declared outside the try because the finally block reads it; it stays empty until
			// the stored key is looked up or a new one is generated.
			string newCode = "";
			try {



				var suExists = false;
				var suCode = su.Header.GetValue<string>("SUCode");
				// An explicit InDB header value takes precedence over the database lookup by
				// SUCode.
				if (su.Header.Count(p => p.Name.Equals("InDB", StringComparison.InvariantCultureIgnoreCase)) > 0) {
					suExists = su.Header.GetValue<bool>("InDB");
				} else {
					suExists = Connection.SUExistsSUCode(suCode);
				}


				// check if SU already exists
				if (suExists) {
					GeneralDataParams parameters = (GeneralDataParams)genService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);


					// The record key Code differs from the visible U_Code, so it is fetched by
					// U_Code, with single quotes doubled for the SQL literal.
					newCode = this.Connection.ExecuteScalar<string>(string.Format("SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", (suCode ?? string.Empty).Replace("'", "''")));
					parameters.SetProperty("Code", newCode);


					suContainer = genService.GetByParams(parameters);
					su["Code"] = suContainer.GetProperty("Code");

				}
				else {
					var sscc = su.GetValue<string>("SSCC");
					// A new unit cannot reuse an SSCC already on record; the whole preparation
					// stops with a translated error.
					if (Connection.SSCCCodeExist(sscc)) {
						throw new Exception(string.Format(Connection.Translator().Translate("SSCC Code {0} already exists"), sscc));
					}
					suContainer = (GeneralData)genService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
					if (!string.IsNullOrEmpty(sscc)) {
						suContainer.SetProperty("U_SSCC", sscc);
					}

					if (!string.IsNullOrEmpty(suCode)) {
						suContainer.SetProperty("U_Code", suCode);
					}

					 // A new unit arriving with both an SSCC and a code gets the default status
					 // even when the caller did not request it.
					 setDefaultStatus = setDefaultStatus || (!string.IsNullOrEmpty(sscc) && !string.IsNullOrEmpty(suCode));

					// A forced status overrides the default-status rule for new units.
					if (!string.IsNullOrEmpty(forcedStatusForNewSU)) {
						suContainer.SetProperty("U_Status", forcedStatusForNewSU);
						setDefaultStatus = false;
						su["Status"] = forcedStatusForNewSU;
					}
					suContainer.SetProperty("U_Parent", "");

					if (setDefaultStatus) {
						suContainer.SetProperty("U_Status", "O");
					}
					// Cleared because the real key is generated only after all lines are built,
					// near the end of the method.
					su["Code"] = "";
				}
				if (setDefaultStatus) {
					su["Status"] = "O";
				}

				// Applied after the default status, so a draft save ends with "DR" even when "O"
				// was set above.
				if (saveToDraft) {
					su["Status"] = "DR";
				}



				int binAbs = (int)su["BinAbs"];
				string binCode = (string)su["BinCode"];

				// The bin code is resolved from BinAbs only when the absolute entry is positive
				// and no code was supplied.
				if (binAbs > 0 && string.IsNullOrEmpty(binCode)) {
					su["BinCode"] = Connection.BinCode(binAbs);
				}





				// Copies only header properties that have a DBField mapping and are present on the
				// item's header.
				foreach (var prp in su.BusinessObject.Header) {
					if (!string.IsNullOrEmpty(prp.DBField) && su.Header.Exists(k => k.Name.EqualsICIC(prp.Name))) {
						suContainer.SetProperty(prp.DBField, su.Header[prp.Name]);
					}
				}



				foreach (var bi in su.UserFields) {
					if (bi.Value != null && (!IgnoredUDFColumns.Contains(bi.Name))) {
						// A failing user field is logged and skipped, so it never aborts the save.
						try {
							SetUDFForSuHeader(bi, suContainer);
						}
						catch (Exception e) {
							_log.Error(e.Message);
						}
					}
				}

				suLines = suContainer.Child("CT_WMS_STU1");
				int lineId = 1;


				//removing excessive lines
				if (suExists && removeMissingItems && suLines.Count > su.Childs[0].Properties.Count) {
					var itemCodesFromGBill = su.Childs[0].Properties.Select(k => (string)k["ItemCode"]).ToList();
					// Walking backwards keeps indexes valid: with rows 0..3 and row 1 removed,
					// only rows 2 and 3 shift, and both were already checked.
					for (var i = suLines.Count - 1; i >= 0; i--) {
						var suLine = suLines.Item(i);
						var itemCode = (string)suLine.GetProperty("U_ItemCode");
						if (!itemCodesFromGBill.Any(k => k.EqualsICIC(itemCode))) {
							suLines.Remove(i);
						}

					}

				}


				// The clone is taken before zero-quantity sublines are dropped from su, so the
				// copy passed to FlattenSU still holds them.
				BusinessItem suModifiedForDraftWarehouse = su.Clone() as BusinessItem;
				bool flatGrouped = false;
				if (suExists) {
					// Zero-quantity sublines are dropped only when some line has several; if any
					// line still has several afterwards, the flattened copy is saved instead.
					if (su.Childs[0].Properties.Exists(x => x.SubLines.Count > 1)) {
						su.Childs[0].Properties.ForEach(w => w.SubLines.RemoveAll(k => k.GetValue<double>("Quantity") == 0));
					}

					if (su.Childs[0].Properties.Exists(x => x.SubLines.Count > 1)) {
						flatGrouped = true;
						FlattenSU(su, suModifiedForDraftWarehouse);
					}

				}


				BusinessItem suForSave = su;
				if (flatGrouped) {
					suForSave = suModifiedForDraftWarehouse;
				}

				for (int j = 0; j < suForSave.Childs[0].Properties.Count; j++) {
					var lineContainer = suForSave.Childs[0].Properties[j];
					string itemCode = lineContainer["ItemCode"];
					string itemManageType = lineContainer.Properties.Exists(prp => prp.Name.EqualsICIC("ManageType")) ? lineContainer["ManageType"] : string.Empty;

					if (string.IsNullOrEmpty(itemManageType)) {
						itemManageType = ItemUtils.GetItemManageType(Connection.Token, itemCode);
					}

					var lineQty = lineContainer.GetValue<double>("Quantity");

					//lines with zero qty are skipped
					if (!canSaveZeroQtyItem && lineQty == 0)
						continue;

					//if item is simple or kit does not exists to lblk to ad empty series or batch
					if (itemManageType.EqualsICIC("N") && lineContainer.SubLines.Count == 0) {
						var nSubline = new SubBusinessItemContainer();
						nSubline["Quantity"] = lineContainer["Quantity"];
						nSubline["DistNumber"] = "";
						nSubline["AbsEntry"] = 0;
						lineContainer.SubLines.Add(nSubline);
					}
					// A line is written only when it has sublines or its UoM is "STU"; other lines
					// without sublines produce no row.
					if (!(lineContainer.SubLines.Count == 0 && !lineContainer["UoM"].ToString().Equals("STU", StringComparison.InvariantCultureIgnoreCase))) {


						GeneralData suLine;
						// Stored rows are reused by position j and overwritten; once j passes the
						// stored count, new rows are appended.
						if (suExists && j < suLines.Count) {
							suLine = suLines.Item(j);
						}
						else {
							suLine = suLines.Add();
						}
						int subLineId = Convert.ToInt32(suLine.GetProperty("LineId"));

						LicensePlate newSU = suForSave.LicensePlates.FirstOrDefault(s => ((string)s["SUCode"]).Equals(itemCode, StringComparison.InvariantCultureIgnoreCase));
						if (newSU != null) {
							newSU["Parent"] = suCode;
							suLine.SetProperty("U_ItemCode", itemCode);
							suLine.SetProperty("U_Quantity", 1);
							suLine.SetProperty("U_ManageType", "N");
							suLine.SetProperty("U_SnOrBtnAbs", 0);
							suLine.SetProperty("U_ItemType", "SU");
							suLine.SetProperty("U_DistNumber", "");
							// The recursion shares suOperations, but forcedStatusForNewSU is not
							// passed on, so new nested units follow the default-status rules.
							simpleBusinessItems.AddRange(this.PrepareSUForSave(cmpService, genService, suOperations, newSU, setDefaultStatus, saveToDraft, canSaveZeroQtyItem, session, removeMissingItems, useSelectedQty));
							lineId++;
						}
						else {
							if (Connection.IsSerializationInstalled && Connection.IsSerializedItem(itemCode)) {
								if (!CustomConfigurationManager.GetReader(Connection).ReadBoolValue("SerializationEnabled")) {
									throw new Exception(Connection.Translator().Translate("Serialization is disabled"));
								}
								if (!ServiceLayerConnection.IsServiceLayerConnected(Connection, session)) {
									throw new Exception(Connection.Translator().Translate("Cannot connect to CylaLia AppEngine"));
								}
							}

							// Sublines with a DistNumber, or with AbsEntry 0, are grouped by
							// DistNumber, so repeated numbers merge into one row.
							var suLineGroupedLines = lineContainer.SubLines
									.Where(k => !string.IsNullOrEmpty((string)k["DistNumber"]) || k.GetValue<int>("AbsEntry", 0) == 0)
									.GroupBy(slne => slne.GetValue<string>("DistNumber")).ToList();

							var suSerialOrBatchAbsIsBiggerThen0ButWithoutDistNumber = lineContainer.SubLines
											.Where(k => k.GetValue<int>("AbsEntry", 0) > 0 &&
												k.Properties.Exists(z => z.Name.EqualsICIC("DistNumber")) &&
												string.IsNullOrEmpty((string)k["DistNumber"])
											)
											.ToList();


							if (suSerialOrBatchAbsIsBiggerThen0ButWithoutDistNumber.Count > 0) {
								// Sublines with a positive AbsEntry but an empty DistNumber are
								// keyed as EmptySerialName plus the AbsEntry; two sublines with
								// AbsEntry 57 merge into one group, while AbsEntry 58 forms
								// another.
								var suAbsToSerialOrBatchNumber = suSerialOrBatchAbsIsBiggerThen0ButWithoutDistNumber.GroupBy(slne => EmptySerialManager.EmptySerialName + Convert.ToString(slne.GetValue<int>("AbsEntry")));
								if (suAbsToSerialOrBatchNumber != null) {
									suLineGroupedLines.AddRange(suAbsToSerialOrBatchNumber);
								}
							}



							var itemManageTypeForCheck = ItemUtils.GetItemManageType(Connection.Token, itemCode);

							var doneFirstLine = false;
							// The first group fills the row chosen above; each later group appends
							// a new row for the same item.
							foreach (var lineGroup in suLineGroupedLines) {
								if (doneFirstLine) {
									suLine = suLines.Add();
								}
								suLine.SetProperty("U_ItemCode", itemCode);
								// With useSelectedQty, each subline contributes Quantity minus
								// SelectedQty. For example, 10 minus 4 plus 3 with no SelectedQty
								// gives 9.
								double quantity = lineGroup.Sum(sl => {
									if (useSelectedQty) {
										if (sl.Properties.Count(pr => pr.Name.Equals("SelectedQty", StringComparison.InvariantCultureIgnoreCase)) > 0) {
											return sl.GetValue<double>("Quantity") - sl.GetValue<double>("SelectedQty");
										}
									}
									return sl.GetValue<double>("Quantity");
								});
								var kkk = quantity;

								suLine.SetProperty("U_Quantity", quantity);
								suLine.SetProperty("U_ManageType", itemManageTypeForCheck);
								suLine.SetProperty("U_ItemType", "IT");

								var first = lineGroup.First();
								// When AbsEntry is missing or not positive, AbsEntryToSU is used,
								// and 0 if that is missing too.
								int serialBatchAbsEntry = first.Properties.Count(pp => pp.Name.Equals("AbsEntry", StringComparison.InvariantCultureIgnoreCase)) == 0 ? 0 : first.GetValue<int>("AbsEntry");
								if (serialBatchAbsEntry <= 0) {
									serialBatchAbsEntry = first.Properties.Count(pp => pp.Name.Equals("AbsEntryToSU", StringComparison.InvariantCultureIgnoreCase)) == 0 ? 0 : first.GetValue<int>("AbsEntryToSU");
								}

								suLine.SetProperty("U_SnOrBtnAbs", serialBatchAbsEntry);
								// Synthetic keys are mapped back to an empty DistNumber, so only
								// real serial or batch numbers are stored.
								suLine.SetProperty("U_DistNumber", lineGroup.Key.StartsWith(EmptySerialManager.EmptySerialName) ? string.Empty : lineGroup.Key);
								doneFirstLine = true;
								// A group summing to zero still writes a row with U_Quantity 0,
								// which the queued delete removes, but it produces no movement and
								// takes no lineId.
								if (kkk != 0) {
									var simpleBusinessItem = new SimpleBusinessItem();

									simpleBusinessItem.Header.Add(new BusinessProperty { Name = "ItemCode", Value = itemCode });
									simpleBusinessItem.Header.Add(new BusinessProperty { Name = "WhsCode", Value = su["WhsCode"] });
									// For a new unit this is still empty; the value is replaced
									// after the key is generated.
									simpleBusinessItem.Header.Add(new BusinessProperty { Name = "SUCode", Value = su["Code"] });
									simpleBusinessItem.Header.Add(new BusinessProperty { Name = "SULine", Value = lineId });
									// The sign becomes the direction: a sum of -3 gives SULineQty
									// 3 and Direction "OUT".
									simpleBusinessItem.Header.Add(new BusinessProperty { Name = "SULineQty", Value = Math.Abs(kkk) });
									simpleBusinessItem.Header.Add(new BusinessProperty { Name = "Direction", Value = kkk > 0 ? "IN" : "OUT" });
									if (first.Properties.Count(pr => pr.Name.Equals("OriginalSU", StringComparison.InvariantCultureIgnoreCase)) > 0) {
										simpleBusinessItem.Header.Add(new BusinessProperty { Name = "OriginalSU", Value = first.GetValue<string>("OriginalSU") });
									}
									if (first.Properties.Count(pr => pr.Name.Equals("OriginalSULn", StringComparison.InvariantCultureIgnoreCase)) > 0) {
										simpleBusinessItem.Header.Add(new BusinessProperty { Name = "OriginalSULn", Value = first.GetValue<int>("OriginalSULn") });
									}
									if (first.Properties.Count(pr => pr.Name.Equals("OriginalSUQty", StringComparison.InvariantCultureIgnoreCase)) > 0) {
										simpleBusinessItem.Header.Add(new BusinessProperty { Name = "OriginalSUQty", Value = first.GetValue<double>("OriginalSUQty") });
									}
									// The value is -1 when the line has no DocLineNum.
									int lineNum= -1;
									if (lineContainer.Properties.Count(pr => pr.Name.Equals("DocLineNum", StringComparison.InvariantCultureIgnoreCase)) > 0) {
										lineNum = lineContainer.GetValue<int>("DocLineNum");
									}


									simpleBusinessItem.Header.Add(new BusinessProperty { Name = "DocLineNum", Value = lineNum });
									AddSerializationDatainfo(su, first, simpleBusinessItem);
									// Stamps the grouped sublines with the same SULine number as
									// the movement, linking them to it.
									lineGroup.ToList().ForEach(ln => ln["LineId"] = lineId);
									simpleBusinessItems.Add(simpleBusinessItem);
									ownSimpleBusinessItems.Add(simpleBusinessItem);
									// lineId counts nested units and non-zero groups only, so it
									// can differ from the stored row's LineId.
									lineId++;
								}
							}
						}

					}
				}

				if (suExists) {
					SUOperationsToDoInTransaction suToUpdate = new SUOperationsToDoInTransaction();
					suToUpdate.ObjectType = GeneratServiceTypeEnum.CT_WMS_OSTU;
					suToUpdate.UpdatedObject = suContainer;
					suToUpdate.IsUpdate = true;
					suOperations.Add(suToUpdate);
				}
				else {

					// A new key is generated only after all lines and nested units are built.
					var newSuGenerator = new UDOCodeGeneratorEx(CoreManager.GetUDO(Connection.Token, "CT_WMS_OSTU"), false);

					string nextCode = newSuGenerator.NextCode();
					suContainer.SetProperty("Code", nextCode);

					su["InDB"] = true;
					newCode = nextCode;
            su["Code"] = newCode;

					// Only this unit's movements are patched; nested units' movements received
					// their codes inside the recursive call.
					foreach (var item in ownSimpleBusinessItems) {
                item.Header["SUCode"] = newCode;
					}

					SUOperationsToDoInTransaction suToAdd = new SUOperationsToDoInTransaction();
					suToAdd.ObjectType = GeneratServiceTypeEnum.CT_WMS_OSTU;
					suToAdd.UpdatedObject = suContainer;
					suToAdd.IsUpdate = false;
					suOperations.Add(suToAdd);
				}
			}
			finally {

				//delete this == 0

				SUOperationsToDoInTransaction suDeleteSUHeader = new SUOperationsToDoInTransaction();
				suDeleteSUHeader.ObjectType = GeneratServiceTypeEnum.None;
				// Queued in finally, so it is added even when an exception leaves the try, using
				// whatever newCode was resolved; for nested units it lands before the parent's
				// delete.
				suDeleteSUHeader.SQLQuery = "DELETE FROM \"@CT_WMS_STU1\" WHERE \"Code\" = '" + (newCode ?? string.Empty).Replace("'", "''") + "' AND \"U_Quantity\" = 0";
				suOperations.Add(suDeleteSUHeader);
			}



			return simpleBusinessItems;


		}
    }
}
