/*
 * Builds the output storage unit hierarchy for one serial number under a packaging standard,
 * trying to reuse units from the input hierarchy. Execute settles the bottom layer, and
 * PreparingParentSUHierarchy then climbs the parent layers recursively, appending each chosen unit
 * to the output list bottom first. An open unit on a layer is always joined first. Failing that,
 * the matching input unit's SSCC is kept only when it is flagged for reuse, its U_MaxPackSize
 * equals the layer's and CheckIsSUInAlreadyUsed reports it free; parent layers also require
 * IsParentSU. Otherwise a new SSCC is generated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.PackagingStandard;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionSerialNumber;
using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;

namespace CylaLia.AppEngine.SerializationPlugin.SerializationDocument.Services.PackagingProcess
{
    public class PackagingProcessWithPackStandardAndReUseSU : BasePackagingProcess
    {
        public PackagingProcessWithPackStandardAndReUseSU(string token, bool reUseStorageUnit, ISerializerHandler serlializerHandler, TransactionSerialNumber serialNumberModel, PackagingInstruction packagingInstructionModel, List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModeIn, List<TransactionStorageUnitHierarchy> listStorageUnitHierarchyModelOut)
            : base(token, reUseStorageUnit, serlializerHandler, serialNumberModel, packagingInstructionModel, listStorageUnitHierarchyModeIn, listStorageUnitHierarchyModelOut)
        {
        }

        protected override void PreparingParentSUHierarchy(TransactionStorageUnitHierarchy botttomSUModel)
        {
            // A negative parent layer ends the climb with nothing added.
            int ParentLayerId = FindParentSULayerId((int)botttomSUModel.U_LayerId);
            if (ParentLayerId < 0)
                return;
            string ssccOpen = "";
            // The input unit is found through the child's current parent code, so this lookup must
            // run before that code is overwritten further down.
            var prevBotttomSUModel = listStorageUnitHierarchyModelIn.FirstOrDefault(prp => prp.U_SSCC.Equals(botttomSUModel.U_ParentSSCC, StringComparison.CurrentCultureIgnoreCase));

            var suHierarchyModel = new TransactionStorageUnitHierarchy();
            bool newSU = false;
            if (!string.IsNullOrEmpty(ssccOpen = GetOpenSUCode(ParentLayerId)))
            {
                suHierarchyModel = GetSUHierarchyModel(token, ssccOpen);
            }
            else
            {
                // If the previous unit exists but is marked no-reuse or not-parent, a new unit is
                // generated as well.
                if (prevBotttomSUModel != null)
                {
                    if ((bool)prevBotttomSUModel.Reuse)
                    {
                        if ((bool)prevBotttomSUModel.IsParentSU) // reuse parent SU. Wykorzystujemy reuse parent SU i jezeli ma taka sama wartosc MaxPackSize jak obecny poziom to uzywamy
                        {
                            // For example, if the parent layer's max pack size is 50 and the input
                            // unit's is also 50, its SSCC is kept unless it is already in use;
                            // with 40, a new SSCC is generated.
                            if (GetMaxPackSize(ParentLayerId) == prevBotttomSUModel.U_MaxPackSize)
                            {
                                if (CheckIsSUInAlreadyUsed(prevBotttomSUModel.U_SSCC))
                                {
                                    newSU = true;
                                }
                                else
                                    suHierarchyModel.U_SSCC = prevBotttomSUModel.U_SSCC;
                            }
                            else newSU = true;
                        }
                        else newSU = true;
                    }
                    else newSU = true;
                }
                else // jezeli jest null musimy zrobi nowy SU
                    newSU = true;
            }
            // A reused code gets no status here, whereas a new unit is opened with status O.
            if (newSU)
            {
                suHierarchyModel = new TransactionStorageUnitHierarchy();
                suHierarchyModel.U_SSCC = GenerateSSCC(token, (int)serialNumberModel.U_BaseEntry);
                suHierarchyModel.U_LayerStatus = "O";
            }
            // On every path, layer, description and max pack size are set from the parent layer,
            // overriding any values loaded with an open unit.
            suHierarchyModel.U_LayerId = ParentLayerId;
            suHierarchyModel.Description = GetDescription(ParentLayerId);
            suHierarchyModel.U_MaxPackSize = GetMaxPackSize(ParentLayerId);
            botttomSUModel.U_ParentSSCC = suHierarchyModel.U_SSCC;
            listStorageUnitHierarchyModelOut.Add(suHierarchyModel);
            // Layer 0 is the last layer processed; no further parent is looked up from it.
            if (ParentLayerId != 0)
                PreparingParentSUHierarchy(suHierarchyModel);
        }
        /// <summary>
        /// Applies the same reuse test to the bottom layer, but without the IsParentSU condition.
        /// Returns early with nothing added when FindBottonLayerId gives -1.
        /// </summary>
        public override void Execute()
        {
            int botLayerId = FindBottonLayerId();
            if (botLayerId == -1)
                return;
            var botSUModelIn = GetBotttomSUModelIn();
            string packRule = FindPackRule();
            // An open bottom unit found for the pack rule and layer takes precedence over any
            // reuse of the input unit.
            string ssccLastOpen = FindLastBottomOpenSUCode(packRule, botLayerId);
            var suHierarchyModel = new TransactionStorageUnitHierarchy();
            bool newSU = false;
            if (string.IsNullOrEmpty(ssccLastOpen))
            {
                if (botSUModelIn.Reuse.Value)
                {
                    if (GetMaxPackSize(botLayerId) == botSUModelIn.U_MaxPackSize) // Jezeli max pack size jest taki sam to mo¿emy pcha to tego samego SU ktory przesz³o
                    {
                        if (CheckIsSUInAlreadyUsed(botSUModelIn.U_SSCC))
                        {
                            newSU = true;
                        }
                        else
                            suHierarchyModel.U_SSCC = botSUModelIn.U_SSCC;
                    } else newSU = true;
                }
                else newSU = true;
            }
            else
            {
                suHierarchyModel = GetSUHierarchyModel(token, ssccLastOpen);
            }
            if (newSU)
            {
                suHierarchyModel = new TransactionStorageUnitHierarchy();
                suHierarchyModel.U_SSCC = GenerateSSCC(token, (int)serialNumberModel.U_BaseEntry);
                suHierarchyModel.U_LayerStatus = "O";
            }

            suHierarchyModel.U_LayerId = botLayerId;
            suHierarchyModel.Description = GetDescription(botLayerId);
            suHierarchyModel.U_MaxPackSize = GetMaxPackSize(botLayerId);
            // The serial number takes the bottom unit's SSCC. The bottom unit is appended before
            // its parents, and CheckDoFinishBottomSU runs only after the whole chain is built.
            serialNumberModel.U_SSCC = suHierarchyModel.U_SSCC;
            listStorageUnitHierarchyModelOut.Add(suHierarchyModel);
            PreparingParentSUHierarchy(suHierarchyModel);
            CheckDoFinishBottomSU(suHierarchyModel);
        }
    }
}
