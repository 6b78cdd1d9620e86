/*
 * Converts one bulk-change operation line between the ProcessForce API child entity
 * IBulkChangeOperations and the plug-in's BulkChangeOperations model. ToModel builds a new model
 * from the entity's fields. Update and FillNew write model values onto an entity that the caller
 * passes in, and they skip every model field that is null. Enum values cross between the API and
 * model enum types by their underlying numbers. Each method ends by handing the same entity and
 * model to a user-defined-field helper from ProcessForceUdoChildBeanSerializer.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    /// <summary>
    /// The first generic argument is the plug-in model and the second is the API entity interface.
    /// The class declares no fields of its own, so each call works only on the objects passed to
    /// it.
    /// </summary>
    public class BulkChangeOperationsSerializer : ProcessForceUdoChildBeanSerializer<CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeOperations, IBulkChangeOperations>
    {

        /// <summary>
        /// Maps udoChild to Model
        /// </summary>
        /// <param name="udoChild"><see cref="IBulkChangeOperations"/> PF Entity</param>
        /// <returns><see cref="BulkChangeOperations"/> Model</returns>
        public override CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeOperations ToModel(IBulkChangeOperations udoChild)
        {
            // The as-cast gives null when udoChild does not implement IAdvancedUDOChildBean, and
            // reading Parent then throws NullReferenceException. A null udoChild fails the same
            // way, so every entity given to any of the three methods must implement that
            // interface.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new BulkChangeOperations();
            model.U_BCBaseLineNum = udoChild.U_BCBaseLineNum;
            model.U_BCBOMCode = udoChild.U_BCBOMCode;
            model.U_BCBOMItemCode = udoChild.U_BCBOMItemCode;
            model.U_BCBOMRevision = udoChild.U_BCBOMRevision;
            model.U_BCNewOprCode = udoChild.U_BCNewOprCode;
            model.U_BCChangedFields = udoChild.U_BCChangedFields;
            // Casting between two different enum types keeps the underlying integer, not the
            // member name. For example, an API value whose integer is 1 becomes the model member
            // whose integer is 1, so both enums must keep matching numbers. The same rule applies
            // to every enum cast in this file.
            model.U_BCSelected = (Enums.YesNoType?)udoChild.U_BCSelected;
            model.U_BCIsNew = (Enums.YesNoType?)udoChild.U_BCIsNew;
            model.U_BCToDelete = (Enums.YesNoType?)udoChild.U_BCToDelete;
            model.U_RtgCode = udoChild.U_RtgCode;
            // U_RtgOprCode is copied into the model here, but neither Update nor FillNew writes it
            // back. A change to it on the model therefore never reaches the entity.
            model.U_RtgOprCode = udoChild.U_RtgOprCode;
            model.U_OprCode = udoChild.U_OprCode;
            model.U_OprSequence = udoChild.U_OprSequence;
            model.U_OprOverlayId = udoChild.U_OprOverlayId;
            model.U_OprOverlayCode = udoChild.U_OprOverlayCode;
            model.U_OprOverlayQty = udoChild.U_OprOverlayQty;
            model.U_Remarks = udoChild.U_Remarks;
            model.U_IgnoreYield = (Enums.YesNoType?)udoChild.U_IgnoreYield;
            // U_HasRelations is cast to the non-nullable model enum, unlike the nullable casts
            // around it. Like U_RtgOprCode, it is only read from the entity and is never written
            // back by Update or FillNew.
            model.U_HasRelations = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoChild.U_HasRelations);
            model.U_TestProtocolNo = udoChild.U_TestProtocolNo;
            model.U_QCActive = (Enums.YesNoType?)udoChild.U_QCActive;
            model.U_ForceExecOrder = (Enums.YesNoType?)udoChild.U_ForceExecOrder;
            model.U_RelationType = (Enums.OperationRelationType?)udoChild.U_RelationType;

            // U_LineNum is read through IUDOChildBean by a direct cast, which throws
            // InvalidCastException rather than giving null when the entity lacks that interface.
            // It is not written back either.
            model.U_LineNum = ((IUDOChildBean)udoChild).U_LineNum;
            // The user-defined-field helper runs only after every fixed field has been set, and it
            // receives the same entity and the finished model.
            UDFsToModel(udoChild, model);
            return model;
        }

        /// <summary>
        /// Updates udoChild in line with model properties
        /// </summary>
        /// <param name="udoChild"><see cref="IBulkChangeOperations"/> PF Entity</param>
        /// <param name="model"><see cref="BulkChangeOperations"/> Model</param>
        /// <returns><see cref="IBulkChangeOperations"/> updated entity</returns>
        public override IBulkChangeOperations Update(IBulkChangeOperations udoChild, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeOperations model)
        {
            // The same interface requirement as in ToModel holds here: an entity without
            // IAdvancedUDOChildBean makes this line throw before any field is written.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            // A null model field means "leave the entity's value as it is", so Update cannot set a
            // field back to null. For example, U_OprSequence null keeps the stored sequence, while
            // U_OprSequence 20 stores 20.
            if (model.U_BCBaseLineNum != null)
            {
                // The explicit (int) cast unwraps the nullable value. It would throw
                // InvalidOperationException on null, which is why it sits inside the null check;
                // each numeric cast below follows the same pattern.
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
            if (model.U_BCNewOprCode != null)
            {
                udoChild.U_BCNewOprCode = model.U_BCNewOprCode;
            }
            if (model.U_BCChangedFields != null)
            {
                udoChild.U_BCChangedFields = model.U_BCChangedFields;
            }
            if (model.U_BCSelected != null)
            {
                // This reverses the ToModel conversion by integer value, turning the model
                // YesNoType back into the API YesNoType.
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
            if (model.U_OprCode != null)
            {
                udoChild.U_OprCode = model.U_OprCode;
            }
            if (model.U_OprSequence != null)
            {
                udoChild.U_OprSequence = (int)model.U_OprSequence;
            }
            if (model.U_OprOverlayId != null)
            {
                udoChild.U_OprOverlayId = (int)model.U_OprOverlayId;
            }
            if (model.U_OprOverlayCode != null)
            {
                udoChild.U_OprOverlayCode = model.U_OprOverlayCode;
            }
            if (model.U_OprOverlayQty != null)
            {
                // The (double) cast unwraps U_OprOverlayQty only after the null check has passed.
                udoChild.U_OprOverlayQty = (double)model.U_OprOverlayQty;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_IgnoreYield != null)
            {
                udoChild.U_IgnoreYield = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IgnoreYield;
            }
            if (model.U_TestProtocolNo != null)
            {
                udoChild.U_TestProtocolNo = model.U_TestProtocolNo;
            }
            if (model.U_QCActive != null)
            {
                udoChild.U_QCActive = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_QCActive;
            }
            if (model.U_ForceExecOrder != null)
            {
                udoChild.U_ForceExecOrder = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_ForceExecOrder;
            }
            if (model.U_RelationType != null)
            {
                // OperationRelationType goes back by integer value. That is a valid round trip
                // only while the model and API enums number their members alike.
                udoChild.U_RelationType = (CylaLia.ProcessForce.API.Enumerators.OperationRelationType)model.U_RelationType;
            }

            // The helper is called after the fixed fields with the flag set to true, exactly as in
            // FillNew.
            UDFsToUdo(udoChild, model, true);
            return udoChild;

        }

        /// <summary>
        /// Fills <see cref="IBulkChangeOperations "/> model  properties for new udo
        /// </summary>
        /// <param name="udoChild"><see cref="IBulkChangeOperations "/> PF Entity</param>
        /// <param name="model"><see cref="BulkChangeOperations"/> Model</param>
        /// <returns><see cref="IBulkChangeOperations "/> updated entity</returns>
        public override IBulkChangeOperations FillNew(IBulkChangeOperations udoChild, CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario.BulkChangeOperations model)
        {
            // This body matches Update field for field, so any field added to one method has to be
            // added to the other. For a freshly created entity, fields left null in the model keep
            // the values the entity was created with.
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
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
            if (model.U_BCNewOprCode != null)
            {
                udoChild.U_BCNewOprCode = model.U_BCNewOprCode;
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
            if (model.U_OprCode != null)
            {
                udoChild.U_OprCode = model.U_OprCode;
            }
            if (model.U_OprSequence != null)
            {
                udoChild.U_OprSequence = (int)model.U_OprSequence;
            }
            if (model.U_OprOverlayId != null)
            {
                udoChild.U_OprOverlayId = (int)model.U_OprOverlayId;
            }
            if (model.U_OprOverlayCode != null)
            {
                udoChild.U_OprOverlayCode = model.U_OprOverlayCode;
            }
            if (model.U_OprOverlayQty != null)
            {
                udoChild.U_OprOverlayQty = (double)model.U_OprOverlayQty;
            }
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            if (model.U_IgnoreYield != null)
            {
                udoChild.U_IgnoreYield = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IgnoreYield;
            }
            if (model.U_TestProtocolNo != null)
            {
                udoChild.U_TestProtocolNo = model.U_TestProtocolNo;
            }
            if (model.U_QCActive != null)
            {
                udoChild.U_QCActive = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_QCActive;
            }
            if (model.U_ForceExecOrder != null)
            {
                udoChild.U_ForceExecOrder = (CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_ForceExecOrder;
            }
            if (model.U_RelationType != null)
            {
                udoChild.U_RelationType = (CylaLia.ProcessForce.API.Enumerators.OperationRelationType)model.U_RelationType;
            }

            // This call matches the one at the end of Update, with the same arguments and the flag
            // set to true.
            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
