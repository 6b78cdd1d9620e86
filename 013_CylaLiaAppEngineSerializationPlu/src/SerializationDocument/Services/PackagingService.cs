/*
 * Builds and persists the storage-unit hierarchy for a serialized item's transaction. The
 * constructor looks up a packaging instruction by the serial number's item code and revision, and
 * reads a configuration flag that allows storage units to be reused. Execute picks one of four
 * packaging process variants from those two facts and from whether incoming storage units were
 * supplied, then runs it; the outgoing list is handed to that process. Save must follow Execute.
 * It writes the incoming rows and then the outgoing rows through the hierarchy UDO, linking rows
 * to a parent code.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.PackagingStandard;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionStorageUnitHierarchy;
using CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services.PackagingProcess;
using CylaLia.Core2;
using CylaLia.Core2.DI.Database;
using CylaLia.Serialization.Objects.SerializationDocument.PackagingStandard;
using CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy;
using System;
using System.Collections.Generic;
using System.Linq;
using PackagingInstruction = CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard.PackagingInstruction;
using TransactionStorageUnitHierarchy = CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy.TransactionStorageUnitHierarchy;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services
{
    public class PackagingService
    {
        private string token { get; set; }
        private bool reUseStorageUnit { get; set; }
        private PackagingInstruction packagingInstructionModel { get; set; }
        private TransactionSerialNumber serialNumberModel { get; set; }
        private List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelIn { get; set; }
        /// <summary>
        /// Starts empty and is passed as the same instance to the packaging process. Save later
        /// reads it, persists it and replaces it entry by entry.
        /// </summary>
        private List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelOut { get; set; }

        private BasePackagingProcess packagingProcess { get; set; }

        private ISerializerHandler serlializerHandler { get; set; }

        public PackagingService(string token, ISerializerHandler serlializerHandler, TransactionSerialNumber serialNumberModel, List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelIn)
        {
            this.token = token;
            this.serlializerHandler = serlializerHandler;
            this.serialNumberModel = serialNumberModel;
            this.listStorageUnitHierarchyModelIn = listStorageUnitHierarchyModelIn;
            listStorageUnitHierarchyModelOut = new List<TransactionStorageUnitHierarchy>();
            // Runs at construction, so the instruction lookup and the reuse flag are fixed before
            // Execute chooses a process.
            LoadPackagingInstructionModel();
        }

        private void LoadPackagingInstructionModel()
        {
            string codePackagingInstruction = FindPackagingInstructionCode();
            // A null or empty code leaves packagingInstructionModel null, which later selects a
            // process variant without a packaging standard.
            if (!string.IsNullOrEmpty(codePackagingInstruction))
            {
                packagingInstructionModel = GetPackagingInstructionModel(token, codePackagingInstruction);
            }
            LoadOptionReUseStorageUnit();
        }

        private PackagingInstruction GetPackagingInstructionModel(string token, string codePackagingInstruction)
        {
            IPackagingInstruction udo = (IPackagingInstruction)CoreManager.GetUDO(this.token, "CT_WMS_OPKI");

            // A nonzero GetByKey result means the instruction code found by the query has no
            // matching record.
            if (udo.GetByKey(codePackagingInstruction) != 0)
                throw new KeyNotFoundException();

            return serlializerHandler.Get<PackagingInstructionSerializer>().ToModel(udo);
        }

        private void LoadOptionReUseStorageUnit()
        {
            var valueReUseStorageUnit = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_WMS_OCCT", "U_Value", "U_Key", "SerializationReUseStorageUnit");
            // Only the text True, ignoring case, turns reuse on. A missing value (null) or any
            // other text leaves it false.
            if (valueReUseStorageUnit != null && valueReUseStorageUnit.Equals("True", StringComparison.CurrentCultureIgnoreCase))
            {
                reUseStorageUnit = true;
            }
            else
            {
                reUseStorageUnit = false;
            }
        }

        private void InitiationPackagingProcess()
        {
            // Example: with no instruction, reuse on and two incoming rows, this branch is taken.
            // With an instruction and reuse on, the next branch runs. With an instruction but
            // reuse off or no incoming rows, the third runs. With no instruction and either reuse
            // off or no incoming rows, the base process runs. Every branch assigns
            // packagingProcess.
            if (packagingInstructionModel is null && reUseStorageUnit && listStorageUnitHierarchyModelIn.Count > 0)
            {
                packagingProcess = new PackagingProcessWithOutPackStandardAndReUseSU(token, reUseStorageUnit, serlializerHandler, serialNumberModel, packagingInstructionModel, listStorageUnitHierarchyModelIn, listStorageUnitHierarchyModelOut);
            }
            else if (packagingInstructionModel != null && reUseStorageUnit && listStorageUnitHierarchyModelIn.Count > 0)
            {
                packagingProcess = new PackagingProcessWithPackStandardAndReUseSU(token, reUseStorageUnit, serlializerHandler, serialNumberModel, packagingInstructionModel, listStorageUnitHierarchyModelIn, listStorageUnitHierarchyModelOut);
            }
            else if (packagingInstructionModel != null)
            {
                packagingProcess = new PackagingProcessWithPackStandardAndForEachGenNewSU(token, reUseStorageUnit, serlializerHandler, serialNumberModel, packagingInstructionModel, listStorageUnitHierarchyModelIn, listStorageUnitHierarchyModelOut);
            }
            else
            {
                packagingProcess = new BasePackagingProcess(token, reUseStorageUnit, serlializerHandler, serialNumberModel, packagingInstructionModel, listStorageUnitHierarchyModelIn, listStorageUnitHierarchyModelOut);
            }
        }

        private string FindPackagingInstructionCode()
        {
            // Matches the serial number's U_ItemCode and U_Revision against the same-named columns
            // and returns U_PackId.
            string codePackagingInstruction = QueryManager.ExecuteSimpleQuery<string>(token, "@CT_WMS_OPCR", "U_PackId"
                                                           , new string[] { "U_ItemCode", "U_Revision" }
                                                           , new object[] { serialNumberModel.U_ItemCode, serialNumberModel.U_Revision });
            return codePackagingInstruction;
        }

        #region Model Step SU
        private TransactionStorageUnitHierarchy UpdateTransactionStorageUnitHierarchy(TransactionStorageUnitHierarchy model)
        {
            var serializer = serlializerHandler.Get<TransactionStorageUnitHierarchySerializer>();

            ITransactionStorageUnitHierarchy udo = (ITransactionStorageUnitHierarchy)CoreManager.GetUDO(this.token, "CT_SR_Doc_SU");

            if (udo.GetByKey(model.Code) != 0)
                throw new KeyNotFoundException();

            serializer.Update(udo, model);
            if (udo.Update() != 0)
            {
                string errDesciption = udo.ErrorDescription;
                throw new Exception(string.Format("Cannot Update : " + errDesciption));
            }
            // The returned model is read back from the UDO after the write, so it reflects the
            // stored record.
            var res = serializer.ToModel(udo);
            return res;
        }

        private TransactionStorageUnitHierarchy SaveTransactionStorageUnitHierarchy(TransactionStorageUnitHierarchy model)
        {
            var serializer = serlializerHandler.Get<TransactionStorageUnitHierarchySerializer>();

            ITransactionStorageUnitHierarchy udo = (ITransactionStorageUnitHierarchy)CoreManager.GetUDO(this.token, "CT_SR_Doc_SU");

            // Add is used for rows without a Code. The model read back afterwards is what Save
            // uses as the row's Code.
            serializer.FillNew(udo, model);
            if (udo.Add() != 0)
            {
                string errDesciption = udo.ErrorDescription;
                throw new Exception(string.Format("Cannot Add : " + errDesciption));
            }
            var res = serializer.ToModel(udo);
            return res;
        }
        #endregion

        #region Execute Save
        /// <summary>
        /// Execute must run before Save, because Save asks packagingProcess for incoming codes and
        /// persists whatever the process left in the outgoing list.
        /// </summary>
        public void Execute()
        {
            InitiationPackagingProcess();
            if (packagingProcess != null)
            {
                packagingProcess.Execute();
            }
        }

        public void Save()
        {
            TransactionStorageUnitHierarchy _updatedTransactionStorageUnitHierarchyIn;
            // Holds the Code of the most recently saved incoming row with U_LayerId 0, and stays
            // empty until such a row has been saved.
            string _parentSSCC = "";
            string parLayerSSCCCodeMax = "";
            if (listStorageUnitHierarchyModelIn.Count > 0)
            {
                foreach (TransactionStorageUnitHierarchy model in listStorageUnitHierarchyModelIn)
                {
                    // The process maps each SSCC to an existing hierarchy Code. An empty result
                    // means the row is added rather than updated.
                    model.Code = packagingProcess.GetSUCodeIn(model.U_SSCC);
                    model.U_Direction = "In";
                    model.U_BaseEntry = serialNumberModel.U_BaseEntry.Value;
                    // Rows with no parent get the last layer-0 Code seen, so list order matters.
                    // For rows A (layer 0) then B (layer 1, no parent), B receives A's saved Code.
                    // A layer-0 row placed after B would not become B's parent.
                    if (string.IsNullOrEmpty(model.U_BaseParentCode))
                    {
                        model.U_BaseParentCode = _parentSSCC;
                    }

                    if (!string.IsNullOrEmpty(model.Code))
                    {
                        _updatedTransactionStorageUnitHierarchyIn = UpdateTransactionStorageUnitHierarchy(model);
                    }
                    else
                    {
                        _updatedTransactionStorageUnitHierarchyIn = SaveTransactionStorageUnitHierarchy(model);
                    }
                    // The Code is taken from the saved model, so a newly added layer-0 row can
                    // become the parent of the rows that follow it.
                    if (model.U_LayerId == 0)
                        _parentSSCC = _updatedTransactionStorageUnitHierarchyIn.Code;
                }
            }

            if (listStorageUnitHierarchyModelOut.Count > 0)
            {
                for (int index = 0; index < listStorageUnitHierarchyModelOut.Count; index++)
                {
                    TransactionStorageUnitHierarchy model = listStorageUnitHierarchyModelOut[index];
                    model.U_Direction = "Out";
                    model.U_BaseEntry = serialNumberModel.U_BaseEntry.Value;
                    if (!string.IsNullOrEmpty(model.Code))
                    {
                        _updatedTransactionStorageUnitHierarchyIn = UpdateTransactionStorageUnitHierarchy(model);
                    }
                    else
                    {
                        _updatedTransactionStorageUnitHierarchyIn = SaveTransactionStorageUnitHierarchy(model);
                    }
                    // The Description from the in-memory model is copied onto the model read back
                    // from the UDO before that model replaces the list entry.
                    _updatedTransactionStorageUnitHierarchyIn.Description = model.Description;
                    listStorageUnitHierarchyModelOut[index] = _updatedTransactionStorageUnitHierarchyIn;
                }

                // Picks the row with the smallest U_LayerId, keeping the earliest on ties; for
                // layers 2, 0, 1 the Code of the layer-0 row is chosen. The list is non-empty
                // here, and every entry now has a stored Code from the first pass.
                parLayerSSCCCodeMax = listStorageUnitHierarchyModelOut.Aggregate((curMin, x) => (curMin == null || x.U_LayerId < curMin.U_LayerId ? x : curMin)).Code;

                for (int index = 0; index < listStorageUnitHierarchyModelOut.Count; index++)
                {
                    TransactionStorageUnitHierarchy model = listStorageUnitHierarchyModelOut[index];
                    // Only rows still without a parent are linked to that Code and written a
                    // second time as updates. This works because the first pass stored each of
                    // them and replaced it with a model that carries its Code.
                    if (string.IsNullOrEmpty(model.U_BaseParentCode))
                    {
                        model.U_BaseParentCode = parLayerSSCCCodeMax;
                        _updatedTransactionStorageUnitHierarchyIn = UpdateTransactionStorageUnitHierarchy(model);
                        _updatedTransactionStorageUnitHierarchyIn.Description = model.Description;
                        listStorageUnitHierarchyModelOut[index] = _updatedTransactionStorageUnitHierarchyIn;
                    }
                }
            }
        }

        public List<TransactionStorageUnitHierarchy> GetListStorageUnitHierarchyModelOut()
        {
            // Returns the same list instance, so after Save it holds the models read back from
            // storage.
            return listStorageUnitHierarchyModelOut;
        }
        #endregion
    }
}
