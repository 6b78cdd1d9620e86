/*
 * Builds the output storage unit hierarchy for one serial number under a packaging standard, where
 * each missing unit gets a newly generated SSCC and input units are never reused. Execute picks
 * the bottom layer and continues the last open bottom unit for the pack rule, or starts a new one.
 * PreparingParentSUHierarchy then climbs layer by layer, joining an open unit on each parent layer
 * or creating one. CheckDoFinishBottomSU runs on the bottom unit only after the whole chain is
 * built.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
using System.Collections.Generic;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services.PackagingProcess
{
    public class PackagingProcessWithPackStandardAndForEachGenNewSU : BasePackagingProcess
    {
        public PackagingProcessWithPackStandardAndForEachGenNewSU(string token, bool reUseStorageUnit, ISerializerHandler serlializerHandler, TransactionSerialNumber serialNumberModel,
            PackagingInstruction packagingInstructionModel,
            List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModeIn,
            List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelOut)
            : base(token, reUseStorageUnit, serlializerHandler, serialNumberModel, packagingInstructionModel, listStorageUnitHierarchyModeIn, listStorageUnitHierarchyModelOut)
        {
        }

        /// <summary>
        /// Returns without adding anything when FindParentSULayerId gives a negative layer. After a
        /// parent on layer 0 is added, no further parent is looked up.
        /// </summary>
        protected override void PreparingParentSUHierarchy(TransactionStorageUnitHierarchy childSUModel)
        {
            var suHierarchyModel = new TransactionStorageUnitHierarchy();
            int ParentLayerId = FindParentSULayerId((int)childSUModel.U_LayerId);

            string ssccOpen = "";
            if (ParentLayerId < 0)
                return;
            // An open unit on the parent layer is joined as it is. Otherwise a new unit gets a
            // fresh SSCC, the layer's max pack size, status O and U_Confirm N.
            if (!string.IsNullOrEmpty(ssccOpen = GetOpenSUCode(ParentLayerId)))
            {
                suHierarchyModel = GetSUHierarchyModel(token, ssccOpen);
            }
            else
            {
                suHierarchyModel = new TransactionStorageUnitHierarchy();
                suHierarchyModel.U_SSCC = GenerateSSCC(token, (int)serialNumberModel.U_BaseEntry);
                suHierarchyModel.U_LayerId = ParentLayerId;
                suHierarchyModel.U_MaxPackSize = GetMaxPackSize(ParentLayerId);
                suHierarchyModel.U_LayerStatus = "O";
                suHierarchyModel.U_Confirm = "N";
            }
            suHierarchyModel.Description = GetDescription(ParentLayerId); ;
            // The child is linked to the chosen parent code whether that parent was joined or
            // created. For example, if layer 2's parent is layer 1 and layer 1's is layer 0, two
            // parents are appended and the recursion ends.
            childSUModel.U_ParentSSCC = suHierarchyModel.U_SSCC;
            listStorageUnitHierarchyModelOut.Add(suHierarchyModel);
            if (ParentLayerId != 0)
                PreparingParentSUHierarchy(suHierarchyModel);
        }

        public override void Execute()
        {
            // A bottom layer id of -1 ends the run with nothing added and the serial number's SSCC
            // left unchanged.
            int BottonLayerId = FindBottonLayerId();
            if (BottonLayerId == -1)
                return;
            string packRule = FindPackRule();
            // The pack rule and the bottom layer together select which open bottom unit is
            // continued; when none is found, a new bottom unit is started.
            string ssccLastOpen = FindLastBottomOpenSUCode(packRule, BottonLayerId);
            var suHierarchyModel = new TransactionStorageUnitHierarchy();
            if (string.IsNullOrEmpty(ssccLastOpen))
            {
                suHierarchyModel = new TransactionStorageUnitHierarchy();
                suHierarchyModel.U_SSCC = GenerateSSCC(token, (int)serialNumberModel.U_BaseEntry);
                suHierarchyModel.U_LayerId = BottonLayerId;
                suHierarchyModel.U_MaxPackSize = GetMaxPackSize(BottonLayerId);
                suHierarchyModel.U_LayerStatus = "O";
                suHierarchyModel.U_Confirm = "N";
            }
            else
            {
                suHierarchyModel = GetSUHierarchyModel(token, ssccLastOpen);
            }
            suHierarchyModel.Description = GetDescription(BottonLayerId);
            serialNumberModel.U_SSCC = suHierarchyModel.U_SSCC;
            listStorageUnitHierarchyModelOut.Add(suHierarchyModel);
            PreparingParentSUHierarchy(suHierarchyModel);

            CheckDoFinishBottomSU(suHierarchyModel);
        }
    }
}
