/*
 * Loads and refreshes a production time-registry tile and records material movements against it,
 * working from a backend time entry identified by `code`. `InitializeFields` copies a stored entry
 * into the tile. `LoadData` then fills the item, resource and operation descriptions, and
 * `UpdateData` refreshes the quantities, the booked and planned figures, the status and the times.
 * Every backend call blocks on `.Result`, so failures arrive wrapped in an `AggregateException`.
 * `MaterialMovmentCreated` creates the backend entry through `AddEntryToDatabase` on its first
 * use, keeps the returned code, and appends materials to that entry afterwards.
 */
using CylaLia.PDC.Data.Base;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.TimeTempRegEntry;
using Microsoft.CSharp.RuntimeBinder;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask;

namespace CylaLia.PDC.Data.Model
{
    public partial class TimeRegistryEntry : INotifyPropertyChanged
    {
        /// <summary>
        /// Maps a stored time entry onto the tile. Each `.Value` on a nullable field (base entry,
        /// base number, employee, sequence, resource line) throws if that field is null. The entry
        /// counts as closed when `U_Status` is "C" in any letter case.
        /// </summary>
        private void InitializeFields(TimeTempRegEntry entry)
        {
            code = entry.Code;
            _isClosed = string.Equals(entry.U_Status, "C", StringComparison.InvariantCultureIgnoreCase);
            LabourCode = entry.U_LabourCode;
            MorDocEntry = entry.U_BaseEntry.Value;
            MorDocNum = entry.U_BaseNum.Value;
            EmployeeID = entry.U_EmplID.Value;
            OperationCode = entry.U_OprCode;
            OperationName = entry.U_OprName;
            OperationSequence = entry.U_OprSequence.Value;
            ResourceCode = entry.U_RscCode;
            ResourceLineNum = entry.U_RscLine.Value;
        }
        /// <summary>
        /// Builds a downtime tile keyed by its downtime document entry. It wires the open, update,
        /// add-reason and close commands to their handlers and marks the tile with
        /// `IsDownTimeTile`.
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
        /// Pulls fresh figures for the order entry and resource line. `FreezeRefresh` stays true
        /// while the values are being assigned and is cleared in `finally`.
        /// </summary>
        private void UpdateData()
        {
            try
            {
                FreezeRefresh = true;

                // Blocks on the call, so a failure surfaces as the `AggregateException` handled
                // below.
                var additionalInformation = BaseModel.AppEngineClient.Commands.GetAdditionalTaskInformation(MorDocEntry, ResourceLineNum).Result;

                // Quantities are filled in only after `LoadData` has created the `Quantities`
                // object. `Lines` is rebuilt from scratch, so lines from the previous refresh are
                // dropped. Example: run 8 and setup 2 give `RunAndSetupQty` 10.
                if (Quantities != null)
                {
                    Quantities.RunQuantity = additionalInformation.RunQuantity;
                    Quantities.SetupQuantity = additionalInformation.SetupQuantity;
                    Quantities.RunAndSetupQty = additionalInformation.RunQuantity + additionalInformation.SetupQuantity;
                    Quantities.Lines = new List<CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask.TimeRegisterLine>();
                    foreach (var quantity in additionalInformation.QuantityLines)
                    {
                        Quantities.Lines.Add(new CylaLia.AppEngine.Plugins.PDCPlugin.Models.EmployeeTask.TimeRegisterLine()
                        {
                            Quantity = quantity.Quantity,
                            ReasonCode = quantity.ReasonCode,
                            ReasonType = quantity.ReasonType,
                            TimeType = quantity.TimeType
                        });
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

                // Reads `U_Quantity` from the order header in the background. The task is not
                // awaited, so `Quantity` may change after this method returns, and any exception
                // inside the task does not reach the catch blocks below.
                Task.Run(() =>
                {
                    Quantity = BaseModel.GetDouble(BaseModel.AppEngineClient.Commands.GetQueryResult<dynamic>($"SELECT \"U_Quantity\" FROM \"@CT_PF_OMOR\" WHERE \"DocEntry\" = {MorDocEntry}").Result.First.U_Quantity.Value, 0d);
                });

                // Must run after the values copied from the backend, because with multiple
                // warehouses enabled it overrides both receipt and issue permissions to true.
                if (Parent != null && Parent.IsEnabledMultipleWarehouse)
                {
                    CanReceiptFromProduction = true;
                    CanIssueToProduction = true;
                }

                IssueProgress = additionalInformation.IssueProgress;


                // Status and time lines can only be read once a backend entry exists, which means
                // `code` has been set by `InitializeFields` or `AddEntryToDatabase`.
                if (!string.IsNullOrEmpty(code))
                {
                    var tempEntry = BaseModel.AppEngineClient.Commands.GetTimeEntry(code).Result;

                    IsClosed = tempEntry.U_Status == "C";
                    InitializeTimesFromUdo(tempEntry.Lines);

                }
                GetDownTimeInformations();

                UpdateStatuses();
                IsAnyQCTest = CheckQCTestExist();
            }
            catch (AggregateException ex)
            {
                // Blocking `.Result` wraps the real error, so the inner exception is logged when
                // there is one.
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                FreezeRefresh = false;

                // Runs even when the refresh failed, so the tile is marked initialized after its
                // first attempt either way.
                if (!IsInitialized)
                {
                    IsInitialized = true;
                }


            }


        }

        /// <summary>
        /// Loads the static descriptions of the task. The raw item description is read first and
        /// then replaced with the combined form. Example: sequence 10, code "OP1" and name "Cut"
        /// give "(10) OP1 - Cut"; item "A100" with description "Bolt" gives "A100 - Bolt".
        /// </summary>
        private void LoadData()
        {
            try
            {
                var baseInfo = BaseModel.AppEngineClient.Commands.GetBaseTaskInformation(MorDocEntry, ResourceCode).Result;
                ItemCode = baseInfo.ItemCode;
                ItemDescription = baseInfo.ItemDescription;
                Quantity = baseInfo.Qty;
                UOM = baseInfo.UOM;
                ResourceName = baseInfo.ResourceName;
                OperationDescription = $"({OperationSequence}) {OperationCode} - {OperationName}";
                ResourceDescription = $"{ResourceCode} - {ResourceName}";
                ItemDescription = $"{ItemCode} - {ItemDescription}";
                // `Quantities` is created only once, which lets later `UpdateData` calls fill the
                // same object.
                if (Quantities == null)
                {
                    Quantities = new TimeRegisterData(MorDocEntry, ResourceLineNum);
                }


                UpdateStatuses();
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }
            finally
            {
                // Clears `FreezeRefresh` whether or not the load succeeded.
                FreezeRefresh = false;
            }


        }


        /// <summary>
        /// Records a picking document against this tile. Without a `code`, it creates a new open
        /// ("O") entry with no time lines, holding just this material, and keeps the new code. With
        /// a `code`, it appends the material to the existing entry and saves it. If that entry
        /// cannot be found, nothing is recorded.
        /// </summary>
        public void MaterialMovmentCreated(int PickEntry, int PickNumber, string Type)
        {
            try
            {
                if (string.IsNullOrEmpty(code))
                {
                    var materials = new List<TimeTempMaterials>();
                    materials.Add(new TimeTempMaterials()
                    {
                        U_DocType = Type,
                        U_TargetEntry = PickEntry,
                        U_TargetNumber = PickNumber
                    });
                    // The `true` argument makes `AddEntryToDatabase` store the returned code, so
                    // the next movement takes the update branch instead of creating a second
                    // entry.
                    AddEntryToDatabase(MorDocEntry, MorDocNum, EmployeeID, "O", OperationCode, OperationName, OperationSequence, ResourceCode, ResourceLineNum, new List<TimeTempRegLines>(), materials, true);

                }
                else
                {
                    var entry = BaseModel.AppEngineClient.Commands.GetTimeEntry(code).Result;
                    if (entry != null)
                    {
                        // A stored entry may come back without a materials list, so one is created
                        // before adding to it.
                        if (entry.Materials == null)
                        {
                            entry.Materials = new List<TimeTempMaterials>();
                        }
                        entry.Materials.Add(new TimeTempMaterials()
                        {
                            U_DocType = Type,
                            U_TargetEntry = PickEntry,
                            U_TargetNumber = PickNumber
                        });
                        var temp = BaseModel.AppEngineClient.Commands.UpdateTimeTempEntry(entry.Code, entry).Result;
                    }
                }
            }
            catch (AggregateException ex)
            {
                if (ex.InnerException != null)
                {
                    logger.LogException(LogLevel.Error, ex.InnerException.Message, ex.InnerException);
                }
                else
                {
                    logger.LogException(LogLevel.Error, ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.Log(LogLevel.Error, ex.Message, ex);
            }

        }

        /// <summary>
        /// Builds a backend time entry dated with the server's clock and creates it synchronously.
        /// Exceptions are not caught here, so callers handle them, as `MaterialMovmentCreated`
        /// does. `parentCode` and `labourCode` default to empty strings.
        /// </summary>
        public void AddEntryToDatabase(int morDocEntry, int morDocNum, int employeeID, string status, string operationCode, string operationName, int operationSequence, string resourceCode, int resourceLineNum, List<TimeTempRegLines> lines, List<TimeTempMaterials> materials, bool updateCode, string parentCode = "", string labourCode = "")
        {

            var model = new TimeTempRegEntry()
            {
                U_BaseEntry = morDocEntry,
                U_BaseNum = morDocNum,
                U_DocDate = GetServerDateTime(),
                U_EmplID = employeeID,
                U_Status = status,
                U_OprCode = operationCode,
                U_OprName = operationName,
                U_OprSequence = operationSequence,
                U_RscCode = resourceCode,
                U_RscLine = resourceLineNum,
                U_ParentCode = parentCode,
                U_LabourCode = labourCode,
                Lines = lines,
                Materials = materials
            };

            var temp = BaseModel.AppEngineClient.Commands.CreateTimeTempEntry(model).Result;

            // Only when `updateCode` is set does this tile adopt the new entry's code. Otherwise
            // the entry is created without linking it to this tile's `code`.
            if (updateCode)
            {
                code = temp.Code;
            }
        }
    }
}
