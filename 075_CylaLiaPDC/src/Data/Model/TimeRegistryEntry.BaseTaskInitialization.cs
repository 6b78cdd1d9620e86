/*
 * Loads and refreshes one time-registration tile for a production order operation from the
 * application engine, and records material movements against its saved time entry.
 * InitializeFields copies a stored entry into the tile, and LoadData fills the item and resource
 * descriptions and creates the Quantities holder. UpdateData then refreshes booked and planned
 * figures into that holder and re-reads the saved entry when the tile has a code. The code field
 * links the tile to its stored entry: MaterialMovmentCreated creates the entry through
 * AddEntryToDatabase when code is empty, or appends to the stored one otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using CylaLia.PDC.Data.Base;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using NLog;
using System.Linq.Expressions;
using MahApps.Metro.Controls.Dialogs;
using System.Windows;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// Sets the backing fields for code and closed state directly and everything else through
        /// properties, so an existing stored entry can be bound to this tile.
        /// </summary>
        private void InitializeFields(TimeTempRegEntry entry)
        {
            code = entry.Code;

            // Status "C" in any letter case counts as closed; every other value, including null,
            // leaves the tile open.
            _isClosed = string.Equals(entry.U_Status, "C", StringComparison.InvariantCultureIgnoreCase);
            LabourCode = entry.U_LabourCode;
            MorDocEntry = (int)entry.U_BaseEntry;
            MorDocNum = (int)entry.U_BaseNum;
            EmployeeID = (int)entry.U_EmplID;
            OperationCode = entry.U_OprCode;
            OperationName = entry.U_OprName;
            OperationSequence = (int)entry.U_OprSequence;
            ResourceCode = entry.U_RscCode;
            ResourceLineNum = (int)entry.U_RscLine;
        }
        /// <summary>
        /// Builds a downtime tile, wiring each command to its handler and flagging it with
        /// IsDownTimeTile.
        /// </summary>
        public TimeRegistryEntry(int downTimeDocEntry)
        {
            DownTimeDocEntry = downTimeDocEntry;
            Open = new BaseCommand(ExecOpenDownTime);
            UpdateDownTimeDoc = new BaseCommand(ExecUpdateDownTimeDoc);
            AddNewReasonLine = new BaseCommand(ExecAddNewReasonLine);
            CloseDownTime = new BaseCommand(ExecCloseDownTime);
            IsDownTimeTile = true;
            CustomInfo = new CustomInformations.CustomInformations();
        }

        /// <summary>
        /// Every engine call blocks on Result, so a failing call surfaces as an AggregateException
        /// and skips the remaining steps of the try block.
        /// </summary>
        private void UpdateData()
        {
            try
            {
                // Kept true while properties change and reset in finally, even after a failure.
                FreezeRefresh = true;
                var additionalInformation = BaseModel.AppEngineClient.Commands.GetAdditionalTaskInformation(MorDocEntry, ResourceLineNum).Result;
                // Quantities is created in LoadData; if it is still null, quantity lines are
                // skipped but the other figures below are still assigned.
                if (Quantities != null)
                {
                    Quantities.RunQuantity = additionalInformation.RunQuantity;
                    Quantities.SetupQuantity = additionalInformation.SetupQuantity;
                    // Combined total, for example run 40 plus setup 5 gives 45.
                    Quantities.RunAndSetupQty = additionalInformation.RunQuantity + additionalInformation.SetupQuantity;
                    // Replaced with a new list, so lines from an earlier refresh never accumulate.
                    Quantities.Lines = new List<TimeRegisterLines>();
                    foreach (var x in additionalInformation.QuantityLines)
                    {
                        Quantities.Lines.Add(new TimeRegisterLines() { Quantity = x.Quantity, ReasonCode = x.ReasonCode, ReasonType = x.ReasonType, TimeType = x.TimeType });
                    }
                }
                RunBooked = additionalInformation.RunBooked;
                
                SetupBooked = additionalInformation.SetupBooked;
                
                DownTimeBooked = additionalInformation.DownTimeBooked;

                PlannedQty = additionalInformation.PlannedQty;
                
                RunPlanned = additionalInformation.RunPlanned;
                
                SetupPlanned = additionalInformation.SetupPlanned;
                
                PlannedRunTime = additionalInformation.PlannedRunTime;
                
                PlannedSetupTime = additionalInformation.PlannedSetupTime;
                
                CanReceiptFromProduction = additionalInformation.CanReceiptFromProduction;
                CanIssueToProduction = additionalInformation.CanIssueToProduction;
                
                // Runs without being awaited, so Quantity may change after UpdateData has
                // returned, and any error inside it is not handled by the catch blocks here.
                Task.Run(() =>
                {
                    Quantity = BaseModel.GetDouble(((dynamic)BaseModel.AppEngineClient.Commands.GetQueryResult<object>(string.Format("SELECT \"U_Quantity\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {0}", (MorDocEntry))).Result).First.U_Quantity.Value, 0d);
                });
                // With multiple warehouses enabled on the parent, both material actions are
                // allowed whatever the engine returned above.
                if (Parent != null && Parent.IsEnabledMultipleWarehouse)
                {
                    CanReceiptFromProduction = true;
                    CanIssueToProduction = true;
                }
                IssueProgress = additionalInformation.IssueProgress;

                // A non-empty code means a stored entry exists, so its status and time lines are
                // read back from it.
                if (!string.IsNullOrEmpty(this.code))
                {
                    var entry = BaseModel.AppEngineClient.Commands.GetTimeEntry(code).Result;
                    // Unlike InitializeFields, this comparison is case-sensitive: only an exact
                    // "C" marks the entry closed.
                    IsClosed = (entry.U_Status == "C");
                    InitializeTimesFromUdo(entry.Lines);
                }
                GetDownTimeInformations();
                UpdateStatuses();
                IsAnyQCTest = CheckQCTestExist();
            }
            catch (AggregateException e)
            {
                // Logs the inner exception when there is one, since it carries the real cause of a
                // failed Result.
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
            finally
            {
                FreezeRefresh = false;
                // Marked initialized even when loading failed.
                if (!IsInitialized)
                    IsInitialized = true;
            }
        }

        private void LoadData()
        {
            try
            {
                    // Blocks until the engine returns the item and resource details for this order
                    // and resource.
                    BaseTaskInformation baseTaskInformation = BaseModel.AppEngineClient.Commands.GetBaseTaskInformation(MorDocEntry, ResourceCode).Result;
                    ItemCode = baseTaskInformation.ItemCode;
                    ItemDescription = baseTaskInformation.ItemDescription;
                    Quantity = baseTaskInformation.Qty;
                    UOM = baseTaskInformation.UOM;
                    ResourceName = baseTaskInformation.ResourceName;

                    // Example: sequence 10, code "OP1", name "Cut" gives "(10) OP1 - Cut".
                    OperationDescription = string.Format("({2}) {0} - {1}", OperationCode, OperationName, OperationSequence);
                    ResourceDescription = string.Format("{0} - {1}", ResourceCode, ResourceName);
                    // Replaces the plain description read above with "code - description", so
                    // running this again would repeat the item code.
                    ItemDescription = string.Format("{0} - {1}", ItemCode, ItemDescription);
                // Created only once, so UpdateData refreshes the same instance later.
                if (Quantities == null)
                {
                    Quantities = new TimeRegisterData(MorDocEntry, ResourceLineNum);
                }

                UpdateStatuses();
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
            finally
            {
                // Reset to false without being set at the start of this method.
                FreezeRefresh = false;
            }
        }

        public void MaterialMovmentCreated(int PickEntry, int PickNumber, string Type)
        {

            try
            {
                // With no code, no stored entry exists yet, so a new open entry holding only this
                // material is created and its code kept by passing updateCode as true.
                if (string.IsNullOrEmpty(this.code))
                {
                    List<TimeTempMaterials> materials = new List<TimeTempMaterials>();
                    materials.Add(new TimeTempMaterials() { U_DocType = Type, U_TargetEntry = PickEntry, U_TargetNumber = PickNumber });
                    AddEntryToDatabase(MorDocEntry, MorDocNum, EmployeeID, "O", OperationCode, OperationName, OperationSequence, ResourceCode, ResourceLineNum, new List<TimeTempRegLines>(), materials, true);
                }
                else
                {
                    // Otherwise the stored entry is read, the material appended to its list, and
                    // the whole entry written back; nothing happens if the lookup returns null.
                    var reg =   BaseModel.AppEngineClient.Commands.GetTimeEntry(this.code).Result;
                    if (reg != null)
                    {
                        if (reg.Materials == null)
                            reg.Materials = new List<TimeTempMaterials>();
                        reg.Materials.Add(new TimeTempMaterials() { U_DocType = Type, U_TargetEntry = PickEntry, U_TargetNumber = PickNumber });
                        var update = BaseModel.AppEngineClient.Commands.UpdateTimeTempEntry(reg.Code, reg).Result;
                    }

                }
            }
            catch (AggregateException e)
            {
                if (e.InnerException != null)
                    logger.LogException(LogLevel.Error, e.InnerException.Message, e.InnerException);
                else
                    logger.LogException(LogLevel.Error, e.Message, e);
            }
            catch (Exception e)
            {
                logger.Log(LogLevel.Error, e.Message, e);
            }
        }
        /// <summary>
        /// Has no catch, so a failed create reaches the caller; MaterialMovmentCreated catches and
        /// logs it.
        /// </summary>
        public void AddEntryToDatabase(int morDocEntry, int morDocNum, int employeeID, string status, string operationCode, string operationName, int operationSequence, string resourceCode, int resourceLineNum, List<TimeTempRegLines> lines, List<TimeTempMaterials> materials, bool updateCode, string parentCode = "", string labourCode = "")
        {
            var data = new TimeTempRegEntry();

            data.U_BaseEntry = morDocEntry;
            data.U_BaseNum = morDocNum;
            // The document date comes from the server clock.
            data.U_DocDate = GetServerDateTime();
            data.U_EmplID = employeeID;
            data.U_Status = status;
            data.U_OprCode = operationCode;
            data.U_OprName = operationName;
            data.U_OprSequence = operationSequence;
            data.U_RscCode = resourceCode;
            data.U_RscLine = resourceLineNum;
            data.U_ParentCode = parentCode;
            data.U_LabourCode = labourCode;
            data.Lines = lines;
            data.Materials = materials;
            var result = BaseModel.AppEngineClient.Commands.CreateTimeTempEntry(data).Result;
            // Only when requested does this tile adopt the new code, which makes later calls
            // update that entry instead of creating another.
            if (updateCode)
                this.code = result.Code;
        }

    }
}
