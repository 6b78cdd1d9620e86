/*
 * Converts a storage unit action between three shapes: the StorageUnitAction object, the
 * IStorageUnitActionLines record, and a recordset whose columns are named with a "U_" prefix apart
 * from Code. The three static methods share no state and can be called in any order. Enum fields
 * are stored as member names and TransactionId as GUID text, so UDO2StorageUnitAction reverses
 * what StorageUnitAction2UDO writes. Only the recordset reader fills in a missing RootSU.
 */
using System;

using CylaLia.Core2.DI.Database;
using CylaLia.WMS.API.BusinessObjects.StorageUnitAction.Lines;

namespace CylaLia.WMS.API.Services.SUAction
{
    public static class StorageUnitActionMapper
    {
        /// <summary>
        /// Writes the fields of suAction onto the given udo and returns that same instance, so the
        /// call can be chained. Code is not written, so the udo keeps whatever Code it already
        /// holds.
        /// </summary>
        public static IStorageUnitActionLines StorageUnitAction2UDO(IStorageUnitActionLines udo, StorageUnitAction suAction)
        {
            // Guid.ToString() gives the default hyphenated form, which new Guid(string) accepts
            // when the value is read back.
            udo.TransactionId = suAction.TransactionId.ToString();
            // Enum.GetName stores the member's name, not its number. A value that matches no
            // defined member yields null, and the readers cannot parse null.
            udo.ActionState = Enum.GetName(typeof(StorageUnitActionState), suAction.ActionState);
            udo.ActionStatus = Enum.GetName(typeof(StorageUnitActionStatus), suAction.ActionStatus);
            udo.ActionType = Enum.GetName(typeof(SuActionType), suAction.ActionType);
            udo.SUCode = suAction.SUCode;
            udo.ItemCode = suAction.ItemCode;
            udo.QuantityBaseUnit = suAction.QuantityBaseUnit;
            udo.BatchNumber = suAction.BatchNumber;
            udo.SerialNumber = suAction.SerialNumber;
            udo.AbsEntry = suAction.AbsEntry;
            udo.BaseDocEntry = suAction.BaseDocEntry;
            udo.BaseDocLineNum = suAction.BaseDocLineNum;
            udo.BaseDocType = suAction.BaseDocType;
            udo.Picker = suAction.Picker;
            udo.WMSLineNum = suAction.WMSLineNum;
            udo.PickListDate = suAction.PickListDate;
            udo.CardCode = suAction.CardCode;
            udo.Courier = suAction.Courier;
            udo.BinAbs = suAction.BinAbs;
            udo.MaxQuantityBaseUnit = suAction.MaxQuantityBaseUnit;
            udo.NewSUMaster = suAction.NewSUMaster;
            udo.OldSUMaster = suAction.OldSUMaster;
            udo.RootSU = suAction.RootSU;
            udo.PickAndPackLineNum = suAction.PickAndPackLineNum;
            udo.PickAndPackEntry = suAction.PickAndPackEntry;
            return udo;
        }

        /// <summary>
        /// Builds a new StorageUnitAction from the udo, including its Code. It throws if
        /// TransactionId is not valid GUID text, or if any of the three enum strings is null or
        /// names no member. Enum.Parse here is case-sensitive and also accepts numeric text such as
        /// "2".
        /// </summary>
        public static StorageUnitAction UDO2StorageUnitAction(IStorageUnitActionLines udo)
        {
            var suAction = new StorageUnitAction
            {
                Code = udo.Code,
                TransactionId = new Guid(udo.TransactionId),
                ActionState = (StorageUnitActionState)Enum.Parse(typeof(StorageUnitActionState), udo.ActionState),
                ActionStatus = (StorageUnitActionStatus)Enum.Parse(typeof(StorageUnitActionStatus), udo.ActionStatus),
                ActionType = (SuActionType)Enum.Parse(typeof(SuActionType), udo.ActionType),
                SUCode = udo.SUCode,
                ItemCode = udo.ItemCode,
                QuantityBaseUnit = udo.QuantityBaseUnit,
                BatchNumber = udo.BatchNumber,
                SerialNumber = udo.SerialNumber,
                AbsEntry = udo.AbsEntry,
                BaseDocEntry = udo.BaseDocEntry,
                BaseDocLineNum = udo.BaseDocLineNum,
                BaseDocType = udo.BaseDocType,
                Picker = udo.Picker,
                WMSLineNum = udo.WMSLineNum,
                PickListDate = udo.PickListDate,
                CardCode = udo.CardCode,
                Courier = udo.Courier,
                BinAbs = udo.BinAbs,
                MaxQuantityBaseUnit = udo.MaxQuantityBaseUnit,
                NewSUMaster = udo.NewSUMaster,
                OldSUMaster = udo.OldSUMaster,
                RootSU = udo.RootSU,
                PickAndPackLineNum = udo.PickAndPackLineNum,
                PickAndPackEntry = udo.PickAndPackEntry
            };

            return suAction;
        }

        /// <summary>
        /// Builds a StorageUnitAction by looking up each column of rs by name. U_TransactionId and
        /// the three enum columns fail in the same ways as in UDO2StorageUnitAction.
        /// </summary>
        public static StorageUnitAction RecordSetStorageUnitAction(CTRecordset rs)
        {
            var suAction = new StorageUnitAction();
            suAction.Code = rs.Fields.Item("Code").Value;
            suAction.TransactionId = new Guid(rs.Fields.Item("U_TransactionId").Value);
            suAction.ActionState = (StorageUnitActionState)Enum.Parse(typeof(StorageUnitActionState), rs.Fields.Item("U_ActionState").Value);
            suAction.ActionStatus = (StorageUnitActionStatus)Enum.Parse(typeof(StorageUnitActionStatus), rs.Fields.Item("U_ActionStatus").Value);
            suAction.ActionType = (SuActionType)Enum.Parse(typeof(SuActionType), rs.Fields.Item("U_ActionType").Value);
            suAction.SUCode = rs.Fields.Item("U_SUCode").Value;
            suAction.ItemCode = rs.Fields.Item("U_ItemCode").Value;
            suAction.QuantityBaseUnit = rs.Fields.Item("U_QuantityBaseUnit").Value;
            suAction.BatchNumber = rs.Fields.Item("U_BatchNumber").Value;
            suAction.SerialNumber = rs.Fields.Item("U_SerialNumber").Value;
            suAction.AbsEntry = rs.Fields.Item("U_AbsEntry").Value;
            suAction.BaseDocEntry = rs.Fields.Item("U_BaseDocEntry").Value;
            suAction.BaseDocLineNum = rs.Fields.Item("U_BaseDocLineNum").Value;
            suAction.BaseDocType = rs.Fields.Item("U_BaseDocType").Value;
            suAction.Picker = rs.Fields.Item("U_Picker").Value;
            suAction.WMSLineNum = rs.Fields.Item("U_WMSLineNum").Value;
            suAction.PickListDate = rs.Fields.Item("U_PickListDate").Value;
            suAction.CardCode = rs.Fields.Item("U_CardCode").Value;
            suAction.Courier = rs.Fields.Item("U_Courier").Value;
            suAction.BinAbs = rs.Fields.Item("U_BinAbs").Value;
            suAction.MaxQuantityBaseUnit = rs.Fields.Item("U_MaxQuantityBaseUnit").Value;
            suAction.NewSUMaster = rs.Fields.Item("U_NewSUMaster").Value;
            suAction.OldSUMaster = rs.Fields.Item("U_OldSUMaster").Value;
            suAction.RootSU = rs.Fields.Item("U_RootSU").Value;
            // A null or empty U_RootSU falls back to the unit's own code. For example, SUCode
            // "SU1" with a blank RootSU gives RootSU "SU1". The UDO methods copy RootSU unchanged,
            // without this fallback.
            if (string.IsNullOrEmpty(suAction.RootSU))
            {
                suAction.RootSU = suAction.SUCode;
            }

            // These two columns are copied as they are and do not depend on the RootSU fallback
            // above.
            suAction.PickAndPackLineNum = rs.Fields.Item("U_PickAndPackLineNum").Value;
            suAction.PickAndPackEntry = rs.Fields.Item("U_PickAndPackEntry").Value;

            return suAction;
        }
    }
}
