/*
 * Converts one bulk-change resource line between the ProcessForce API child entity
 * IBulkChangeResources and the plug-in's BulkChangeResources model. ToModel creates a model and
 * copies the entity's codes, times, rates, totals and distribution codes into it, converting each
 * enum by its underlying integer. Update and FillNew copy each non-null model field onto a
 * caller-supplied entity with identical logic. Some values ToModel reads, such as the totals, the
 * resource type and the routing-operation resource code, are never written back. Each method
 * finishes with a user-defined-field helper from ProcessForceUdoChildBeanSerializer.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    /// <summary>
    /// The model type comes first and the API interface second among the generic arguments. The
    /// class declares no fields, so no state carries over from one conversion to the next.
    /// </summary>
    public class BulkChangeResourcesSerializer : ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeResources, IBulkChangeResources>
    {

        /// <summary>
        /// Maps udoChild to Model
        /// </summary>
        /// <param name="udoChild"><see cref="IBulkChangeResources"/> PF Entity</param>
        /// <returns><see cref="BulkChangeResources"/> Model</returns>
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeResources ToModel(IBulkChangeResources udoChild)
        {
            // Every entity passed in must implement IAdvancedUDOChildBean. Otherwise the as-cast
            // yields null and reading Parent throws NullReferenceException, and the same check
            // opens Update and FillNew.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new BulkChangeResources();
            model.U_RscCode = udoChild.U_RscCode;
            model.U_BCBaseLineNum = udoChild.U_BCBaseLineNum;
            model.U_BCBOMCode = udoChild.U_BCBOMCode;
            model.U_BCBOMItemCode = udoChild.U_BCBOMItemCode;
            model.U_BCBOMRevision = udoChild.U_BCBOMRevision;
            model.U_BCNewRscCode = udoChild.U_BCNewRscCode;
            model.U_BCChangedFields = udoChild.U_BCChangedFields;
            // Enum casts between the API and model types keep the underlying integer, so the two
            // sides must keep matching numbers. For example, an API value numbered 2 becomes the
            // model member numbered 2, whatever its name.
            model.U_BCSelected = (Enums.YesNoType?)udoChild.U_BCSelected;
            model.U_BCIsNew = (Enums.YesNoType?)udoChild.U_BCIsNew;
            model.U_BCToDelete = (Enums.YesNoType?)udoChild.U_BCToDelete;
            model.U_RtgCode = udoChild.U_RtgCode;
            model.U_RtgOprCode = udoChild.U_RtgOprCode;
            model.U_OprCode = udoChild.U_OprCode;
            // U_RtgOprRscCode is copied into the model only; Update and FillNew never assign it on
            // the entity.
            model.U_RtgOprRscCode = udoChild.U_RtgOprRscCode;
            // U_RscType is cast to the non-nullable model ResourceType, while most enums here use
            // nullable casts. It is also never written back, so the resource type cannot be
            // changed through this serializer.
            model.U_RscType = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ResourceType)(udoChild.U_RscType);
            // U_IsDefault is assigned with no cast here, and Update assigns it back with no cast
            // as well. The model and entity property types must therefore line up directly.
            model.U_IsDefault = udoChild.U_IsDefault;
            model.U_MachineCode = udoChild.U_MachineCode;
            model.U_QueueTime = udoChild.U_QueueTime;
            model.U_SetupTime = udoChild.U_SetupTime;
            model.U_RunTime = udoChild.U_RunTime;
            model.U_StockTime = udoChild.U_StockTime;
            // The four rate fields share the RateType mapping and are each converted by integer
            // value on their own.
            model.U_RunRate = (Enums.RateType?)udoChild.U_RunRate;
            model.U_StockRate = (Enums.RateType?)udoChild.U_StockRate;
            model.U_SetupRate = (Enums.RateType?)udoChild.U_SetupRate;
            model.U_QueueRate = (Enums.RateType?)udoChild.U_QueueRate;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_HasCycles = (Enums.YesNoType?)udoChild.U_HasCycles;
            model.U_CycleCap = udoChild.U_CycleCap;
            model.U_NrOfResources = udoChild.U_NrOfResources;
            // IssueType uses the same integer-based nullable conversion as the other enums.
            model.U_IssueType = (Enums.IssueType?)udoChild.U_IssueType;
            model.U_Project = udoChild.U_Project;
            model.U_OcrCode = udoChild.U_OcrCode;
            model.U_OcrCode2 = udoChild.U_OcrCode2;
            model.U_OcrCode3 = udoChild.U_OcrCode3;
            model.U_OcrCode4 = udoChild.U_OcrCode4;
            model.U_OcrCode5 = udoChild.U_OcrCode5;
            // The four totals are copied only into the model. Update and FillNew leave the
            // entity's totals untouched, even when the model's times or rates change.
            model.U_QueueTotal = udoChild.U_QueueTotal;
            model.U_SetupTotal = udoChild.U_SetupTotal;
            model.U_RunTotal = udoChild.U_RunTotal;
            model.U_StockTotal = udoChild.U_StockTotal;
            // The direct cast to IUDOChildBean throws InvalidCastException if the entity lacks
            // that interface. The line number it reads is not written back.
            model.U_LineNum = ((IUDOChildBean)udoChild).U_LineNum;
            // The user-defined-field helper runs after every fixed field is set, and it receives
            // the same entity and model.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Updates udoChild in line with model properties
        /// </summary>
        /// <param name="udoChild"><see cref="IBulkChangeResources"/> PF Entity</param>
        /// <param name="model"><see cref="BulkChangeResources"/> Model</param>
        /// <returns><see cref="IBulkChangeResources"/> updated entity</returns>
        public override IBulkChangeResources Update(IBulkChangeResources udoChild, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeResources model)
        {
            // Reading Parent requires IAdvancedUDOChildBean here exactly as in ToModel.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // A null model field leaves the entity's current value in place, so Update cannot
            // clear a field to null. For example, U_RscCode null keeps the stored resource code,
            // while a non-null value replaces it.
            if (model.U_RscCode != null)
            {
                udoChild.U_RscCode = model.U_RscCode;
            }
            if (model.U_BCBaseLineNum != null)
            {
                // The (int) cast unwraps the nullable value. It would throw
                // InvalidOperationException on null, so it runs only inside the check.
                udoChild.U_BCBaseLineNum = (int)model.U_BCBaseLineNum;
            }
            if (model.U_BCBOMCode != null)
            {
                udoChild.U_BCBOMCode = model.U_BCBOMCode;
            }
            if (model.U_BCBOMItemCode != null)
            {
                udoChild.U_BCBOMItemCode = model.U_BCBOMItemCode;
            }
            if (model.U_BCBOMRevision != null)
            {
                udoChild.U_BCBOMRevision = model.U_BCBOMRevision;
            }
            if (model.U_BCNewRscCode != null)
            {
                udoChild.U_BCNewRscCode = model.U_BCNewRscCode;
            }
            if (model.U_BCChangedFields != null)
            {
                udoChild.U_BCChangedFields = model.U_BCChangedFields;
            }
            if (model.U_BCSelected != null)
            {
                udoChild.U_BCSelected = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_BCSelected;
            }
            if (model.U_BCIsNew != null)
            {
                udoChild.U_BCIsNew = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_BCIsNew;
            }
            if (model.U_BCToDelete != null)
            {
                udoChild.U_BCToDelete = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_BCToDelete;
            }
            if (model.U_RtgCode != null)
            {
                udoChild.U_RtgCode = model.U_RtgCode;
            }
            if (model.U_RtgOprCode != null)
            {
                // U_RtgOprCode is written back here with an (int) cast, unlike the bulk-change
                // operation serializer, which only reads that field.
                udoChild.U_RtgOprCode = (int)model.U_RtgOprCode;
            }
            if (model.U_OprCode != null)
            {
                udoChild.U_OprCode = model.U_OprCode;
            }
            if (model.U_IsDefault != null)
            {
                // This is a plain assignment with no cast, the mirror of the ToModel line, so a
                // non-null model value goes across as it is.
                udoChild.U_IsDefault = model.U_IsDefault;
            }
            if (model.U_MachineCode != null)
            {
                udoChild.U_MachineCode = model.U_MachineCode;
            }
            if (model.U_QueueTime != null)
            {
                // Each of the four time fields is unwrapped with (double) only after its own null
                // check. If, say, U_SetupTime is null and U_RunTime is 5, only the run time
                // changes.
                udoChild.U_QueueTime = (double)model.U_QueueTime;
            }
            if (model.U_SetupTime != null)
            {
                udoChild.U_SetupTime = (double)model.U_SetupTime;
            }
            if (model.U_RunTime != null)
            {
                udoChild.U_RunTime = (double)model.U_RunTime;
            }
            if (model.U_StockTime != null)
            {
                udoChild.U_StockTime = (double)model.U_StockTime;
            }
            if (model.U_RunRate != null)
            {
                // Each model RateType maps back to the API RateType with the same integer.
                udoChild.U_RunRate = (CylaLia.ProcessForce.API.Enumerators.RateType)model.U_RunRate;
            }
            if (model.U_StockRate != null)
            {
                udoChild.U_StockRate = (CylaLia.ProcessForce.API.Enumerators.RateType)model.U_StockRate;
            }
            if (model.U_SetupRate != null)
            {
                udoChild.U_SetupRate = (CylaLia.ProcessForce.API.Enumerators.RateType)model.U_SetupRate;
            }
            if (model.U_QueueRate != null)
            {
                udoChild.U_QueueRate = (CylaLia.ProcessForce.API.Enumerators.RateType)model.U_QueueRate;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_HasCycles != null)
            {
                // HasCycles and CycleCap are checked separately, so one can be updated without the
                // other.
                udoChild.U_HasCycles = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_HasCycles;
            }
            if (model.U_CycleCap != null)
            {
                udoChild.U_CycleCap = (double)model.U_CycleCap;
            }
            if (model.U_NrOfResources != null)
            {
                // U_NrOfResources is unwrapped with (int) after the null check, in the same way as
                // the other numeric fields.
                udoChild.U_NrOfResources = (int)model.U_NrOfResources;
            }
            if (model.U_IssueType != null)
            {
                // IssueType goes back by integer value, the reverse of the ToModel conversion.
                udoChild.U_IssueType = (CylaLia.ProcessForce.API.Enumerators.IssueType)model.U_IssueType;
            }
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }
            // Each of the five distribution codes is replaced only when its model value is
            // non-null, one by one.
            if (model.U_OcrCode != null)
            {
                udoChild.U_OcrCode = model.U_OcrCode;
            }
            if (model.U_OcrCode2 != null)
            {
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            }
            if (model.U_OcrCode3 != null)
            {
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            }
            if (model.U_OcrCode4 != null)
            {
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            }
            if (model.U_OcrCode5 != null)
            {
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            }

            // The helper is called after all fixed fields with the flag set to true, matching
            // FillNew.
            UDFsToUdo(udoChild, model, true);
            return udoChild;

        }

        /// <summary>
        /// Fills <see cref="IBulkChangeResources "/> model  properties for new udo
        /// </summary>
        /// <param name="udoChild"><see cref="IBulkChangeResources "/> PF Entity</param>
        /// <param name="model"><see cref="BulkChangeResources"/> Model</param>
        /// <returns><see cref="IBulkChangeResources "/> updated entity</returns>
        public override IBulkChangeResources FillNew(IBulkChangeResources udoChild, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeResources model)
        {
            // FillNew repeats Update's field list and null checks exactly, so the two must be
            // edited together. On a new entity, fields left null in the model keep the values the
            // entity was created with.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // As in Update, a null model field writes nothing.
            if (model.U_RscCode != null)
            {
                udoChild.U_RscCode = model.U_RscCode;
            }
            if (model.U_BCBaseLineNum != null)
            {
                udoChild.U_BCBaseLineNum = (int)model.U_BCBaseLineNum;
            }
            if (model.U_BCBOMCode != null)
            {
                udoChild.U_BCBOMCode = model.U_BCBOMCode;
            }
            if (model.U_BCBOMItemCode != null)
            {
                udoChild.U_BCBOMItemCode = model.U_BCBOMItemCode;
            }
            if (model.U_BCBOMRevision != null)
            {
                udoChild.U_BCBOMRevision = model.U_BCBOMRevision;
            }
            if (model.U_BCNewRscCode != null)
            {
                udoChild.U_BCNewRscCode = model.U_BCNewRscCode;
            }
            if (model.U_BCChangedFields != null)
            {
                udoChild.U_BCChangedFields = model.U_BCChangedFields;
            }
            if (model.U_BCSelected != null)
            {
                udoChild.U_BCSelected = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_BCSelected;
            }
            if (model.U_BCIsNew != null)
            {
                udoChild.U_BCIsNew = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_BCIsNew;
            }
            if (model.U_BCToDelete != null)
            {
                udoChild.U_BCToDelete = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_BCToDelete;
            }
            if (model.U_RtgCode != null)
            {
                udoChild.U_RtgCode = model.U_RtgCode;
            }
            if (model.U_RtgOprCode != null)
            {
                // U_RtgOprCode is unwrapped with (int), as in Update.
                udoChild.U_RtgOprCode = (int)model.U_RtgOprCode;
            }
            if (model.U_OprCode != null)
            {
                udoChild.U_OprCode = model.U_OprCode;
            }
            if (model.U_IsDefault != null)
            {
                udoChild.U_IsDefault = model.U_IsDefault;
            }
            if (model.U_MachineCode != null)
            {
                udoChild.U_MachineCode = model.U_MachineCode;
            }
            if (model.U_QueueTime != null)
            {
                udoChild.U_QueueTime = (double)model.U_QueueTime;
            }
            if (model.U_SetupTime != null)
            {
                udoChild.U_SetupTime = (double)model.U_SetupTime;
            }
            if (model.U_RunTime != null)
            {
                udoChild.U_RunTime = (double)model.U_RunTime;
            }
            if (model.U_StockTime != null)
            {
                udoChild.U_StockTime = (double)model.U_StockTime;
            }
            if (model.U_RunRate != null)
            {
                udoChild.U_RunRate = (CylaLia.ProcessForce.API.Enumerators.RateType)model.U_RunRate;
            }
            if (model.U_StockRate != null)
            {
                udoChild.U_StockRate = (CylaLia.ProcessForce.API.Enumerators.RateType)model.U_StockRate;
            }
            if (model.U_SetupRate != null)
            {
                udoChild.U_SetupRate = (CylaLia.ProcessForce.API.Enumerators.RateType)model.U_SetupRate;
            }
            if (model.U_QueueRate != null)
            {
                udoChild.U_QueueRate = (CylaLia.ProcessForce.API.Enumerators.RateType)model.U_QueueRate;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_HasCycles != null)
            {
                udoChild.U_HasCycles = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_HasCycles;
            }
            if (model.U_CycleCap != null)
            {
                udoChild.U_CycleCap = (double)model.U_CycleCap;
            }
            if (model.U_NrOfResources != null)
            {
                udoChild.U_NrOfResources = (int)model.U_NrOfResources;
            }
            if (model.U_IssueType != null)
            {
                udoChild.U_IssueType = (CylaLia.ProcessForce.API.Enumerators.IssueType)model.U_IssueType;
            }
            if (model.U_Project != null)
            {
                udoChild.U_Project = model.U_Project;
            }
            if (model.U_OcrCode != null)
            {
                udoChild.U_OcrCode = model.U_OcrCode;
            }
            if (model.U_OcrCode2 != null)
            {
                udoChild.U_OcrCode2 = model.U_OcrCode2;
            }
            if (model.U_OcrCode3 != null)
            {
                udoChild.U_OcrCode3 = model.U_OcrCode3;
            }
            if (model.U_OcrCode4 != null)
            {
                udoChild.U_OcrCode4 = model.U_OcrCode4;
            }
            if (model.U_OcrCode5 != null)
            {
                udoChild.U_OcrCode5 = model.U_OcrCode5;
            }

            // This call matches the one at the end of Update, with the flag set to true.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
