/*
 * Applies a batch of pick actions to storage units that already exist, one unit at a time, and
 * records in the IRG of the pick-and-pack entry what left each unit. For each distinct SUCode it
 * loads the unit's lines from the database and updates the matching lines' quantities in memory.
 * It then rewrites every SU line and rebuilds that unit's IRG rows as OUT rows. The company
 * service, IRG service and query helpers are shared across units and are disposed at the end or on
 * a caught exception. A unit that fails stops the loop, and units saved before it stay saved.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.Core2.Connection;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using CylaLia.WMS.API.Queries.Items;
using CylaLia.WMS.API.Queries.SUAction;
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.WMS.API.Services.SUAction.Options;
using CylaLia.WMS.API.Tools;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WMS.API.Services.SUAction.Strategies.Actions
{
    public class PickFromExistingSUAction : ProcessBaseAction<IEnumerable< StorageUnitAction>>
    {
        public PickFromExistingSUAction()
        {

        }

        public override ActionResult<IEnumerable<StorageUnitAction>> Execute(IEnumerable<StorageUnitAction> actionList, WMSConnection conn, ProcessOptions par)
        {
            PickFromExistingSUOptions options = par as PickFromExistingSUOptions;
            if (options is null)
            {
                return ActionResult<IEnumerable<StorageUnitAction>>.Error(actionList, "Incorect options type");
            }


            SUActionQueries quries = new SUActionQueries();
            PickAndPackQueries pQueries = new PickAndPackQueries();
            IStorageUnit su = null;
            CompanyService comp = CylaLia.Core2.Connection.ConnectionManager.GetCompany(conn.Token).GetCompanyService(); ;
            var irgService = comp.GetGeneralService("CT_WMS_OIRG");
            GeneralDataParams irgDataParams = (GeneralDataParams)irgService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
            GeneralData irg = null;
            GeneralDataCollection irgLines = null;

            // Units are taken in order of first appearance, and each pass gathers that code's
            // actions while ignoring case.
            foreach (string suCode in actionList.Select(a => a.SUCode).Distinct())
            {
                var storageUnitLineModels = quries.GetCurrentSULinesFromDB(conn.Token, suCode);
                var act = actionList.Where(x => x.SUCode.Equals(suCode, StringComparison.InvariantCultureIgnoreCase));

                foreach (var delta in act)
                {
                    // A line matches on item code and, when one is given, on batch or else serial,
                    // ignoring case; the first match is taken.
                    var suLine = storageUnitLineModels.Where(x => x.ItemCode.Equals(delta.ItemCode, StringComparison.InvariantCultureIgnoreCase));
                    if (!string.IsNullOrEmpty(delta.BatchNumber))
                    {
                        suLine = suLine.Where(x => x.DistNumber.Equals(delta.BatchNumber, StringComparison.InvariantCultureIgnoreCase));
                    }
                    else if (!string.IsNullOrEmpty(delta.SerialNumber))
                    {
                        suLine = suLine.Where(x => x.DistNumber.Equals(delta.SerialNumber, StringComparison.InvariantCultureIgnoreCase));
                    }
                    var line = suLine.FirstOrDefault();
                    if (line is not null)
                    {
                        // The new quantity comes from ExistingSUActionQtyCalculator, and
                        // MaxQuantity keeps the action's base-unit maximum for the OUT calculation
                        // below.
                        double quantity = ExistingSUActionQtyCalculator.CalculateCurrentQtyForLine(line, delta);
                        line.Quantity = quantity;
                        line.MaxQuantity = delta.MaxQuantityBaseUnit;
                    }
                    else
                    {
                        // An action without a matching line fails the whole call before this unit
                        // is saved. Because every action must match, storageUnitLineModels is
                        // non-empty whenever First() is called below.
                        return ActionResult<IEnumerable<StorageUnitAction>>.Error(actionList, "Line in existing SU in db not found for " + options.Code + " " + delta.ItemCode + " " + delta.BatchNumber + " " + delta.SerialNumber);
                    }
                }

                try
                {
                    int docType = 156;
                    // The register is found through the entry of the first action for this unit.
                    int DocEntry = act.First().PickAndPackEntry;
                    string irgCode = pQueries.GetKeyFromInventoryRegister(conn.Token, docType, DocEntry);

                    bool isUpdate = true;
                    // With no register yet, a new header with a generated code and status "O" is
                    // built in memory and added only after the SU is saved.
                    if (string.IsNullOrEmpty(irgCode))
                    {
                        isUpdate = false;
                        irgCode = options.IRGCodeGenerator.GenerateCode(conn);
                        irg = (GeneralData)irgService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
                        irg.SetProperty("U_TrgDocEnt", DocEntry);
                        irg.SetProperty("U_TrgDocType", docType);
                        irg.SetProperty("Code", irgCode);
                        irg.SetProperty("U_Status", "O");
                    }
                    else
                    {
                        // For an existing register, every IRG1 row for this register and unit code
                        // is deleted, in either direction, so the OUT rows added below replace
                        // them rather than pile up. Quotes are doubled inside the SQL literals.
                        // The register is reloaded afterwards so the object in memory no longer
                        // holds those rows.
                        conn.ExecuteQuery($@"DELETE FROM ""@CT_WMS_IRG1"" WHERE ""Code"" = '{irgCode.Replace("'", "''")}' AND ""U_LplCode"" = '{storageUnitLineModels.First().Code?.Replace("'", "''")}'");
                        irgDataParams.SetProperty("Code", irgCode);
                        irg = irgService.GetByParams(irgDataParams);
                    }

                    su = CylaLia.Core2.CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU") as IStorageUnit;
                    // The unit is loaded by the Code of its database lines, not by SUCode.
                    su.GetByKey(storageUnitLineModels.First().Code);

                    var suLines = su.StorageUnitLines;
                    irgLines = irg.Child("CT_WMS_IRG1");


                    // Lines are deleted from the last index down, so each remaining position stays
                    // valid while the rows are removed.
                    for (int l = suLines.Count - 1; l >= 0; l--)
                    {
                        suLines.DelRowAtPos(l);
                    }

                    foreach (var line in storageUnitLineModels)
                    {
                        // Fields are written to the current row and Add() appends the next one, so
                        // each model becomes one SU line, in the order the query returned them.
                        suLines = su.StorageUnitLines;
                        suLines.U_ItemCode = line.ItemCode;
                        suLines.U_Quantity = line.Quantity;
                        suLines.U_ManageType = line.ManageType;
                        suLines.U_SnOrBtnAbs = line.SnOrBtnAbs;
                        suLines.U_Remarks = line.Remarks;
                        suLines.U_ItemType = line.ItemType;
                        suLines.U_DistNumber = line.DistNumber;
                        suLines.U_LineNum = line.LineNum;
                        suLines.Add();

                        // An OUT row is written only when MaxQuantity is positive (null skips it)
                        // and differs from Quantity; for example, a maximum of 10 and a new
                        // quantity of 7 give an OUT quantity of 3.
                        if (line.MaxQuantity is > 0 && line.Quantity != line.MaxQuantity)
                        {
                            var Quantity = (double)(line.MaxQuantity - line.Quantity);
                            var tmp = irgLines.Add();
                            tmp.SetProperty("U_ItemCode", line.ItemCode);
                            tmp.SetProperty("U_Quantity", Quantity);
                            tmp.SetProperty("U_DistNumber", line.DistNumber);
                            tmp.SetProperty("U_LplCode", line.Code);
                            tmp.SetProperty("U_Direction", "OUT");
                        }
                    }

                    // The unit is saved first; then the register is updated if it already existed,
                    // or added if it was built above.
                    su.Update();
                    if (isUpdate)
                    {
                        irgService.Update(irg);
                    }
                    else
                    {
                        irgService.Add(irg);
                    }
                }
                catch (Exception ex)
                {
                    su?.Dispose();
                    comp?.Dispose();
                    return ActionResult<IEnumerable<StorageUnitAction>>.Error(actionList, ex.Message);
                }

            }
            su?.Dispose();
            comp?.Dispose();
            return ActionResult<IEnumerable<StorageUnitAction>>.Ok(actionList);
        }
    }
}
