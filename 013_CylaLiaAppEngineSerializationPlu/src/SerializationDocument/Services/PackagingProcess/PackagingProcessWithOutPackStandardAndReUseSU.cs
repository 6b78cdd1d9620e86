/*
 * Builds the output storage unit hierarchy for one serial number when no packaging standard is
 * applied and input units may be reused. Execute settles the bottom unit first, and
 * PreparingParentSUHierarchy then climbs parent codes recursively, so units are appended to the
 * output list bottom first. At each level, a code returned by GetSUCodeOut is loaded through
 * GetSUHierarchyModel. Otherwise the input unit's Reuse flag decides whether its SSCC is kept or a
 * new one is generated from U_BaseEntry.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services.PackagingProcess
{
    public class PackagingProcessWithOutPackStandardAndReUseSU : BasePackagingProcess
    {
        public PackagingProcessWithOutPackStandardAndReUseSU(string token, bool reUseStorageUnit, ISerializerHandler serlializerHandler, TransactionSerialNumber serialNumberModel, PackagingInstruction packagingInstructionModel, List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModeIn, List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelOut)
            : base(token, reUseStorageUnit, serlializerHandler, serialNumberModel, packagingInstructionModel, listStorageUnitHierarchyModeIn, listStorageUnitHierarchyModelOut)
        {
        }

        /// <summary>
        /// Recursion stops at the first unit whose U_ParentSSCC is null or empty. The input unit is
        /// matched by SSCC, ignoring case under the current culture.
        /// </summary>
        protected override void PreparingParentSUHierarchy(TransactionStorageUnitHierarchy botttomSUModel)
        {
            if (!string.IsNullOrEmpty(botttomSUModel.U_ParentSSCC))
            {
                string ssccOpen = "";
                var prevBotttomSUModel = listStorageUnitHierarchyModelIn.FirstOrDefault(prp => prp.U_SSCC.Equals(botttomSUModel.U_ParentSSCC, StringComparison.CurrentCultureIgnoreCase));
                var newModel = new TransactionStorageUnitHierarchy();
                if (!string.IsNullOrEmpty(ssccOpen = GetSUCodeOut(botttomSUModel.U_ParentSSCC)))
                {
                    newModel = GetSUHierarchyModel(token, ssccOpen);
                }
                else
                {
                    // A reused parent keeps the code that the child already points to. A new code
                    // is written both to the new unit and to the child's U_ParentSSCC, so the
                    // child links to the replacement.
                    if ((bool)prevBotttomSUModel.Reuse)
                        newModel.U_SSCC = botttomSUModel.U_ParentSSCC;
                    else
                        newModel.U_SSCC = botttomSUModel.U_ParentSSCC = GenerateSSCC(token, (int)serialNumberModel.U_BaseEntry);
                    // A parent sits one layer above its child: a child on layer 2 gets a parent on
                    // layer 1.
                    newModel.U_LayerId = botttomSUModel.U_LayerId - 1;
                    newModel.U_LayerStatus = "O";
                }
                listStorageUnitHierarchyModelOut.Add(newModel);
                PreparingParentSUHierarchy(newModel);
            }
        }

        public override void Execute()
        {
            TransactionStorageUnitHierarchy botttomSUModelIn = GetBotttomSUModelIn();
            var suHierarchyModel = new TransactionStorageUnitHierarchy();
            string ssccOpen = "";
            if (!string.IsNullOrEmpty(ssccOpen = GetSUCodeOut(botttomSUModelIn.U_SSCC)))
            {
                suHierarchyModel = GetSUHierarchyModel(token, ssccOpen);
            }
            else
            {
                if ((bool)botttomSUModelIn.Reuse)
                {
                    suHierarchyModel.U_SSCC = botttomSUModelIn.U_SSCC;
                    suHierarchyModel.U_ParentSSCC = botttomSUModelIn.U_ParentSSCC;
                }
                else
                {
                    suHierarchyModel.U_SSCC = GenerateSSCC(token, (int)serialNumberModel.U_BaseEntry);
                    suHierarchyModel.U_ParentSSCC = botttomSUModelIn.U_ParentSSCC;
                }
                // Layers count down from the bottom: with three input units the bottom unit is
                // layer 2, which matches the parent step that subtracts one per level.
                suHierarchyModel.U_LayerId = listStorageUnitHierarchyModelIn.Count - 1;
                suHierarchyModel.U_LayerStatus = "O";
            }
            // The serial number takes the bottom unit's SSCC, and the bottom unit is added to the
            // output list before any of its parents.
            serialNumberModel.U_SSCC = suHierarchyModel.U_SSCC;
            listStorageUnitHierarchyModelOut.Add(suHierarchyModel);
            PreparingParentSUHierarchy(suHierarchyModel);
        }
    }
}
