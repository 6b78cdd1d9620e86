/*
 * Maps a storage unit hierarchy record between the serialization object and the plugin model, in
 * both directions. ToModel builds a new model from the object, while Update and FillNew write the
 * model back into an existing object and return that same instance. The two write paths differ
 * only in how they treat nullable model values. Each of the three methods finishes by handing the
 * user-defined fields to a base-class helper after the fixed fields are set.
 */
namespace CylaLia.AppEngine.SerializationPlugin.Models.Serializers.TransactionStorageUnitHierarchy
{
    using CylaLia.AppEngine.Base.Infrastructure.Controllers.Serialization;
    using CylaLia.AppEngine.SerializationPlugin.Models.Models.TransactionStorageUnitHierarchy;
	using SerializationUdo = CylaLia.Serialization.Objects.SerializationDocument.TransactionStorageUnitHierarchy.ICATransactionStorageUnitHierarchy;

    public class CATransactionStorageUnitHierarchySerializer : UdoBeanSerializer<CATransactionStorageUnitHierarchy, SerializationUdo>
    {
		/// <summary>
		/// Copies every fixed field into a new model, including Code, which neither write path ever
		/// sets back on the object. UDFsToModel then fills the user-defined fields on that same
		/// result.
		/// </summary>
		public override CATransactionStorageUnitHierarchy ToModel(SerializationUdo udo)
		{
			var result = new CATransactionStorageUnitHierarchy()
			{
				Code = udo.Code,
				U_Code = udo.U_Code,
				U_SSCC = udo.U_SSCC,
				U_ParentSSCC = udo.U_ParentSSCC,
				U_SourceSSCC = udo.U_SourceSSCC,
				U_BaseEntry = udo.U_BaseEntry,
				U_Direction = udo.U_Direction,
				U_LayerId = udo.U_LayerId,
				U_LayerStatus = udo.U_LayerStatus,
				U_Confirm = udo.U_Confirm,
				U_MaxPackSize = udo.U_MaxPackSize,
				Reuse = udo.Reuse,
				IsParentSU = udo.IsParentSU,
				DoUpdate = udo.DoUpdate,
				Description = udo.Description,
				U_CABaseDocEntry = udo.U_CABaseDocEntry
			};
			UDFsToModel(udo, result);
			return result;
		}

		/// <summary>
		/// Overwrites every mapped field on the object. When a nullable model value is null, the
		/// object field is reset to its type default rather than left alone: a null U_LayerId
		/// becomes 0, and a null U_MaxPackSize becomes 0.0. Clearing a value on the model therefore
		/// clears it in the object.
		/// </summary>
		public override SerializationUdo Update(SerializationUdo udo, CATransactionStorageUnitHierarchy model)
		{
            udo.U_Code =  model.U_Code ; 
            udo.U_SSCC =  model.U_SSCC ; 
            udo.U_ParentSSCC =  model.U_ParentSSCC ; 
            udo.U_SourceSSCC =  model.U_SourceSSCC ; 
            if(model.U_BaseEntry.HasValue) 
            { 
                udo.U_BaseEntry = ((int)(model.U_BaseEntry.Value)); 
            } 
            else 
            { 
                udo.U_BaseEntry = ((int)(default(int))); 
            } 

            udo.U_Direction =  model.U_Direction ; 
            if(model.U_LayerId.HasValue) 
            { 
                udo.U_LayerId = ((int)(model.U_LayerId.Value)); 
            } 
            else 
            { 
                udo.U_LayerId = ((int)(default(int))); 
            } 

            udo.U_LayerStatus =  model.U_LayerStatus ; 
            udo.U_Confirm =  model.U_Confirm ; 
            if(model.U_MaxPackSize.HasValue) 
            { 
                udo.U_MaxPackSize = ((double)(model.U_MaxPackSize.Value)); 
            } 
            else 
            { 
                udo.U_MaxPackSize = ((double)(default(double))); 
            } 

            if(model.Reuse.HasValue) 
            { 
                udo.Reuse = ((bool)(model.Reuse.Value)); 
            } 
            else 
            { 
                // The expression (0 == 1) is false, so an unset Reuse is stored as false.
                // IsParentSU and DoUpdate below follow the same rule.
                udo.Reuse = ((bool)((0 == 1))); 
            } 

            if(model.IsParentSU.HasValue) 
            { 
                udo.IsParentSU = ((bool)(model.IsParentSU.Value)); 
            } 
            else 
            { 
                udo.IsParentSU = ((bool)((0 == 1))); 
            } 

            if(model.DoUpdate.HasValue) 
            { 
                udo.DoUpdate = ((bool)(model.DoUpdate.Value)); 
            } 
            else 
            { 
                udo.DoUpdate = ((bool)((0 == 1))); 
            } 

            udo.Description =  model.Description ; 
            // U_CABaseDocEntry follows the same null-to-zero rule as U_BaseEntry.
            if(model.U_CABaseDocEntry.HasValue) 
            { 
                udo.U_CABaseDocEntry = ((int)(model.U_CABaseDocEntry.Value)); 
            } 
            else 
            { 
                udo.U_CABaseDocEntry = ((int)(default(int))); 
            } 

            // User-defined fields are written only after all fixed fields, with the same true flag
            // that FillNew passes.
            UDFsToUdo(udo, model, true);
			return udo;
		}

		/// <summary>
		/// Unlike Update, a null nullable value is skipped here, so the object keeps whatever it
		/// already held. For example, a null U_MaxPackSize leaves the object's U_MaxPackSize
		/// unchanged. String fields such as U_SSCC and Description are still copied as they are,
		/// null included.
		/// </summary>
		public override SerializationUdo FillNew(SerializationUdo udo, CATransactionStorageUnitHierarchy model)
		{
			
				udo.U_Code = model.U_Code;
			
				udo.U_SSCC = model.U_SSCC;
			
				udo.U_ParentSSCC = model.U_ParentSSCC;
			
				udo.U_SourceSSCC = model.U_SourceSSCC;
			
				if (model.U_BaseEntry.HasValue) udo.U_BaseEntry = (int)model.U_BaseEntry.Value;
							
				udo.U_Direction = model.U_Direction;
			
				if (model.U_LayerId.HasValue) udo.U_LayerId = (int)model.U_LayerId.Value;
							
				udo.U_LayerStatus = model.U_LayerStatus;
			
				udo.U_Confirm = model.U_Confirm;
			
				if (model.U_MaxPackSize.HasValue) udo.U_MaxPackSize = (double)model.U_MaxPackSize.Value;
							
				if (model.Reuse.HasValue) udo.Reuse = (bool)model.Reuse.Value;
							
				if (model.IsParentSU.HasValue) udo.IsParentSU = (bool)model.IsParentSU.Value;
							
				if (model.DoUpdate.HasValue) udo.DoUpdate = (bool)model.DoUpdate.Value;
							
				udo.Description = model.Description;
			
				// U_CABaseDocEntry is written only when set, like the other nullable fields.
				if (model.U_CABaseDocEntry.HasValue) udo.U_CABaseDocEntry = (int)model.U_CABaseDocEntry.Value;
							UDFsToUdo(udo, model, true);
			return udo;
		}
	}
}
