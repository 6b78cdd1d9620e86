using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.Substitute;
using CylaLia.ProcessForce.API.Documents.Inventory.Substitute;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.Substitute
{
	/// <summary>
	/// Maps substitute-item revision child records to and from SubstituteRevision models. The three
	/// write methods copy the same optional fields in the same order. A field added to one of them
	/// must be added to the other two, or creates and updates will disagree.
	/// </summary>
	public class SubstituteRevisionSerializer : ProcessForceUdoChildBeanSerializer<SubstituteRevision, ISubstituteRevision>
	{
		public override SubstituteRevision ToModel(ISubstituteRevision udoChild)
		{
			var parent = (udoChild as IAdvancedUDOChildBean).Parent;

			// Every field is copied as-is, including the line number. This lets a model that is
			// read and then sent back through FillNewExtended keep its position.
			var model = new SubstituteRevision
			{
				U_Revision = udoChild.U_Revision,
				U_SItemCode = udoChild.U_SItemCode,
				U_SRevision = udoChild.U_SRevision,
				U_IsDefault = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_IsDefault),
				U_ValidFrom = udoChild.U_ValidFrom,
				U_ValidTo = udoChild.U_ValidTo,
				U_Ratio = udoChild.U_Ratio,
				U_RplItm = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_RplItm),
				U_RplCp = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_RplCp),
				U_RplSc = (global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoChild.U_RplSc),
				U_Remarks = udoChild.U_Remarks,
				U_LineNum = udoChild.U_LineNum
			};

			// User-defined fields are added after the standard fields, so they are mapped
			// separately from this fixed list.
			UDFsToModel(udoChild, model);

			return model;
		}

		public override ISubstituteRevision Update(ISubstituteRevision udoChild, SubstituteRevision model)
		{
			var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            
            // Every field below follows one rule: a null reference or an empty nullable means "not
            // supplied" and leaves the record's current value in place. As a result, a caller
            // cannot clear a field to null or reset a flag through this method. Sending null keeps
            // the old value.
            if (model.U_Revision != null)
            {
                udoChild.U_Revision = model.U_Revision;
            }
            
            if (model.U_SItemCode != null)
            {
                udoChild.U_SItemCode = model.U_SItemCode;
            }
            
            if (model.U_SRevision != null)
            {
                udoChild.U_SRevision = model.U_SRevision;
            }
            
            // Value types are checked with HasValue instead of null. A supplied false or zero is
            // still written, so only a missing value is skipped.
            if (model.U_IsDefault.HasValue)
            {
                udoChild.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsDefault.Value);
            }
            
            if (model.U_ValidFrom.HasValue)
            {
                udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            }
            
            if (model.U_ValidTo.HasValue)
            {
                udoChild.U_ValidTo = model.U_ValidTo.Value;
            }
            
            if (model.U_Ratio.HasValue)
            {
                udoChild.U_Ratio = model.U_Ratio.Value;
            }
            
            if (model.U_RplItm.HasValue)
            {
                udoChild.U_RplItm = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RplItm.Value);
            }
            
            if (model.U_RplCp.HasValue)
            {
                udoChild.U_RplCp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RplCp.Value);
            }
            
            if (model.U_RplSc.HasValue)
            {
                udoChild.U_RplSc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RplSc.Value);
            }
            
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            

			// User-defined fields are written last, after all standard fields have been applied.
			UDFsToUdo(udoChild, model, true);

			return udoChild;
		}
		public override ISubstituteRevision FillNew(ISubstituteRevision udoChild, SubstituteRevision model)
		{
			var parent = (udoChild as IAdvancedUDOChildBean).Parent;
            
            // This uses the same "copy only supplied values" rule as Update, so anything the model
            // leaves unset keeps the default the new record already has.
            if (model.U_Revision != null)
            {
                udoChild.U_Revision = model.U_Revision;
            }
            
            if (model.U_SItemCode != null)
            {
                udoChild.U_SItemCode = model.U_SItemCode;
            }
            
            if (model.U_SRevision != null)
            {
                udoChild.U_SRevision = model.U_SRevision;
            }
            
            if (model.U_IsDefault.HasValue)
            {
                udoChild.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsDefault.Value);
            }
            
            if (model.U_ValidFrom.HasValue)
            {
                udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            }
            
            if (model.U_ValidTo.HasValue)
            {
                udoChild.U_ValidTo = model.U_ValidTo.Value;
            }
            
            if (model.U_Ratio.HasValue)
            {
                udoChild.U_Ratio = model.U_Ratio.Value;
            }
            
            if (model.U_RplItm.HasValue)
            {
                udoChild.U_RplItm = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RplItm.Value);
            }
            
            if (model.U_RplCp.HasValue)
            {
                udoChild.U_RplCp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RplCp.Value);
            }
            
            if (model.U_RplSc.HasValue)
            {
                udoChild.U_RplSc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RplSc.Value);
            }
            
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            

			UDFsToUdo(udoChild, model, true);

			return udoChild;
		}

		protected override ISubstituteRevision FillNewExtended(ISubstituteRevision udoChild, SubstituteRevision model)
		{
			var parent = (udoChild as IAdvancedUDOChildBean).Parent;

			// The line number is written only in this extended fill, through the string indexer
			// rather than a typed property, and without a null check, so the model's value is
			// always copied here. FillNew and Update never set it.
			udoChild["U_LineNum"] = model.U_LineNum;
			if (model.U_Revision != null)
            {
                udoChild.U_Revision = model.U_Revision;
            }
            
            if (model.U_SItemCode != null)
            {
                udoChild.U_SItemCode = model.U_SItemCode;
            }
            
            if (model.U_SRevision != null)
            {
                udoChild.U_SRevision = model.U_SRevision;
            }
            
            if (model.U_IsDefault.HasValue)
            {
                udoChild.U_IsDefault = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_IsDefault.Value);
            }
            
            if (model.U_ValidFrom.HasValue)
            {
                udoChild.U_ValidFrom = model.U_ValidFrom.Value;
            }
            
            if (model.U_ValidTo.HasValue)
            {
                udoChild.U_ValidTo = model.U_ValidTo.Value;
            }
            
            if (model.U_Ratio.HasValue)
            {
                udoChild.U_Ratio = model.U_Ratio.Value;
            }
            
            if (model.U_RplItm.HasValue)
            {
                udoChild.U_RplItm = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RplItm.Value);
            }
            
            if (model.U_RplCp.HasValue)
            {
                udoChild.U_RplCp = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RplCp.Value);
            }
            
            if (model.U_RplSc.HasValue)
            {
                udoChild.U_RplSc = (global::CylaLia.ProcessForce.API.Enumerators.YesNoType)(model.U_RplSc.Value);
            }
            
            if (model.U_Remarks != null)
            {
                udoChild.U_Remarks = model.U_Remarks;
            }
            

			UDFsToUdo(udoChild, model, true);

			return udoChild;
		}
	}
}
