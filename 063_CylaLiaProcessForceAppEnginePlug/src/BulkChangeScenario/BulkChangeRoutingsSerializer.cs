/*
 * Maps one bulk-change routing line between the API's UDO child and the plugin model, in both
 * directions. ToModel reads the child's fields into a new model, then runs UDFsToModel. Update,
 * FillNew and FillNewExtended write the model into the given child in place. Each of them skips
 * null model fields, converts each YesNoType by value, calls UDFsToUdo last and returns that same
 * child.
 */
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BulkChangeScenario;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BulkChangeScenario;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BulkChangeScenario
{
    public class BulkChangeRoutingsSerializer : ProcessForceUdoChildBeanSerializer< BulkChangeRoutings, IBulkChangeRoutings >
    {
        /// <summary>
        /// Builds a new model and leaves the child unchanged. The child must also implement
        /// IAdvancedUDOChildBean and IUDOChildBean: an `as` cast to a missing interface yields
        /// null, and the member access then throws NullReferenceException.
        /// </summary>
        public override BulkChangeRoutings ToModel(IBulkChangeRoutings udoChild)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            var model = new BulkChangeRoutings();
			model.U_BCBaseLineNum = udoChild.U_BCBaseLineNum;
			model.U_BCBOMCode = udoChild.U_BCBOMCode;
			model.U_BCBOMItemCode = udoChild.U_BCBOMItemCode;
			model.U_BCBOMRevision = udoChild.U_BCBOMRevision;
			model.U_BCNewRtgCode = udoChild.U_BCNewRtgCode;
			model.U_BCChangedFields = udoChild.U_BCChangedFields;
			// An enum-to-enum cast keeps the underlying number, so a child value numbered n
			// becomes the model member numbered n. The two YesNoType enums must therefore keep
			// matching numbers.
			model.U_BCSelected = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BCSelected);
			model.U_BCIsNew = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BCIsNew);
			model.U_BCToDelete = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_BCToDelete);
			model.U_RtgCode = udoChild.U_RtgCode;
			model.U_IsDefault = udoChild.U_IsDefault;
			model.U_IsRollUpDefault = udoChild.U_IsRollUpDefault;
			// This field is read here, but of the write methods only FillNewExtended sets
			// U_NextRtgOprCode back on the child.
			model.U_NextRtgOprCode = udoChild.U_NextRtgOprCode;
			model.U_TechInstructions = udoChild.U_TechInstructions;
			model.U_ValidF = udoChild.U_ValidF;
			model.U_ValidT = udoChild.U_ValidT;
			model.U_Remarks = udoChild.U_Remarks;
			// The line number is read through IUDOChildBean, not through IBulkChangeRoutings.
			model.U_LineNum = (udoChild as IUDOChildBean).U_LineNum;
            // UDFsToModel runs only after every named field has been set on the model.
            UDFsToModel(udoChild, model);
            return model;
        }
        /// <summary>
        /// A null model field means the child keeps its value, so this method cannot clear a field
        /// to null. For example, with U_BCBOMCode = "A" and U_RtgCode = null, only U_BCBOMCode
        /// changes. U_NextRtgOprCode and U_LineNum are never written here.
        /// </summary>
        public override IBulkChangeRoutings Update(IBulkChangeRoutings udoChild, BulkChangeRoutings model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			if(model.U_BCBaseLineNum != null)
			{
				// The null check above keeps .Value from throwing InvalidOperationException;
				// U_ValidF and U_ValidT below rely on the same guard.
				udoChild.U_BCBaseLineNum = model.U_BCBaseLineNum.Value;
			}
			if(model.U_BCBOMCode != null)
			{
				udoChild.U_BCBOMCode = model.U_BCBOMCode;
			}
			if(model.U_BCBOMItemCode != null)
			{
				udoChild.U_BCBOMItemCode = model.U_BCBOMItemCode;
			}
			if(model.U_BCBOMRevision != null)
			{
				udoChild.U_BCBOMRevision = model.U_BCBOMRevision;
			}
			if(model.U_BCNewRtgCode != null)
			{
				udoChild.U_BCNewRtgCode = model.U_BCNewRtgCode;
			}
			if(model.U_BCChangedFields != null)
			{
				udoChild.U_BCChangedFields = model.U_BCChangedFields;
			}
			if(model.U_BCSelected != null)
			{
				// This is the reverse of the ToModel mapping: the model's YesNoType becomes the
				// API's YesNoType with the same underlying number.
				udoChild.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCSelected.Value);
			}
			if(model.U_BCIsNew != null)
			{
				udoChild.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCIsNew.Value);
			}
			if(model.U_BCToDelete != null)
			{
				udoChild.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCToDelete.Value);
			}
			if(model.U_RtgCode != null)
			{
				udoChild.U_RtgCode = model.U_RtgCode;
			}
			if(model.U_IsDefault != null)
			{
				udoChild.U_IsDefault = model.U_IsDefault;
			}
			if(model.U_IsRollUpDefault != null)
			{
				udoChild.U_IsRollUpDefault = model.U_IsRollUpDefault;
			}
			if(model.U_TechInstructions != null)
			{
				udoChild.U_TechInstructions = model.U_TechInstructions;
			}
			if(model.U_ValidF != null)
			{
				udoChild.U_ValidF = model.U_ValidF.Value;
			}
			if(model.U_ValidT != null)
			{
				udoChild.U_ValidT = model.U_ValidT.Value;
			}
			if(model.U_Remarks != null)
			{
				udoChild.U_Remarks = model.U_Remarks;
			}

            // This call runs after the named fields have been written, and every write method in
            // this class passes true here.
            UDFsToUdo(udoChild, model, true);
            // The caller gets back its own instance, not a copy, so it sees the changes either
            // way.
            return udoChild;
        }
        /// <summary>
        /// Applies the same null-skipping copy as Update, field for field, and ends with the same
        /// UDFsToUdo call.
        /// </summary>
        public override IBulkChangeRoutings FillNew(IBulkChangeRoutings udoChild, BulkChangeRoutings model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			if(model.U_BCBaseLineNum != null)
			{
				udoChild.U_BCBaseLineNum = model.U_BCBaseLineNum.Value;
			}
			if(model.U_BCBOMCode != null)
			{
				udoChild.U_BCBOMCode = model.U_BCBOMCode;
			}
			if(model.U_BCBOMItemCode != null)
			{
				udoChild.U_BCBOMItemCode = model.U_BCBOMItemCode;
			}
			if(model.U_BCBOMRevision != null)
			{
				udoChild.U_BCBOMRevision = model.U_BCBOMRevision;
			}
			if(model.U_BCNewRtgCode != null)
			{
				udoChild.U_BCNewRtgCode = model.U_BCNewRtgCode;
			}
			if(model.U_BCChangedFields != null)
			{
				udoChild.U_BCChangedFields = model.U_BCChangedFields;
			}
			if(model.U_BCSelected != null)
			{
				udoChild.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCSelected.Value);
			}
			if(model.U_BCIsNew != null)
			{
				udoChild.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCIsNew.Value);
			}
			if(model.U_BCToDelete != null)
			{
				udoChild.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCToDelete.Value);
			}
			if(model.U_RtgCode != null)
			{
				udoChild.U_RtgCode = model.U_RtgCode;
			}
			if(model.U_IsDefault != null)
			{
				udoChild.U_IsDefault = model.U_IsDefault;
			}
			if(model.U_IsRollUpDefault != null)
			{
				udoChild.U_IsRollUpDefault = model.U_IsRollUpDefault;
			}
			if(model.U_TechInstructions != null)
			{
				udoChild.U_TechInstructions = model.U_TechInstructions;
			}
			if(model.U_ValidF != null)
			{
				udoChild.U_ValidF = model.U_ValidF.Value;
			}
			if(model.U_ValidT != null)
			{
				udoChild.U_ValidT = model.U_ValidT.Value;
			}
			if(model.U_Remarks != null)
			{
				udoChild.U_Remarks = model.U_Remarks;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }

        /// <summary>
        /// Extends FillNew by first writing U_NextRtgOprCode and U_LineNum through the child's
        /// string indexer. Those two writes have no null check, so a null model value reaches the
        /// indexer as it is instead of being skipped. The remaining fields then follow FillNew's
        /// rules.
        /// </summary>
        protected override IBulkChangeRoutings FillNewExtended(IBulkChangeRoutings udoChild, BulkChangeRoutings model)
        {
            var parent = (udoChild as IAdvancedUDOChildBean).Parent;
			(udoChild as IUDOChildBean)["U_NextRtgOprCode"] = model.U_NextRtgOprCode;
			(udoChild as IUDOChildBean)["U_LineNum"] = model.U_LineNum;
			if(model.U_BCBaseLineNum != null)
			{
				udoChild.U_BCBaseLineNum = model.U_BCBaseLineNum.Value;
			}
			if(model.U_BCBOMCode != null)
			{
				udoChild.U_BCBOMCode = model.U_BCBOMCode;
			}
			if(model.U_BCBOMItemCode != null)
			{
				udoChild.U_BCBOMItemCode = model.U_BCBOMItemCode;
			}
			if(model.U_BCBOMRevision != null)
			{
				udoChild.U_BCBOMRevision = model.U_BCBOMRevision;
			}
			if(model.U_BCNewRtgCode != null)
			{
				udoChild.U_BCNewRtgCode = model.U_BCNewRtgCode;
			}
			if(model.U_BCChangedFields != null)
			{
				udoChild.U_BCChangedFields = model.U_BCChangedFields;
			}
			if(model.U_BCSelected != null)
			{
				udoChild.U_BCSelected = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCSelected.Value);
			}
			if(model.U_BCIsNew != null)
			{
				udoChild.U_BCIsNew = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCIsNew.Value);
			}
			if(model.U_BCToDelete != null)
			{
				udoChild.U_BCToDelete = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_BCToDelete.Value);
			}
			if(model.U_RtgCode != null)
			{
				udoChild.U_RtgCode = model.U_RtgCode;
			}
			if(model.U_IsDefault != null)
			{
				udoChild.U_IsDefault = model.U_IsDefault;
			}
			if(model.U_IsRollUpDefault != null)
			{
				udoChild.U_IsRollUpDefault = model.U_IsRollUpDefault;
			}
			if(model.U_TechInstructions != null)
			{
				udoChild.U_TechInstructions = model.U_TechInstructions;
			}
			if(model.U_ValidF != null)
			{
				udoChild.U_ValidF = model.U_ValidF.Value;
			}
			if(model.U_ValidT != null)
			{
				udoChild.U_ValidT = model.U_ValidT.Value;
			}
			if(model.U_Remarks != null)
			{
				udoChild.U_Remarks = model.U_Remarks;
			}

            UDFsToUdo(udoChild, model, true);
            return udoChild;
        }
    }
}
