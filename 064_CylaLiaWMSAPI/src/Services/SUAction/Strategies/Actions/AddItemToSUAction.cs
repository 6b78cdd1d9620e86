/*
 * Adds one picked quantity to an existing storage unit and mirrors it in the IRG of the
 * pick-and-pack entry. The IRG header must already exist for document type 156 and
 * action.PickAndPackEntry, and NewSUAction adds it when it is missing; otherwise an Error result
 * comes back. When the SU already has a matching line, that line grows in place and its IN line in
 * the IRG is set to the new total. Otherwise a new line is written to both records. The unit is
 * saved before the register, and any exception becomes an Error result that carries its message.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.Core2.Connection;
using CylaLia.WMS.API.BusinessObjects.StorageUnit;
using CylaLia.WMS.API.Queries.Items;
using CylaLia.WMS.API.Services.PickAndPack;
using CylaLia.WMS.API.Services.SUAction.Options;
using CylaLia.WMS.API.Tools;
using System;

namespace CylaLia.WMS.API.Services.SUAction.Strategies.Actions
{
    public class AddItemToSUAction : ProcessBaseAction<StorageUnitAction>
    {
        public AddItemToSUAction()
        {

        }

        public override ActionResult<StorageUnitAction> Execute(StorageUnitAction action, WMSConnection conn, ProcessOptions par)
        {
            AddItemToSUOptions options = par as AddItemToSUOptions;
            if (options is null)
            {
                return ActionResult<StorageUnitAction>.Error(action, "Incorect options type");
            }

            var quries = new PickAndPackQueries();

            var company = CylaLia.Core2.Connection.ConnectionManager.GetCompany(conn.Token).GetCompanyService(); ;
            var irgService = company.GetGeneralService("CT_WMS_OIRG");
            GeneralDataParams irgDataParams = (GeneralDataParams)irgService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
            GeneralData irg = null;
            GeneralDataCollection irgLines = null;
            IStorageUnit su = null;
            try
            {
                int docType = 156;
                int DocEntry = action.PickAndPackEntry;
                string irgCode = quries.GetKeyFromInventoryRegister(conn.Token, docType, DocEntry);
                if (string.IsNullOrEmpty(irgCode))
                {
                    return ActionResult<StorageUnitAction>.Error(action, $"Inventory register not found DocType: {docType}, DocEntry: {DocEntry}");
                }
                su = CylaLia.Core2.CoreManager.GetUDO(conn.Token, "CT_WMS_OSTU") as IStorageUnit;
                su.GetByKey(options.Code);

                irgDataParams.SetProperty("Code", irgCode);
                irg = irgService.GetByParams(irgDataParams);
                irgLines = irg.Child("CT_WMS_IRG1");



                // -1 means the SU has no line with this item, batch, serial and AbsEntry, so a new
                // line is written; any other value is the index of the line to grow.
                int existingLineNum = quries.GetSTU1ExistingLineNumber(conn.Token, options.Code, action.ItemCode, action.BatchNumber, action.SerialNumber, action.AbsEntry);
                if (existingLineNum == -1)
                {
                    // The new IRG line's U_LplLineId is one past the highest already used for this
                    // register and unit; for example, a maximum of 3 gives 4.
                    int iRG1LplLineMax = quries.GetMAXIRG1LplLine(conn.Token, irgCode, options.Code);
                    iRG1LplLineMax++;
                    // Moves to the last SU line and appends a row only if that line is already
                    // filled, so a blank trailing row is reused.
                    su.StorageUnitLines.SetCurrentLine(su.StorageUnitLines.Count - 1);
                    if (((StorageUnitLine)su.StorageUnitLines).IsRowFilled())
                    {
                        su.StorageUnitLines.Add();
                    }

                    GeneralData irgLine = irgLines.Add();
                    su.StorageUnitLines.U_ItemCode = action.ItemCode;
                    su.StorageUnitLines.U_Quantity = action.QuantityBaseUnit;
                    su.StorageUnitLines.U_ItemType = "IT";
                    irgLine.SetProperty("U_ItemCode", action.ItemCode);
                    irgLine.SetProperty("U_Quantity", action.QuantityBaseUnit);

                    // The manage type stays "N" and U_SnOrBtnAbs stays 0 unless a batch, a serial
                    // or a positive AbsEntry is given; a batch wins when both a batch and a serial
                    // are set.
                    string manageType = "N";
                    int defaultAbsEntry = 0;
                    su.StorageUnitLines.U_SnOrBtnAbs = defaultAbsEntry;
                    if (!string.IsNullOrEmpty(action.BatchNumber))
                    {
                        manageType = "B";
                        su.StorageUnitLines.U_DistNumber = action.BatchNumber; //ManageType Batch or Serial Number
                        irgLine.SetProperty("U_DistNumber", action.BatchNumber);
                        su.StorageUnitLines.U_SnOrBtnAbs = action.AbsEntry;
                    }
                    else if (!string.IsNullOrEmpty(action.SerialNumber))
                    {
                        manageType = "S";
                        su.StorageUnitLines.U_DistNumber = action.SerialNumber; //ManageType Batch or Serial Number
                        irgLine.SetProperty("U_DistNumber", action.SerialNumber);
                        su.StorageUnitLines.U_SnOrBtnAbs = action.AbsEntry;
                    }
                    else if (action.AbsEntry > 0 && su.StorageUnitLines.U_SnOrBtnAbs <= 0)
                    {
                        su.StorageUnitLines.U_SnOrBtnAbs = action.AbsEntry;
                        manageType = "S";
                    }


                    su.StorageUnitLines.U_ManageType = manageType;
                    irgLine.SetProperty("U_LplCode", options.Code);
                    irgLine.SetProperty("U_LplLineId", iRG1LplLineMax);
                    irgLine.SetProperty("U_Direction", "IN");
                }
                else
                {
                    // For an existing line the SU quantity grows by the action's base-unit
                    // quantity; for example, 5 plus 3 gives 8.
                    su.StorageUnitLines.SetCurrentLine(existingLineNum);
                    su.StorageUnitLines.U_Quantity = su.StorageUnitLines.U_Quantity + action.QuantityBaseUnit;

                    // The query's line number minus one is used as the collection index. The IRG
                    // line gets the SU line's new total (8 in the example), not the added 3. When
                    // no IN line is found, the register is saved unchanged.
                    int irg1LineNum = quries.GetIRG1ExistingLineNum(conn.Token, irgCode, action.ItemCode, action.BatchNumber, action.SerialNumber, options.Code, direction: "IN");
                    if (irg1LineNum != -1)
                    {
                        irgLines.Item(irg1LineNum - 1).SetProperty("U_Quantity", su.StorageUnitLines.U_Quantity);
                    }
                }

                // Both saves run only after all line edits, and the SU is written before the
                // register.
                su.Update();
                irgService.Update(irg);
            }
            catch (Exception ex)
            {
                return ActionResult<StorageUnitAction>.Error(action, ex.Message);
            }
            finally
            {
                // Runs on every exit, including the early Error return inside the try.
                su?.Dispose();
                company?.Dispose();
            }
            return ActionResult<StorageUnitAction>.Ok(action);
        }
    }
}
